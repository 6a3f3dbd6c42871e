/*
 * Checks the identity token clients and the biometry service against the portal's HTTPS side. Each
 * test instance first downloads the capture settings for one account. It then writes the service
 * account's private key to a temporary file, because the token clients take the key as a path. The
 * tests cover several behaviours: tokens are reused for the same audience, account and tenant but
 * not for another scope, and incomplete parameters are refused with fixed messages. They also
 * cover the process-wide back-off after repeated refusals, and the creation of a biometry process
 * followed by a lookup of its subject. The back-off test resets the client's static fields by
 * reflection, so later tests are not held by its waiting window.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;
using CybeTro.Capture.Biometry.API.v3;
using CybeTro.Capture.Core.GalritecIdentity;
using CybeTro.Capture.Services.Client;
using Xunit;
using TokenClient = Identity_Authenticator.Identity_Authenticator;
using TokenException = Identity_Authenticator.Identity_AuthenticatorException;

namespace CybeTro.Capture.Tests
{
    // Against the portal stand-in's HTTPS side (stubs/Portal/start.sh), with the settings the definitions
    // download stores (PlatformAuth*, Bio*: the service account's private key is BioV3Certificate).
    public class IdentityBiometryTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so the settings are fetched again before
        /// each one.
        /// </summary>
        private readonly CaptureSettings _settings;
        /// <summary>
        /// GetTempFileName creates an empty file when the field is initialised. The constructor
        /// fills it with the key, and Dispose deletes it.
        /// </summary>
        private readonly string _keyFile = Path.GetTempFileName();

        public IdentityBiometryTests()
        {
            // The proxy serves only this one call and is disposed straight after it.
            using (var proxy = new RMWSCapture { Url = "http://localhost/Main/WS/RMWSCapture.asmx" })
                _settings = proxy.GetSettings("ana", "ana-2024");
            // The certificate text is written as it is, because the token clients read the key
            // from a file path and not from bytes.
            File.WriteAllText(_keyFile, _settings.BioV3Certificate);
        }

        /// <summary>
        /// xUnit calls this after each test, so every test's key file is removed even when its
        /// asserts fail.
        /// </summary>
        public void Dispose()
        {
            File.Delete(_keyFile);
        }

        [Fact]
        public void TokenClientsGetAnAccessTokenAndKeepIt()
        {
            // The arguments are audience, key path, account and tenant. A signed token in JWT form
            // has three dot-separated parts.
            string token = new TokenClient().GetToken(_settings.PlatformAuthAud, _keyFile, _settings.PlatformAuthSub, _settings.PlatformAuthTenantID);
            Assert.Equal(3, token.Split('.').Length);
            // The test requires this call to return the very same token. So a trailing slash on
            // the audience and an upper-cased account must be treated as the same request as the
            // plain ones.
            Assert.Equal(token, new TokenClient().GetToken(_settings.PlatformAuthAud + "/", _keyFile, _settings.PlatformAuthSub.ToUpper(), _settings.PlatformAuthTenantID));
            // Another scope gets a token of its own.
            Assert.NotEqual(token, new TokenClient().GetToken(_settings.PlatformAuthAud, _keyFile, _settings.PlatformAuthSub, _settings.PlatformAuthTenantID, "documentos"));

            // Core's copy takes the issuer whole.
            string coreToken = new IdentityAuthenticator(_settings.PlatformAuthURL, _keyFile, _settings.PlatformAuthISS).GetAccessToken();
            // The issuer is passed whole here, unlike the separate account and tenant that
            // TokenClient takes.
            Assert.Equal(3, coreToken.Split('.').Length);
            // A second instance returns the same token, so the token outlives the authenticator
            // object that fetched it.
            Assert.Equal(coreToken, new IdentityAuthenticator(_settings.PlatformAuthURL, _keyFile, _settings.PlatformAuthISS).GetAccessToken());
            // Another account gets no token of the first: the service knows no such account.
            Assert.Throws<Identity_AuthenticatorException>(() => new IdentityAuthenticator(_settings.PlatformAuthURL, _keyFile, "outra").GetAccessToken());
        }

        /// <summary>
        /// Each row gives an audience, a key selector, an account, a tenant and the expected
        /// message prefix. In order, the rows cover an http audience, an empty key path, a key file
        /// that does not exist and an empty tenant.
        /// </summary>
        [Theory]
        [InlineData("http://localhost:8443", "key", "captura", "cybetro", "Valor definido para 'aud' inválido!")]
        [InlineData("https://localhost:8443", "", "captura", "cybetro", "Valor definido para 'pathPrivateKey' inválido!")]
        [InlineData("https://localhost:8443", "missing.pem", "captura", "cybetro", "O arquivo ou caminho informado não existe!")]
        [InlineData("https://localhost:8443", "key", "captura", "", "Parâmetros 'serviceAccountName' e 'tenantID' são obrigatórios!")]
        public void TokenClientRefusesIncompleteParameters(string aud, string key, string account, string tenant, string message)
        {
            // The marker "key" is swapped for the real temporary key file. Any other value is
            // passed through as the path, so "" and "missing.pem" reach the client unchanged.
            var e = Assert.Throws<TokenException>(() => new TokenClient().GetToken(aud, key == "key" ? _keyFile : key, account, tenant));
            // Only the start of the message is compared, because the client may append further
            // detail.
            Assert.StartsWith(message, e.Message);
        }

        [Fact]
        public void TokenClientBacksOffAfterElevenRefusals()
        {
            // The finally block must run even when an assert fails, because the back-off state is
            // static and would block every later token request.
            try
            {
                // The service knows no such account.
                for (int i = 0; i < 11; i++)
                    Assert.StartsWith("Não foi possível recuperar o access token do Identity.",
                        Assert.Throws<TokenException>(() => new TokenClient().GetToken(_settings.PlatformAuthAud, _keyFile, "outra", _settings.PlatformAuthTenantID)).Message);
                // After eleven plain refusals, the twelfth call reports the count of eleven errors
                // and a one-minute wait instead of the plain refusal.
                Assert.Equal("Ocorreram '11' erros na requisição! Próxima tentativa ocorrerá em '1' minuto(s).",
                    Assert.Throws<TokenException>(() => new TokenClient().GetToken(_settings.PlatformAuthAud, _keyFile, "outra", _settings.PlatformAuthTenantID)).Message);
                // Now every account waits.
                Assert.StartsWith("Próxima requisição agendada para",
                    Assert.Throws<TokenException>(() => new TokenClient().GetToken(_settings.PlatformAuthAud, _keyFile, _settings.PlatformAuthSub, _settings.PlatformAuthTenantID)).Message);
                // Each time the window is over, the service is asked once more; a refusal opens a window twice as long.
                FieldInfo nextCall = typeof(TokenClient).GetField("NextCall", BindingFlags.NonPublic | BindingFlags.Static);
                // These are the messages expected after each window is forced to end. One call is
                // refused plainly, the next reports twelve errors and a window doubled to two
                // minutes, and the one after is refused plainly again.
                foreach (string expected in new[] { "Não foi possível recuperar o access token do Identity.", "Ocorreram '12' erros na requisição! Próxima tentativa ocorrerá em '2' minuto(s).", "Não foi possível recuperar o access token do Identity." })
                {
                    // Moving NextCall to now ends the current window without the test having to
                    // wait.
                    nextCall.SetValue(null, DateTime.Now);
                    Assert.StartsWith(expected, Assert.Throws<TokenException>(() => new TokenClient().GetToken(_settings.PlatformAuthAud, _keyFile, "outra", _settings.PlatformAuthTenantID)).Message);
                }
            }
            finally
            {
                // The back-off is process-wide: lift it for the other tests.
                foreach (var field in new[] { "ErrorCount", "MinCallTime", "TryAgain", "NextCall" })
                {
                    // All four fields are static and non-public, so they are set through
                    // reflection with a null target.
                    FieldInfo f = typeof(TokenClient).GetField(field, BindingFlags.NonPublic | BindingFlags.Static);
                    // Each value must match its field's type: a DateTime for NextCall, a bool for
                    // TryAgain and a boxed int 0 for ErrorCount and MinCallTime. SetValue throws
                    // if a value cannot be converted.
                    f.SetValue(null, field == "NextCall" ? (object)DateTime.Now : field == "TryAgain" ? (object)false : 0);
                }
            }
        }

        /// <summary>
        /// This test first proves that a failed start leaves no key on disk, then runs a
        /// create-and-find cycle with a valid key.
        /// </summary>
        [Fact]
        public void BiometryServiceCreatesAProcessAndFindsTheSubject()
        {
            // A key that gets no token leaves no copy behind, so the next service writes its own.
            Assert.Throws<TokenException>(() => new BiometryService(_settings.BioClientURL, _settings.PlatformAuthAud, "outra", _settings.BioApiKey,
                Encoding.UTF8.GetBytes("no key"), _settings.PlatformAuthTenantID));
            // The certificates folder under CommonApplicationData must hold no file after the
            // refused construction. Directory.GetFiles throws if the folder itself does not exist.
            Assert.Empty(Directory.GetFiles(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Obrobex Digital", "CybeTro Capture", "Certificates")));
            // This time the key bytes are the real certificate text, so construction succeeds and
            // the service can call the API.
            var service = new BiometryService(_settings.BioClientURL, _settings.PlatformAuthAud, _settings.PlatformAuthSub, _settings.BioApiKey,
                Encoding.UTF8.GetBytes(_settings.BioV3Certificate), _settings.PlatformAuthTenantID);
            // A fresh 32-hex-digit code for every run makes the subject new to the service, so the
            // lookup below finds only this test's data.
            string code = Guid.NewGuid().ToString("N");

            // The photo is sent as the base64 of a few bytes. A valid process id and a null error
            // code mean the service accepted it.
            var process = service.CreateProcess(code, "Maria Souza", "F", Convert.ToBase64String(new byte[] { 0xFF, 0xD8, 0xFF, 0xE0, 0, 0x10 }));
            Assert.True(Guid.TryParse(process.Id, out _));
            Assert.Null(process.Error.Code);

            var subject = service.GetSubjectInformation(code);
            // Comparing the four fields as arrays checks them in one assert. A null ErrorCode
            // marks a subject that was found.
            Assert.Equal(new[] { code, "Maria Souza", "F", null }, new[] { subject.Code, subject.Name, subject.Gender, subject.ErrorCode });

            // Errors come back as string status codes on the result and are not thrown: 404 for an
            // unknown subject and 400 when the photo is empty.
            Assert.Equal("404", service.GetSubjectInformation("unknown-" + code).ErrorCode);
            Assert.Equal("400", service.CreateProcess(code, "Maria Souza", "F", "").Error.Code);
        }
    }
}
