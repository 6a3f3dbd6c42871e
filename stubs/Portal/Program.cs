// Stand-in for the capture portal that the client talks to: the SOAP services RMWSCapture and RMFileUploadWS
// under http://localhost/<instance>/WS/ (the instances portal.json names), and the network probe page /ncsi.txt that the core's NetworkAvailability
// reads. Definitions come from portal.json (PORTAL_DATA); stations, batches, uploads and protocols are kept
// across restarts in PORTAL_FILES (state.json and the merged batch files). The port is PORTAL_HTTP_PORT (80 when unset).
using SoapCore;
using CybeTro.Capture.Stubs.Portal;

var dataFile = Environment.GetEnvironmentVariable("PORTAL_DATA") ?? Path.Combine(AppContext.BaseDirectory, "portal.json");
var filesFolder = Environment.GetEnvironmentVariable("PORTAL_FILES") ?? Path.Combine(Directory.GetCurrentDirectory(), "run", "files");
var httpPort = int.Parse(Environment.GetEnvironmentVariable("PORTAL_HTTP_PORT") ?? "80");

var portal = new PortalState(PortalData.Load(dataFile), filesFolder);

var builder = WebApplication.CreateBuilder(args);
builder.WebHost.ConfigureKestrel(kestrel =>
{
    kestrel.ListenLocalhost(httpPort);
    // The HTTPS side (identity token, biometry) gets its own listener here.
    kestrel.ListenSecure(portal.Data.Settings);
});
builder.Services.AddSoapCore();
builder.Services.AddSingleton(new RMWSCaptureService(portal));
builder.Services.AddSingleton(new RMFileUploadService(portal));

var app = builder.Build();
var older = portal.Data.OlderInstances ?? Array.Empty<string>();
app.Use(async (context, next) =>
{
    // An older portal faults as ASP.NET does for a SOAP action it does not know.
    var action = context.Request.Headers["SOAPAction"].ToString().Trim('"');
    if (action == "urn:RMWSCapture/ValidateUserAndVersion" && older.Any(i => context.Request.Path.StartsWithSegments("/" + i)))
    {
        context.Response.StatusCode = 500;
        context.Response.ContentType = "text/xml; charset=utf-8";
        await context.Response.WriteAsync("<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body><soap:Fault>" +
            "<faultcode>soap:Client</faultcode><faultstring>Server did not recognize the value of HTTP Header SOAPAction: " + action + ".</faultstring><detail /></soap:Fault></soap:Body></soap:Envelope>");
        return;
    }
    await next();
});
foreach (var instance in new[] { portal.Data.Instance }.Concat(portal.Data.OtherInstances ?? Array.Empty<string>()).Concat(older))
{
    var servicePath = "/" + instance + "/WS/";
    ((IApplicationBuilder)app).UseSoapEndpoint<RMWSCaptureService>(servicePath + "RMWSCapture.asmx", new SoapEncoderOptions(), SoapSerializer.XmlSerializer);
    ((IApplicationBuilder)app).UseSoapEndpoint<RMFileUploadService>(servicePath + "RMFileUploadWS.asmx", new SoapEncoderOptions(), SoapSerializer.XmlSerializer);
}
app.MapGet("/ncsi.txt", () => "GalriTix NCSI");
app.MapUpdateFiles();
app.MapIdentity(portal.Data.Settings);
app.MapBiometry(portal.Data.Settings);
app.Run();
