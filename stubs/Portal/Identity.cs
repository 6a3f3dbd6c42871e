// Stand-in for the identity service the token clients (Identity_Authenticator, CybeTro.Capture.Core) ask for an access token: POST /oauth2/token
// with a JWT-bearer assertion, on the portal stand-in's HTTPS side (the port of Settings.PlatformAuthURL, with
// the certificate certificate.sh makes). The assertion must be signed (RS256) with the service account's key
// (run/identity, handed out as Settings.BioV3Certificate), name Settings.PlatformAuthISS as issuer and
// Settings.PlatformAuthAud as audience and not be expired. Access tokens it hands out are JWTs that last
// Settings.TokenTimeToExpire seconds; they are kept while it runs.
using System.Collections.Concurrent;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Server.Kestrel.Core;
using CybeTro.Capture.Services.Client;

namespace CybeTro.Capture.Stubs.Portal
{
    internal static class Identity
    {
        private static readonly string Folder = Path.Combine(Directory.GetCurrentDirectory(), "run");
        private static readonly RSA AccountKey = RSA.Create();
        private static readonly byte[] TokenKey = RandomNumberGenerator.GetBytes(32);
        private static readonly ConcurrentDictionary<string, DateTime> Tokens = new ConcurrentDictionary<string, DateTime>();

        // The answers' member names are written as given (Id, Error, Code ...).
        internal static readonly JsonSerializerOptions Json = new JsonSerializerOptions();

        /// <summary>
        /// Listens with TLS on the ports of the identity and biometry addresses.
        /// </summary>
        public static void ListenSecure(this KestrelServerOptions kestrel, CaptureSettings settings)
        {
            var certificate = X509Certificate2.CreateFromPemFile(Path.Combine(Folder, "tls", "portal.crt"), Path.Combine(Folder, "tls", "portal.key"));
            foreach (var port in new[] { settings.PlatformAuthURL, settings.BioClientURL }.Select(url => new Uri(url).Port).Distinct())
                kestrel.ListenLocalhost(port, listen => listen.UseHttps(certificate));
        }

        public static void MapIdentity(this WebApplication app, CaptureSettings settings)
        {
            AccountKey.ImportFromPem(File.ReadAllText(Path.Combine(Folder, "identity", "public_key.pem")));
            if (string.IsNullOrEmpty(settings.BioV3Certificate))
                settings.BioV3Certificate = File.ReadAllText(Path.Combine(Folder, "identity", "private_key.pem"));

            app.MapPost("/oauth2/token", async (HttpContext context) =>
            {
                var form = await context.Request.ReadFormAsync();
                string problem = form["grant_type"] != "urn:ietf:params:oauth:grant-type:jwt-bearer"
                    ? "Unsupported grant type." : CheckAssertion(form["assertion"], settings);
                if (problem != null)
                    return Results.Json(new { error = "invalid_grant", error_description = problem }, Json, statusCode: 400);

                var expires = DateTime.UtcNow.AddSeconds(settings.TokenTimeToExpire);
                var token = Issue(settings.PlatformAuthURL, settings.PlatformAuthISS, expires);
                Tokens[token] = expires;
                return Results.Json(new { access_token = token, token_type = "Bearer", expires_in = settings.TokenTimeToExpire }, Json);
            }).RequireHost("*:" + new Uri(settings.PlatformAuthURL).Port);
        }

        /// <summary>
        /// True for an access token handed out here that has not expired.
        /// </summary>
        public static bool IsValid(string token)
        {
            return token != null && Tokens.TryGetValue(token, out var expires) && expires > DateTime.UtcNow;
        }

        // Null when the assertion holds, else what is wrong with it.
        private static string CheckAssertion(string assertion, CaptureSettings settings)
        {
            var parts = (assertion ?? string.Empty).Split('.');
            if (parts.Length != 3)
                return "The assertion is no JWT.";
            JsonNode header, claims;
            try
            {
                header = JsonNode.Parse(Base64Url(parts[0]));
                claims = JsonNode.Parse(Base64Url(parts[1]));
                if ((string)header["alg"] != "RS256" || !AccountKey.VerifyData(Encoding.ASCII.GetBytes(parts[0] + "." + parts[1]),
                        Base64Url(parts[2]), HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1))
                    return "The assertion's signature does not match the service account's key.";
            }
            catch (Exception e) when (e is FormatException || e is JsonException)
            {
                return "The assertion is no JWT.";
            }
            if ((string)claims["iss"] != settings.PlatformAuthISS)
                return "Unknown service account '" + (string)claims["iss"] + "'.";
            var audience = claims["aud"] is JsonArray list ? list.Select(a => (string)a).ToArray() : new[] { (string)claims["aud"] };
            if (!audience.Contains(settings.PlatformAuthAud.TrimEnd('/')))
                return "The assertion is not meant for " + settings.PlatformAuthAud + ".";
            if (claims["exp"] == null || DateTimeOffset.FromUnixTimeSeconds((long)claims["exp"]) <= DateTimeOffset.UtcNow)
                return "The assertion has expired.";
            return null;
        }

        private static string Issue(string issuer, string subject, DateTime expires)
        {
            string header = Base64Url(JsonSerializer.SerializeToUtf8Bytes(new { alg = "HS256", typ = "JWT" }));
            string claims = Base64Url(JsonSerializer.SerializeToUtf8Bytes(new
            {
                iss = issuer,
                sub = subject,
                jti = Guid.NewGuid().ToString("N"),
                iat = DateTimeOffset.UtcNow.ToUnixTimeSeconds(),
                exp = new DateTimeOffset(expires).ToUnixTimeSeconds(),
            }));
            return header + "." + claims + "." + Base64Url(HMACSHA256.HashData(TokenKey, Encoding.ASCII.GetBytes(header + "." + claims)));
        }

        private static byte[] Base64Url(string text)
        {
            text = text.Replace('-', '+').Replace('_', '/');
            return Convert.FromBase64String(text.PadRight(text.Length + (4 - text.Length % 4) % 4, '='));
        }

        private static string Base64Url(byte[] bytes)
        {
            return Convert.ToBase64String(bytes).TrimEnd('=').Replace('+', '-').Replace('/', '_');
        }
    }
}
