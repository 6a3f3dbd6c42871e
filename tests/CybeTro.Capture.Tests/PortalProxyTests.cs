using System.IO;
using System.Linq;
using CybeTro.Capture.Services.Client;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace CybeTro.Capture.Tests
{
    // Through 007's SOAP proxy against the portal stand-in, which must be running (stubs/Portal/start.sh).
    public class PortalProxyTests
    {
        private const string Url = "http://localhost/Main/WS/RMWSCapture.asmx";

        [Fact]
        public void ProxyLogsInAndReadsTheShippedClassesBack()
        {
            using (var proxy = new RMWSCapture { Url = Url })
            {
                Assert.Equal("DUMMY", proxy.ConnectivityTest("DUMMY"));
                Assert.Equal("OK", proxy.ValidateUserAndVersion("ana", "ana-2024", "1.0.0.0"));
                Assert.Equal("Invalid password.", proxy.ValidateUserAndVersion("ana", "ana-2025", "1.0.0.0"));

                var definition = proxy.GetClass31Definition("bruno", "bruno-2024", string.Empty);
                Assert.Equal(string.Empty, definition.ErrorMessage);
                Assert.Equal(definition.Classes.Length, definition.numClasses);

                // Every field of every shipped class and index comes back as the portal's data file has it.
                var shipped = JObject.Parse(File.ReadAllText(Path.Combine(Path.GetDirectoryName(GetType().Assembly.Location),
                    "..", "..", "..", "..", "..", "stubs", "Portal", "portal.json")))["Classes"];
                var received = JArray.FromObject(definition.Classes, new JsonSerializer { NullValueHandling = NullValueHandling.Ignore });
                Assert.True(JToken.DeepEquals(shipped, received), received.ToString());
            }
        }
    }
}
