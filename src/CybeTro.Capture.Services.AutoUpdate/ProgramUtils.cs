using System.Net;

namespace CybeTro.Capture.Services.AutoUpdate
{
    /// <summary>
    /// Utilities of the update service program.
    /// </summary>
    internal static class ProgramUtils
    {
        /// <summary>
        /// The proxy the network probe goes through: the system's default proxy.
        /// </summary>
        public static IWebProxy GetProxy()
        {
            return WebRequest.DefaultWebProxy;
        }
    }
}
