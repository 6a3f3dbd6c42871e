// Stand-in for DevExpress WinForms (not served): namespaces that the CybeTro UI library imports but takes no type from. A namespace
// exists only with a type in it, so each holds an empty internal marker.
namespace DevExpress.Skins.Info
{
    internal static class NamespaceMarker
    {
    }
}

namespace DevExpress.Skins.XtraForm
{
    internal static class NamespaceMarker
    {
    }
}

namespace DevExpress.Utils.Drawing.Helpers
{
    internal static class NamespaceMarker
    {
    }
}
