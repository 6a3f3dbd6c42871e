// Stand-in for the facial-biometry API that the biometry client's BiometryService calls, on the portal stand-in's HTTPS side (the
// port of Settings.BioClientURL): POST /processes opens a selfie process for a subject (its photo kept, the
// subject remembered by code) and answers its id; GET /subjects/{code} answers the subject. Each request needs
// the APIKEY header Settings.BioApiKey and, as Authorization, an access token that the identity stand-in handed
// out. Answers name their members as the biometry client reads them (Id, Code, Name, Gender, Error{Code, Description}).
using System.Collections.Concurrent;
using System.Text.Json.Nodes;
using CybeTro.Capture.Services.Client;

namespace CybeTro.Capture.Stubs.Portal
{
    internal static class Biometry
    {
        private sealed class Subject
        {
            public string Code { get; set; }
            public string Name { get; set; }
            public string Gender { get; set; }
        }

        private sealed class Process
        {
            public string Id { get; set; }
            public string SubjectCode { get; set; }
            public bool OnlySelfie { get; set; }
            public byte[] Photo { get; set; }
        }

        private static readonly ConcurrentDictionary<string, Subject> Subjects = new ConcurrentDictionary<string, Subject>();
        private static readonly ConcurrentDictionary<string, Process> Processes = new ConcurrentDictionary<string, Process>();

        public static void MapBiometry(this WebApplication app, CaptureSettings settings)
        {
            var host = "*:" + new Uri(settings.BioClientURL).Port;

            app.MapPost("/processes", async (HttpContext context) =>
            {
                var refused = Refuse(context, settings);
                if (refused != null)
                    return refused;
                JsonNode body;
                byte[] photo;
                try
                {
                    body = JsonNode.Parse(await new StreamReader(context.Request.Body).ReadToEndAsync());
                    photo = Convert.FromBase64String((string)body["imagebase64"] ?? string.Empty);
                }
                catch (Exception e) when (e is FormatException || e is System.Text.Json.JsonException)
                {
                    return Error(400, "400", "The request is no process with a base64 photo.");
                }
                var subject = new Subject { Code = (string)body["subject"]?["Code"], Name = (string)body["subject"]?["Name"], Gender = (string)body["subject"]?["Gender"] };
                if (string.IsNullOrEmpty(subject.Code) || string.IsNullOrEmpty(subject.Name))
                    return Error(400, "400", "The subject needs a code and a name.");
                if (photo.Length == 0)
                    return Error(400, "400", "The process needs a photo.");

                Subjects[subject.Code] = subject;
                var process = new Process { Id = Guid.NewGuid().ToString(), SubjectCode = subject.Code, OnlySelfie = (bool?)body["onlySelfie"] ?? false, Photo = photo };
                Processes[process.Id] = process;
                return Results.Json(new { process.Id }, Identity.Json);
            }).RequireHost(host);

            app.MapGet("/subjects/{code}", (HttpContext context, string code) =>
            {
                var refused = Refuse(context, settings);
                if (refused != null)
                    return refused;
                return Subjects.TryGetValue(code, out var subject)
                    ? Results.Json(subject, Identity.Json)
                    : Error(404, "404", "Subject '" + code + "' not found.");
            }).RequireHost(host);
        }

        // An answer when the API key or the access token is wrong, else null.
        private static IResult Refuse(HttpContext context, CaptureSettings settings)
        {
            if (context.Request.Headers["APIKEY"] != settings.BioApiKey)
                return Error(401, "401", "Invalid API key.");
            if (!Identity.IsValid(context.Request.Headers.Authorization))
                return Error(401, "401", "Invalid or expired access token.");
            return null;
        }

        private static IResult Error(int status, string code, string description)
        {
            return Results.Json(new { Error = new { Code = code, Description = description } }, Identity.Json, statusCode: status);
        }
    }
}
