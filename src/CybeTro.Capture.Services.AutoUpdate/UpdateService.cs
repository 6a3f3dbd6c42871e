/*
 * Windows service that drives an automatic updater backend and broadcasts its progress over a
 * named pipe. The constructor wires up logging, the pipe server and the updater events. OnStart
 * builds the updater command line from the settings XML under the common application data folder,
 * starts the pipe and launches a worker thread. Every 30 seconds the worker reads the updater's
 * current step and either checks for updates, records and starts an install, or waits for local
 * processes to close before installing. The event handlers turn each step into a status message
 * and maintain _lastUpdateAttemptFailed, which lets the worker check again before a day has
 * passed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.ServiceProcess;
using System.Text;
using System.Threading;
using System.Xml.XPath;

using CybeTro.Capture.Core.IO;
using CybeTro.Capture.Core.Log;
using CybeTro.Capture.Core.Net;

using wyDay.Controls;

namespace CybeTro.Capture.Services.AutoUpdate
{
    public class UpdateService : ServiceBase
    {
        /// <summary>
        /// Pipe name under \\.\pipe\ that both OnStart and DoWork open; listening clients have to
        /// use the same name.
        /// </summary>
        private const string IpcPipename = @"OBROBEX$sdc-updprovider";

        /// <summary>
        /// _syncCheck serialises CheckForUpdates and _syncInstall serialises both install steps, so
        /// neither kind of call overlaps with itself.
        /// </summary>
        private readonly object _syncCheck = new object();
        private readonly object _syncInstall = new object();

        private readonly PipeServer _ipc;
        private readonly UTF8Encoding _ipcMsgEncoder;

        private readonly AutomaticUpdaterBackend _updater;
        private readonly NetworkAvailability _network;
        /// <summary>
        /// Set by the failure handlers and cleared by the success, up-to-date and update-available
        /// handlers; the worker passes it to ForceCheckForUpdate and uses it to bypass the
        /// once-a-day limit on checks.
        /// </summary>
        private bool _lastUpdateAttemptFailed;

        private Thread _updateWorker;
        /// <summary>
        /// Both are created only in OnStart when no install is pending, which is why OnStop checks
        /// them for null.
        /// </summary>
        private ManualResetEvent _updateWorkerShutdown;

        private IContainer components;

        public UpdateService()
        {
            // Has to run before the updater is built, because it sets the ServiceName that the
            // updater receives below.
            InitializeComponent();

            //Init logging engine
            Log.Severity = LogSeverity.Trace;
            // Logging is attached before anything else so that every later step, including
            // failures during setup, can be written to the log file under the application folder.
            Log.Attach(new LogToFile(Path.Combine(ApplicationPath, @"Log\%SMALLDATE%\%USERNAME%.update.log")));
            // With a debugger attached, the severity changes from Trace to Debug and output also
            // goes to the console.
            if (Debugger.IsAttached)
            {
                Log.Severity = LogSeverity.Debug;
                Log.Attach(new LogToConsole());
            }
            
            //Initialize IPC server
            _ipc = new PipeServer();
            _ipc.MessageReceived += _ipc_OnMessageReceived;
            _ipc.ClientDisconnected += _ipc_OnClientDisconnected;
            _ipcMsgEncoder = new UTF8Encoding();

            //Initialize network availability
            _network = new NetworkAvailability(ProgramUtils.GetProxy());

            //Initialize upgrade instance
            _updater = new AutomaticUpdaterBackend
                {
                    GUID = @"1f6c1da1-cd0e-45ee-8f4c-24c1dc9b9824",
                    UpdateType = UpdateType.CheckAndDownload,
                    ServiceName = ServiceName,
                };
            // The Before events mark the start of each phase, the three Failed events share one
            // error handler, and the remaining events report progress and outcomes; each ends up
            // in SendMessageThroughIpcChannel, the log, or both.
            _updater.BeforeChecking += new BeforeHandler(_updater_OnBeforeChecking);
            _updater.BeforeDownloading += new BeforeHandler(_updater_OnBeforeDownloading);
            _updater.BeforeExtracting += new BeforeHandler(_updater_OnBeforeExtracting);
            _updater.BeforeInstalling += new BeforeHandler(_updater_OnBeforeInstalling);
            _updater.CheckingFailed += new FailHandler(_updater_OnError);
            _updater.DownloadingFailed += new FailHandler(_updater_OnError);
            _updater.ExtractingFailed += new FailHandler(_updater_OnError);
            _updater.ProgressChanged += new UpdateProgressChanged(_updater_OnProgressChanged);
            _updater.UpToDate += _updater_OnUpToDate;
            _updater.UpdateAvailable += new EventHandler(_updater_OnUpdateAvailable);
            _updater.ReadyToBeInstalled += new EventHandler(_updater_OnReadyToBeInstalled);
            _updater.UpdateSuccessful += _updater_OnUpdateSuccessful;
            _updater.UpdateFailed += new FailHandler(_updater_OnUpdateFailed);
        }

        private string ApplicationPath
        {
            get
            {
                return ApplicationPathStatic();
            }
        }

        /// <summary>
        /// Resolves to a fixed two-level folder under the common application data folder; the
        /// settings, instance, log and Update.dat paths are all built from it.
        /// </summary>
        private static string ApplicationPathStatic()
        {
            string programDataPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            char separator = Path.DirectorySeparatorChar;
            string appDataPath = "Northwind Labs" + separator + "CybeTro Capture";
            return Path.Combine(programDataPath, appDataPath);
        }

        /// <summary>
        /// Reads Instances.xml again on every call and returns an empty string when the file or the
        /// /Instances/Instances/InstanceName node is missing; a malformed file makes XPathDocument
        /// throw.
        /// </summary>
        public static string InstanceNameStatic()
        {
            var instanceName = "";
            var instanceFile = Path.Combine(ApplicationPathStatic(), "Instances.xml");
            if (File.Exists(instanceFile))
            {
                var document = new XPathDocument(instanceFile);
                var navigator = document.CreateNavigator();
                var node = navigator.SelectSingleNode("/Instances/Instances/InstanceName");
                if (node != null)
                {
                    instanceName = node.Value.Trim();
                }
            }
            return instanceName;
        }

        private string InstanceName
        {
            get
            {
                return InstanceNameStatic();
            }
        }

        /// <summary>
        /// Prefixes the instance name and an underscore: instance "A" gives "A_Settings.xml", and
        /// no instance gives plain "Settings.xml".
        /// </summary>
        private string ApplicationSettingsFileName
        {
            get
            {
                var instance = InstanceName;
                if (instance != "")
                {
                    instance += "_";
                }
                return Path.Combine(ApplicationPath, string.Format("{0}Settings.xml", instance));
            }
        }
        /// <summary>
        /// Returns null, meaning no explicit proxy, when the settings file, the Proxy node or its
        /// Address is missing, or when Type is missing or equals "Auto" in any letter case.
        /// </summary>
        private WebProxyInfo ApplicationProxy
        {
            get
            {
                WebProxyInfo result = null;

                var path = ApplicationSettingsFileName;
                if (File.Exists(path))
                {
                    var document = new XPathDocument(path);
                    var navigator = document.CreateNavigator();
                    if (navigator.SelectSingleNode("/Settings/Proxy") == null) return null;
                    var proxyType = navigator.SelectSingleNode("/Settings/Proxy/Type");
                    if (proxyType == null || proxyType.Value.Equals("Auto", StringComparison.InvariantCultureIgnoreCase)) return null;
                    var nodeAddress = navigator.SelectSingleNode("/Settings/Proxy/Address");
                    if (nodeAddress == null) return null;

                    result = new WebProxyInfo();
                    var nodePort = navigator.SelectSingleNode("/Settings/Proxy/Port");
                    // A positive port is appended after trailing slashes are trimmed, so an
                    // address ending in "host/" with Port 8080 becomes "host:8080"; a zero or
                    // negative port leaves the address exactly as written.
                    if (nodePort != null && nodePort.ValueAsInt > 0) //In case we need to format address with port
                    {
                        result.Address = string.Format("{0}:{1}", nodeAddress.Value.TrimEnd('/'), nodePort.ValueAsInt);
                    }
                    else
                    {
                        result.Address = nodeAddress.Value; //In case the address has port already
                    }
                    var nodeUser = navigator.SelectSingleNode("/Settings/Proxy/UserName");
                    if (nodeUser != null)
                    {
                        result.Username = nodeUser.Value;
                    }
                    var nodeUserPassword = navigator.SelectSingleNode("/Settings/Proxy/UserPassword");
                    if (nodeUserPassword != null && !string.IsNullOrEmpty(result.Username))
                    {
                        result.UserPassword = nodeUserPassword.Value; //Sets only if an user was specified
                    }
                    var nodeDomain = navigator.SelectSingleNode("/Settings/Proxy/UserDomain");
                    if (nodeDomain != null)
                    {
                        result.Domain = nodeDomain.Value;
                    }
                }
                return result;
            }
        }

        private string ApplicationUpdateServerFile
        {
            get { return "cybetro_capture.wys"; }
        }

        private string ApplicationUpdateLocalFile
        {
            get { return Path.Combine(ApplicationPath, "Update.dat"); }
        }

        /// <summary>
        /// Base URL of the update server: ClientUpdateAddress if present and non-empty, otherwise a
        /// URL derived from ClientAddress, otherwise a built-in default.
        /// </summary>
        private string ApplicationUpdateAddress
        {
            get
            {
                var result = String.Empty;

                var path = ApplicationSettingsFileName;
                if (File.Exists(path))
                {
                    var document = new XPathDocument(path);
                    var navigator = document.CreateNavigator();
                    var itemAddress = navigator.SelectSingleNode("/Settings/ClientUpdateAddress");
                    if (itemAddress != null)
                    {
                        result = itemAddress.Value;
                    }
                    if (string.IsNullOrEmpty(result))
                    {
                        itemAddress = navigator.SelectSingleNode("/Settings/ClientAddress");
                        if (itemAddress != null)
                        {
                            //Guess the server address
                            result = itemAddress.Value;
                            // A ClientAddress ending in "/WS/RMWSCapture.asmx" becomes one ending
                            // in "/updates/capture/", which the final TrimEnd shortens to
                            // ".../updates/capture"; any other ClientAddress is used unchanged.
                            result = result.Replace("/WS/RMWSCapture.asmx", "/updates/capture/");
                        }
                    }
                }
                Uri uri = null;
                // An empty value, the wildcard "*", or anything that is not an absolute URI falls
                // back to the default, so the server argument always holds an absolute address.
                if (string.IsNullOrEmpty(result) || result.Equals("*") || !Uri.TryCreate(result, UriKind.Absolute, out uri))
                {
                    result = @"http://download.updates.example/1f6c1da1-cd0e-45ee-8f4c-24c1dc9b9824/updates/";
                }
                // Trailing slashes are removed because OnStart adds its own "/" before the server
                // file name.
                return result.TrimEnd('/');
            }
        }

        /// <summary>
        /// Optional setting; an empty result makes OnStart leave out the -updatepath argument.
        /// </summary>
        private string ApplicationUpdateRepositoryAddress
        {
            get
            {
                var result = String.Empty;

                var path = ApplicationSettingsFileName;
                if (File.Exists(path))
                {
                    var document = new XPathDocument(path);
                    var navigator = document.CreateNavigator();
                    var itemAddress = navigator.SelectSingleNode("/Settings/ClientUpdateRepositoryAddress");
                    if (itemAddress != null)
                    {
                        result = itemAddress.Value.Trim();
                    }
                }
                return result.TrimEnd('/');
            }
        }

        /// <summary>
        /// Lets Program's console mode run the same startup that the service control manager
        /// triggers.
        /// </summary>
        internal void Start()
        {
            OnStart(new string[0]);
        }

        protected override void OnStart(string[] args)
        {
            Log.WriteTrace(InstanceName, "Starting update service...");

            //Configure updater arguments
            var parameters = new List<string>();
            // The server argument joins the base address and the .wys file name: a base of
            // ".../updates/capture" gives ".../updates/capture/cybetro_capture.wys".
            parameters.Add(string.Format("-server=\"{0}/{1}\"", ApplicationUpdateAddress, ApplicationUpdateServerFile));
            if (!string.IsNullOrEmpty(ApplicationUpdateRepositoryAddress))
            {
                parameters.Add(string.Format("-updatepath=\"{0}\"", ApplicationUpdateRepositoryAddress));
            }
            var proxy = ApplicationProxy;
            if (proxy != null)
            {
                // Credentials are added only when a user name was read, which matches
                // ApplicationProxy setting the password only in that case.
                parameters.Add(string.Format("-proxy:\"{0}\"", proxy.Address));
                if (!string.IsNullOrEmpty(proxy.Username))
                {
                    parameters.Add(string.Format("-proxyu:\"{0}\"", proxy.Username));
                    parameters.Add(string.Format("-proxyp:\"{0}\"", proxy.UserPassword));
                }
                if (!string.IsNullOrEmpty(proxy.Domain))
                {
                    parameters.Add(string.Format("-proxyd:\"{0}\"", proxy.Domain));
                }
            }
            // Server and proxy settings are read only here, so edits to the settings file take
            // effect on the next service start.
            _updater.wyUpdateCommandline = string.Join(" ", parameters.ToArray());
            // After Initialize, ClosingForInstall decides the branch: when set, no pipe or worker
            // is started, and OnStop then has nothing to signal or join.
            _updater.Initialize();

            //Looking for new version messages
            if (!_updater.ClosingForInstall)
            {
                LocalServices.Reset();

                //Start the IPC service.
                _ipc.Start(string.Format(@"\\.\pipe\{0}", IpcPipename));
                Log.WriteTrace(InstanceName, string.Format("IPC Server running: {0}", _ipc.Running));
                Thread.Sleep(1500); //Give some time for the UI to connect

                //Resume the automatic upgrade agent.
                _updater.AppLoaded();

                //Create the background worker thread.
                _updateWorkerShutdown = new ManualResetEvent(false);
                // The worker's first pass happens only after the first 30-second wait in DoWork,
                // not immediately.
                _updateWorker = new Thread(DoWork);
                _updateWorker.Start();

                Log.WriteInfo(InstanceName, string.Format("Service started (Version: {0})", System.Reflection.Assembly.GetExecutingAssembly().GetName().Version));
            }
            else
            {
                Log.WriteWarning(InstanceName, "Closing to continue previous installation");
            }
        }

        protected override void OnStop()
        {
            //Signal the background thread to stop and wait for it.
            if (_updateWorkerShutdown != null)
            {
                // Set wakes the worker's WaitOne, and Join then waits for the current pass to
                // finish; InstallUpdate's wait for local processes watches this same event so it
                // returns promptly.
                _updateWorkerShutdown.Set();
            }
            if (_updateWorker != null)
            {
                _updateWorker.Join();
            }

            Log.WriteInfo(InstanceName, "Service stopped");
        }

        #region IPC Events

        /// <summary>
        /// Incoming pipe messages are decoded as UTF-8 and only logged here.
        /// </summary>
        private void _ipc_OnMessageReceived(byte[] message)
        {
            var messageText = _ipcMsgEncoder.GetString(message, 0, message.Length);
            Log.WriteTrace(InstanceName, string.Format("IPC->MSGRCV=\"{0}\"", messageText));
        }

        private void _ipc_OnClientDisconnected()
        {
            Log.WriteTrace(InstanceName, string.Format("IPC->CLIDSC={0}", _ipc.TotalConnectedClients));
        }

        #endregion

        #region Updater Events

        private void _updater_OnBeforeChecking(object sender, BeforeArgs beforeArgs)
        {
            SendMessageThroughIpcChannel(UpdatePhase.Checking, 0, string.Empty, string.Empty);
        }

        private void _updater_OnBeforeDownloading(object sender, BeforeArgs beforeArgs)
        {
            SendMessageThroughIpcChannel(UpdatePhase.Download, 0, string.Empty, string.Empty);
        }

        private void _updater_OnBeforeExtracting(object sender, BeforeArgs beforeArgs)
        {
            SendMessageThroughIpcChannel(UpdatePhase.Extraction, 0, string.Empty, string.Empty);
        }

        /// <summary>
        /// The status message is sent before ValidateRequiredLocalServices runs, so listeners see
        /// the Installation phase even if that call throws.
        /// </summary>
        private void _updater_OnBeforeInstalling(object sender, BeforeArgs beforeArgs)
        {
            SendMessageThroughIpcChannel(UpdatePhase.Installation, 0, string.Empty, string.Empty);
            LocalServices.ValidateRequiredLocalServices();
        }

        /// <summary>
        /// Shared by checking, downloading and extracting failures; the flag it sets makes the next
        /// worker pass check again without waiting a day.
        /// </summary>
        private void _updater_OnError(object sender, FailArgs e)
        {
            _lastUpdateAttemptFailed = true;
            SendMessageThroughIpcChannel(UpdatePhase.Failure, 0, _updater.Version, e.ErrorTitle);
            Log.WriteError(InstanceName, string.Format("Upgrade process failed because {0}. Error details: {1}", e.ErrorTitle, e.ErrorMessage));
        }

        /// <summary>
        /// Maps the updater's current step to a phase; only Checking is sent without a version, and
        /// any other step is logged but not sent.
        /// </summary>
        private void _updater_OnProgressChanged(object sender, int progress)
        {
            switch (_updater.UpdateStepOn)
            {
                case UpdateStepOn.Checking:
                    SendMessageThroughIpcChannel(UpdatePhase.Checking, progress, string.Empty, string.Empty);
                    break;

                case UpdateStepOn.DownloadingUpdate:
                    SendMessageThroughIpcChannel(UpdatePhase.Download, progress, _updater.Version, string.Empty);
                    break;

                case UpdateStepOn.ExtractingUpdate:
                    SendMessageThroughIpcChannel(UpdatePhase.Extraction, progress, _updater.Version, string.Empty);
                    break;

                default:
                    Log.WriteTrace(InstanceName, string.Format("UpdaterOnProgressChanged step skiped: {0}", _updater.UpdateStepOn.ToString()));
                    break;
            }
        }

        private void _updater_OnUpdateAvailable(object sender, EventArgs e)
        {
            _lastUpdateAttemptFailed = false;
            Log.WriteInfo(InstanceName, string.Format("Upgrade process has found the new version {0} available", _updater.Version));
        }

        /// <summary>
        /// Reaching up to date removes any Update.dat left from an earlier install and reports Done
        /// at 100 percent.
        /// </summary>
        private void _updater_OnUpToDate(object sender, SuccessArgs e)
        {
            _lastUpdateAttemptFailed = false;
            ClearUpgradeNotificationFile();
            SendMessageThroughIpcChannel(UpdatePhase.Done, 100, e.Version);
            Log.WriteTrace(InstanceName, string.Format("Version {0} is up to date", e.Version));
        }

        /// <summary>
        /// Only logs; the worker acts on the UpdateDownloaded or UpdateReadyToInstall step during
        /// its next pass.
        /// </summary>
        private void _updater_OnReadyToBeInstalled(object sender, EventArgs e)
        {
            switch (_updater.UpdateStepOn)
            {
                case UpdateStepOn.UpdateDownloaded:
                    Log.WriteTrace(InstanceName, string.Format("Version {0} has been downloaded", _updater.Version));
                    break;

                case UpdateStepOn.UpdateReadyToInstall:
                    Log.WriteTrace(InstanceName, string.Format("Version {0} is ready to be installed", _updater.Version));
                    break;
            }
        }

        private void _updater_OnUpdateSuccessful(object sender, SuccessArgs e)
        {
            _lastUpdateAttemptFailed = false;
            ClearUpgradeNotificationFile();
            SendMessageThroughIpcChannel(UpdatePhase.Done, 100, e.Version);
            Log.WriteInfo(InstanceName, string.Format("Version {0} installed successfully", e.Version));
        }

        private void _updater_OnUpdateFailed(object sender, FailArgs e)
        {
            _lastUpdateAttemptFailed = true;
            SendMessageThroughIpcChannel(UpdatePhase.Failure, 0, _updater.Version, e.ErrorTitle);
            Log.WriteError(InstanceName, string.Format("Install process failed because {0}. Error details: {1}", e.ErrorTitle, e.ErrorMessage));
        }

        /// <summary>
        /// WaitOne returns false after each 30-second timeout and true once shutdown is signalled,
        /// so each pass runs 30 seconds after the previous one ends, and the loop exits on the next
        /// wait after Set.
        /// </summary>
        private void DoWork()
        {
            var timeout = new TimeSpan(0, 0, 30);
            while (!_updateWorkerShutdown.WaitOne(timeout)) //Not schuting down...
            {
                //Try to perform the update...
                try
                {
                    Log.WriteTrace(InstanceName, string.Format("Working on step {0}...", _updater.UpdateStepOn));
                    // Steps not listed here fall through with no action, leaving the backend to
                    // finish its current work before a later pass acts.
                    switch(_updater.UpdateStepOn)
                    {
                        case UpdateStepOn.Nothing:
                        case UpdateStepOn.UpdateAvailable:
                            CheckForUpdates();
                            break;

                        case UpdateStepOn.UpdateDownloaded:
                            PreInstallUpdate();
                            break;

                        case UpdateStepOn.UpdateReadyToInstall:
                            InstallUpdate();
                            break;
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions are logged and swallowed so that one failed pass does not end the
                    // worker thread.
                    Log.WriteError(InstanceName, "Auto update service failed.", ex);
                }

                //Make sure the IPC server is running...
                try
                {
                    Log.WriteTrace(InstanceName, string.Format("IPC channel is {0}", _ipc.Running ? "running" : "idle"));
                    // Restarts the pipe if it has stopped, so listeners can reconnect within one
                    // pass.
                    if (!_ipc.Running)
                    {
                        _ipc.Start(string.Format(@"\\.\pipe\{0}", IpcPipename));
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteError(InstanceName, "IPC channel error.", ex);
                }
            }
        }

        /// <summary>
        /// Checks run in order: with network and an existing Update.dat, the earlier update is
        /// resumed; with network and either a day since the last check or a failed attempt, a new
        /// check starts; otherwise, including when the network is down, listeners receive a None
        /// status.
        /// </summary>
        private void CheckForUpdates()
        {
            lock (_syncCheck)
            {
                //Check for network availability
                //While the netwok isn't available the application will not
                //perform any update step.
                var isNetworkAvailable = _network.IsAvailable;

                //Check if any upgrade is in download progress...
                if (isNetworkAvailable && File.Exists(ApplicationUpdateLocalFile))
                {
                    Log.WriteInfo(InstanceName, "Resuming last update...");
                    _updater.ForceCheckForUpdate(_lastUpdateAttemptFailed);
                    return;
                }

                //Try to check for new versions...
                if (isNetworkAvailable)
                {
                    // TotalDays is fractional: a check 20 hours ago gives about 0.83, which is
                    // below 1 and skips the check unless the last attempt failed.
                    if (DateTime.Now.Subtract(_updater.LastCheckDate).TotalDays >= 1 || _lastUpdateAttemptFailed)
                    {
                        Log.WriteInfo(InstanceName, "Checking for updates...");
                        _updater.ForceCheckForUpdate(_lastUpdateAttemptFailed);
                        return;
                    }
                }

                //Update the UI every time a check has completed and no update is required.
                SendMessageThroughIpcChannel(UpdatePhase.None, 0, string.Empty);
            }
        }

        /// <summary>
        /// Writes Update.dat before InstallNow, so a later pass that finds the file resumes instead
        /// of starting a fresh check; the success and up-to-date handlers remove it again.
        /// </summary>
        private void PreInstallUpdate()
        {
            lock (_syncInstall)
            {
                //Create a file that identifies an available upgrade before starting the installation process
                CreateUpgradeNotificationFile(_updater.Version, _updater.Changes);

                //Start installing the new version
                _updater.InstallNow();
            }
        }

        /// <summary>
        /// Polls every 500 ms while any local process is running, logging on each round; a shutdown
        /// signal abandons the install, and DoWork calls this again on a later pass if the step is
        /// still UpdateReadyToInstall.
        /// </summary>
        private void InstallUpdate()
        {
            lock (_syncInstall)
            {
                if (LocalServices.IsAnyProcessRunning())
                {
                    while (true)
                    {
                        //Give up when the service is shutting down
                        if (_updateWorkerShutdown.WaitOne(500)) return;

                        //Okay to do the upgrade once no local process is running...
                        if (!LocalServices.IsAnyProcessRunning()) break;

                        Log.WriteInfo(InstanceName, "Closing processes...");
                    }
                }

                //Start the installation in silent mode
                _updater.InstallNow();
            }
        }

        /// <summary>
        /// File.CreateText overwrites any existing Update.dat; the first line holds the version and
        /// the following lines the change text.
        /// </summary>
        private void CreateUpgradeNotificationFile(string version, string changes)
        {
            using (var writer = File.CreateText(ApplicationUpdateLocalFile))
            {
                writer.WriteLine(version);
                writer.WriteLine(changes);
            }
        }

        /// <summary>
        /// Makes up to three delete attempts with a one-second pause after each failure, about
        /// three seconds at worst; if all fail, the file stays and the next check resumes rather
        /// than starting fresh.
        /// </summary>
        private void ClearUpgradeNotificationFile()
        {
            if (!File.Exists(ApplicationUpdateLocalFile)) return;

            for (var retry = 0; retry < 3; retry++)
            {
                if (TryClearUpgradeNotificationFile()) break;

                Thread.Sleep(1000);
            }
        }

        private bool TryClearUpgradeNotificationFile()
        {
            try
            {
                File.Delete(ApplicationUpdateLocalFile);
                return true;
            }
            catch (Exception ex)
            {
                Log.WriteError(InstanceName, "Unable to remove update notification file", ex);
            }
            return false;
        }

        /// <summary>
        /// Overload for status messages that carry no error text.
        /// </summary>
        private void SendMessageThroughIpcChannel(UpdatePhase phase, int progress, string version)
        {
            SendMessageThroughIpcChannel(phase, progress, version, string.Empty);
        }

        /// <summary>
        /// Progress is clamped to 0-100 and padded to three digits, and the phase is written as its
        /// number: Download with progress 150 and version "2.1" gives "S=2;P=100;V=2.1;". Empty
        /// version or error parts are left out, and send failures are only logged as warnings, so
        /// updater events never fail because of the pipe.
        /// </summary>
        private void SendMessageThroughIpcChannel(UpdatePhase phase, int progress, string version, string errorMessage)
        {
            if (progress < 0)
            {
                progress = 0;
            }
            if (progress > 100)
            {
                progress = 100;
            }
            var message = string.Format("S={0};P={1};",
                Convert.ChangeType(phase, phase.GetTypeCode()),
                progress.ToString("D3"));
            if (!string.IsNullOrEmpty(version))
            {
                message += string.Format("V={0};", version);
            }
            if (!string.IsNullOrEmpty(errorMessage))
            {
                message += string.Format("EX={0};", errorMessage);
            }
            try
            {
                _ipc.SendMessage(_ipcMsgEncoder.GetBytes(message));
            }
            catch (Exception ex)
            {
                Log.WriteWarning(InstanceName, string.Format("Unable to broadcast IPC message: {0}", ex.Message));
            }
        }
        #endregion

        #region Component Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ServiceName = "CybeTro.Capture.Services.AutoUpdate";
        }
        #endregion

        #region Proxy Support

        /// <summary>
        /// Holds the proxy values read by ApplicationProxy; any member missing from the settings
        /// stays null.
        /// </summary>
        private class WebProxyInfo
        {
            public string Address { get; set; }

            public string Username { get; set; }

            public string UserPassword { get; set; }

            public string Domain { get; set; }
        }
        #endregion
    }
}
