/*
 * Unit checks of core helpers that need no portal: the file log sink and its severity filter, the
 * plain and encrypted XML serializers, CPF and CNPJ check digits, resource lookup and enum
 * parsing. Log is static, so these tests run in the Log collection and never in parallel with each
 * other. File tests write under a temp folder per instance, which Dispose removes only if a test
 * created it.
 */
using System;
using System.IO;
using CybeTro.Capture.Core.Globalization;
using CybeTro.Capture.Core.Log;
using CybeTro.Capture.Core.Model;
using CybeTro.Capture.Core.Serialization;
using CybeTro.Capture.Core.Validation;
using Xunit;

namespace CybeTro.Capture.Tests
{
    [Collection("Log")]
    public class CoreTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "cybetro-core-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(_folder)) Directory.Delete(_folder, true);
        }

        [Fact]
        public void LogToFileFillsTagsAndFollowsSeverity()
        {
            // The path read back below shows that %SMALLDATE% becomes the year-month folder and
            // %INSTANCE% becomes the write's source, which here is portal.log.
            var sink = new LogToFile(Path.Combine(_folder, "%SMALLDATE%", "%INSTANCE%.log"));
            Log.Attach(sink);
            try
            {
                // Warning lets warnings through and hides info; None then hides even errors.
                Log.Severity = LogSeverity.Warning;
                Log.WriteInfo("portal", "hidden info");
                Log.WriteWarning("portal", "shown warning");
                Log.Severity = LogSeverity.None;
                Log.WriteError("portal", "hidden error");
            }
            finally
            {
                // The sink and severity are restored in finally because Log's state outlives this
                // test.
                Log.Detach(sink);
                Log.Severity = LogSeverity.Error;
            }
            string text = File.ReadAllText(Path.Combine(_folder, DateTime.Now.ToString("yyyy-MM"), "portal.log"));
            Assert.Contains("[WAR]", text);
            Assert.Contains("[portal] shown warning", text);
            Assert.DoesNotContain("hidden", text);
        }

        [Fact]
        public void XmlFileSerializerRoundTripsAndFallsBackToBak()
        {
            Directory.CreateDirectory(_folder);
            string file = Path.Combine(_folder, "item.xml");
            var serializer = new XmlFileSerializer();
            // A missing file loads as null instead of throwing.
            Assert.Null(serializer.Load<EOLinkedListBoxItem>(file));
            Assert.True(serializer.Save(file, new EOLinkedListBoxItem(3, 1, "Norte", 2)));
            Assert.Equal("Norte", serializer.Load<EOLinkedListBoxItem>(file).Text);

            // The good copy is moved to item.bak and the main file is broken, so Load falls back
            // to the .bak and still returns id 3.
            File.Move(file, Path.Combine(_folder, "item.bak"));
            File.WriteAllText(file, "<broken");
            Assert.Equal(3, serializer.Load<EOLinkedListBoxItem>(file).Id);
        }

        [Fact]
        public void XmlSecureFileSerializerNeedsTheSameKey()
        {
            Directory.CreateDirectory(_folder);
            string file = Path.Combine(_folder, "secure.xml");
            byte[] key = new byte[32];
            new XmlSecureFileSerializer(key).Save(file, new EOLinkedListBoxItem(7, 0, "Sul", 1));
            Assert.DoesNotContain("Sul", File.ReadAllText(file));
            Assert.Equal("Sul", new XmlSecureFileSerializer(key).Load<EOLinkedListBoxItem>(file).Text);
            // Changing a single byte of the key makes Load return null instead of throwing.
            key[0] = 1;
            Assert.Null(new XmlSecureFileSerializer(key).Load<EOLinkedListBoxItem>(file));
        }

        /// <summary>
        /// With the CPF weights 10..2, the digits 529982247 give 295 and 2950 mod 11 = 2; with
        /// weights 11..2 over ...2 they give 347 and 3470 mod 11 = 5, hence -25. Repeated digits
        /// such as 111... also satisfy this arithmetic but must still be refused.
        /// </summary>
        [Theory]
        [InlineData("529.982.247-25", true)]
        [InlineData("529.982.247-26", false)]
        [InlineData("111.111.111-11", false)]
        [InlineData("000.000.000-00", false)]
        public void ValidatesCpf(string cpf, bool valid)
        {
            Assert.Equal(valid, ValidationUtils.IsCPF(cpf));
        }

        /// <summary>
        /// With weights 5,4,3,2,9..2, the digits 112223330001 sum to 102, and 11 - 102 mod 11 = 8;
        /// the second pass sums to 120, and 11 - 10 = 1, hence -81.
        /// </summary>
        [Theory]
        [InlineData("11.222.333/0001-81", true)]
        [InlineData("11.222.333/0001-82", false)]
        [InlineData("11.111.111/1111-11", false)]
        public void ValidatesCnpj(string cnpj, bool valid)
        {
            Assert.Equal(valid, ValidationUtils.IsCNPJ(cnpj));
        }

        [Fact]
        public void ResourcesGiveDescriptionsAndMarkUnknownKeys()
        {
            var resources = new StringsResourceManager(typeof(Strings));
            // GetString marks an unknown key as ?key?, Format returns !key!, and an enum value
            // with no description becomes ?Type.Value?.
            Assert.Equal("?no such text?", resources.GetString("no such text"));
            Assert.Equal("!InvalidEnumValue!", resources.Format("InvalidEnumValue"));
            Assert.Contains(resources.GetEnumItems<EOTypeMode>(), i => i.Value == EOTypeMode.Classifier && i.Description == "?EOTypeMode.Classifier?");
            Assert.Equal("Sem tradução", Strings.GetString("Sem tradução"));
            // The same key resolves per culture, while Strings.GetString returns untranslated text
            // unchanged.
            Assert.Equal("Log in", Strings.ResourceManager.GetString("Entrar", new System.Globalization.CultureInfo("en-US")));
            Assert.Equal("Entrar", Strings.ResourceManager.GetString("Entrar", new System.Globalization.CultureInfo("pt-BR")));
        }

        [Fact]
        public void EnumToolRejectsAnUnknownName()
        {
            // Parsing ignores case; an unknown name throws, and the message lists the valid names
            // in brackets separated by |.
            Assert.Equal(EOTypeMode.Classifier, EnumTool.Parse<EOTypeMode>("classifier"));
            var error = Assert.Throws<ArgumentException>(() => EnumTool.Parse<EOTypeMode>("Automatic"));
            Assert.Contains("[Manual|Classifier]", error.Message);
        }
    }
}
