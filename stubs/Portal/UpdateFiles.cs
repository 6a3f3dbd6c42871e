// Stand-in for the portal's update folders, /<instance>/updates/capture/: serves the files there (the update
// service's updater asks for cybetro_capture.wys) from updates/<instance>/ in the working directory, read at each
// request. The version file's format is the updater stand-in's (stubs/wyDay): the newest version on the first
// line, the changes on the lines after it. Main offers a newer version than the client's, Filial the client's
// own; other instances have none (404).
namespace CybeTro.Capture.Stubs.Portal;

public static class UpdateFiles
{
    public static void MapUpdateFiles(this WebApplication app)
    {
        var folder = Path.Combine(Directory.GetCurrentDirectory(), "updates");
        app.MapGet("/{instance}/updates/capture/{file}", (string instance, string file) =>
        {
            var path = Path.Combine(folder, instance, file);
            return File.Exists(path) ? Results.File(path, "text/plain; charset=utf-8") : Results.NotFound();
        });
    }
}
