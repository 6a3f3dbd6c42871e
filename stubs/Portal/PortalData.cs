// Stand-in for the capture portal's configuration store: the users, locations and capture definitions it
// serves, read from a JSON file (portal.json). Definition entries use the SOAP client's data classes as they are.
using System.Text.Json;
using CybeTro.Capture.Services.Client;

namespace CybeTro.Capture.Stubs.Portal
{
    internal sealed class PortalUser
    {
        public string UserName { get; set; }
        public string Password { get; set; }
        public string LocationCode { get; set; }
    }

    internal sealed class PortalLocation
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public string ScannerIP { get; set; }
    }

    internal sealed class PortalData
    {
        public string Instance { get; set; }
        // More portals served with the same data; an older portal has no ValidateUserAndVersion.
        public string[] OtherInstances { get; set; }
        public string[] OlderInstances { get; set; }
        public PortalUser[] Users { get; set; }
        public PortalLocation[] Locations { get; set; }
        public RMWSListBox[] ListBoxes { get; set; }
        public RMWSListBoxRequired[] ListBoxesRequired { get; set; }
        public RMWSLinkedListBox[] LinkedListBoxes { get; set; }
        public RMWSLinkedListBoxRelation[] LinkedListBoxesRelation { get; set; }
        public RMWSSource[] Sources { get; set; }
        public RMWSClass31[] Classes { get; set; }
        public RMWSType[] Types { get; set; }
        public RMWSSourceClassType[] SourceClassType { get; set; }
        public RMWSModule[] Modules { get; set; }
        public CaptureSettings Settings { get; set; }

        public static PortalData Load(string fileName)
        {
            var data = JsonSerializer.Deserialize<PortalData>(File.ReadAllText(fileName));
            data.Settings.ErrorMessage = string.Empty;
            return data;
        }
    }
}
