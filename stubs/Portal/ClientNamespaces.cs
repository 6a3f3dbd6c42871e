// Stand-in side of the capture portal: the client's RMWSClassDefinitions.cs is compiled here by link and imports
// these two .NET Framework namespaces, which .NET 10 lacks. Nothing from them is used.
namespace System.Web.Services { }
namespace System.Web.Services.Protocols { }
