/*
 * Reports whether the network and a remote probe host are reachable, caching the answer for ten
 * minutes. The probe host is the ClientURL entry of a per-instance settings XML file under the
 * common application data folder, or a built-in default. A check first asks the OS whether any
 * interface is up, then resolves the host through DNS and downloads a probe file whose body must
 * match the expected text. The cached result and its timestamp are shared, under one lock, by the
 * IsAvailable getter and the OS availability-changed handler, which the constructor subscribes and
 * Dispose removes.
 */
using System;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using CybeTro.Capture.Core.Log;
using System.IO;
using System.Xml.XPath;

namespace CybeTro.Capture.Core.Net {
    public sealed class NetworkAvailability : IDisposable {
        private readonly object _eventSync = new object();
        private bool _isAvailable = false;
        /// <summary>
        /// MinValue makes the first read of IsAvailable probe at once.
        /// </summary>
        private DateTime _lastCheck = DateTime.MinValue;

        public string WebProbeHost { get; set; }
        public string WebProbePath { get; set; }
        public string WebProbeContent { get; set; }
        public IWebProxy WebProbeProxy { get; set; }
        public string DnsProbeHost { get; set; }
        public short Ttl { get; set; }
        public bool IsAvailable {
            get {
                lock (_eventSync) {
                    // A check 9 minutes old is reused; at 10 minutes or more a new probe runs
                    // inside the lock.
                    if (DateTime.Now.Subtract(_lastCheck).TotalMinutes >= 10) {
                        _lastCheck = DateTime.Now;
                        // The && skips the DNS and web probes when no interface is up.
                        _isAvailable = DetectLocalNetworkAvailability() && DetectRemoteNetworkAvailability();
                    }
                }
                // Logs on every read, cached or not, and each call re-reads Instances.xml for the
                // instance name.
                Log.Log.WriteInfo(InstanceName, "Network available status: " + _isAvailable.ToString());
                return _isAvailable;
            }
            private set { _isAvailable = value; }
        }

        private string ApplicationPath {
            get {
                string commonAppDataFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                return Path.Combine(commonAppDataFolder,
                    @"Northwind Labs" + Path.DirectorySeparatorChar + "CybeTro Capture"
                );
            }
        }

        /// <summary>
        /// Yields an empty string when Instances.xml or its InstanceName node is missing.
        /// </summary>
        private string InstanceName {
            get {
                string result = "";
                string fileName = Path.Combine(ApplicationPath, "Instances.xml");
                if (File.Exists(fileName)) {
                    XPathDocument doc = new XPathDocument(fileName);
                    XPathNavigator navigator = doc.CreateNavigator();
                    XPathNavigator xNode =
                        navigator.SelectSingleNode("/Instances/Instances/InstanceName");
                    if (xNode != null) {
                        result = xNode.Value.Trim();
                    }
                }
                return result;
            }
        }
        private string ApplicationSettingsFileName {
            get {
                var prefix = InstanceName;
                // An empty instance name gives Settings.xml; instance A gives A_Settings.xml.
                if (prefix != "") prefix += "_";
                return Path.Combine(
                    ApplicationPath,
                    string.Format(@"{0}Settings.xml", prefix)
                );
            }
        }
        public string ClientURL {
            get {
                // Fallback host when the settings file or its ClientURL node is missing.
                string result = "www.galritix.com.br";
                string fileName = ApplicationSettingsFileName;
                if (File.Exists(fileName)) {
                    XPathDocument doc = new XPathDocument(fileName);
                    XPathNavigator navigator = doc.CreateNavigator();
                    XPathNavigator xNode =
                        navigator.SelectSingleNode("/Settings/ClientURL");
                    if (xNode != null) {
                        // The scheme prefix, a port and a path are removed.
                        result = xNode.Value.Trim().Replace("https://", "").Replace("http://", "").Split('/', ':')[0];
                    }
                }
                return result;
            }
        }

        public NetworkAvailability(IWebProxy webProbeProxy)
            : this("ncsi.txt", "GalriTix NCSI", 30, webProbeProxy) {
        }

        private NetworkAvailability(string webProbePath, string webProbeContent, short ttl, IWebProxy webProbeProxy) {
            // Settings are read once here, so later edits to ClientURL do not reach this instance;
            // DNS and web probes share the host.
            WebProbeHost = ClientURL;
            WebProbePath = webProbePath;
            WebProbeContent = webProbeContent;
            DnsProbeHost = ClientURL;
            Ttl = ttl;
            WebProbeProxy = webProbeProxy;
            // The static event keeps this instance referenced until Dispose unsubscribes it.
            NetworkChange.NetworkAvailabilityChanged += new NetworkAvailabilityChangedEventHandler(NetworkChange_NetworkAvailabilityChanged);
        }

        public void Dispose() {
            // A new delegate with the same target and method compares equal, so this removes the
            // constructor's handler.
            NetworkChange.NetworkAvailabilityChanged -= new NetworkAvailabilityChangedEventHandler(NetworkChange_NetworkAvailabilityChanged);
        }

        /// <summary>
        /// Refreshes the cache as soon as the OS reports a change and restarts the ten-minute
        /// window.
        /// </summary>
        private void NetworkChange_NetworkAvailabilityChanged(object sender, NetworkAvailabilityEventArgs e) {
            lock (_eventSync) {
                _lastCheck = DateTime.Now;
                _isAvailable = DetectLocalNetworkAvailability() && DetectRemoteNetworkAvailability();
            }
        }
        private bool DetectLocalNetworkAvailability() {
            return NetworkInterface.GetIsNetworkAvailable();
        }
        private bool DetectRemoteNetworkAvailability() {
            try {
                // Only whether resolution succeeds matters; a SocketException, such as for an
                // unknown host, means unreachable.
                IPHostEntry hostIpAddresses = Dns.GetHostEntry(DnsProbeHost);
            }
            catch (SocketException) {
                return false;
            }
            try {
                UriBuilder uriBuilder = new UriBuilder() { Host = WebProbeHost, Path = WebProbePath };
                using (WebClient client = new WebClient()) {
                    client.Proxy = this.WebProbeProxy;
                    string content = client.DownloadString(uriBuilder.Uri.ToString());
                    // Any other body counts as unreachable.
                    return content.Equals(this.WebProbeContent, StringComparison.InvariantCultureIgnoreCase);
                }
            }
            catch (WebException webException) {
                // ProtocolError means the server answered with an HTTP error status, such as 404,
                // so the host is treated as reachable; other failures give false.
                switch (webException.Status) {
                    case WebExceptionStatus.Success:
                    case WebExceptionStatus.ProtocolError:
                        return true;
                    default:
                        return false;
                }
            }
            catch (Exception) {
                return false;
            }
        }

        /// <summary>
        /// True only when the address answers 200 OK; any exception, including error statuses that
        /// GetResponse throws, gives false.
        /// </summary>
        public static bool IsAddressAvailable(string address) {
            bool isSuccess = true;
            try {
                using (WebClient cli = new WebClient()) {
                    HttpWebRequest req = (HttpWebRequest)WebRequest.Create(address);
                    using (HttpWebResponse resp = (HttpWebResponse)req.GetResponse())
                        if (resp.StatusCode != HttpStatusCode.OK)
                            isSuccess = false;
                }
            } catch {
                isSuccess = false;
            }
            return isSuccess;
        }
    }
}
