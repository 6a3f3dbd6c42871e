// Stand-in for wyDay.Controls' AutomaticUpdaterBackend, the update engine that the update service (CybeTro.Capture.Services.AutoUpdate) drives.
// Only the members the service uses. It reads the version file named by -server="<url>" in wyUpdateCommandline
// over HTTP: first line the newest version, the lines after it the changes. A version newer than the program
// that hosts it (the assembly that calls Initialize) is an update. It raises the events in the order of the
// steps; it downloads, extracts and installs nothing, so an installation ends in UpdateFailed.
using System;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;

namespace wyDay.Controls
{
    public enum UpdateType
    {
        CheckAndDownload
    }

    public enum UpdateStepOn
    {
        Nothing,
        Checking,
        DownloadingUpdate,
        ExtractingUpdate,
        UpdateAvailable,
        UpdateDownloaded,
        UpdateReadyToInstall
    }

    public class BeforeArgs : EventArgs
    {
    }

    public class FailArgs : EventArgs
    {
        public string ErrorTitle { get; set; }
        public string ErrorMessage { get; set; }
    }

    public class SuccessArgs : EventArgs
    {
        public string Version { get; set; }
    }

    public delegate void BeforeHandler(object sender, BeforeArgs e);
    public delegate void FailHandler(object sender, FailArgs e);
    public delegate void SuccessHandler(object sender, SuccessArgs e);
    public delegate void UpdateProgressChanged(object sender, int progress);

    public class AutomaticUpdaterBackend
    {
        private string _server;
        private Version _installedVersion;

        public string GUID { get; set; }
        public UpdateType UpdateType { get; set; }
        public string ServiceName { get; set; }

        /// <summary>
        /// Arguments as -name="value" or -name:"value"; only -server is read.
        /// </summary>
        public string wyUpdateCommandline { get; set; }

        /// <summary>
        /// Always false: nothing is installed, so no start is ever the end of an installation.
        /// </summary>
        public bool ClosingForInstall { get; private set; }

        public UpdateStepOn UpdateStepOn { get; private set; }

        /// <summary>
        /// Version and changes of the update found by the last check.
        /// </summary>
        public string Version { get; private set; }
        public string Changes { get; private set; }

        public DateTime LastCheckDate { get; private set; }

        public event BeforeHandler BeforeChecking;
        public event BeforeHandler BeforeDownloading;
        public event BeforeHandler BeforeExtracting;
        public event BeforeHandler BeforeInstalling;
        public event FailHandler CheckingFailed;
        public event FailHandler DownloadingFailed;
        public event FailHandler ExtractingFailed;
        public event FailHandler UpdateFailed;
        public event UpdateProgressChanged ProgressChanged;
        public event SuccessHandler UpToDate;
        public event SuccessHandler UpdateSuccessful;
        public event EventHandler UpdateAvailable;
        public event EventHandler ReadyToBeInstalled;

        /// <summary>
        /// Reads the command line and starts afresh: nothing is kept from an earlier start.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Initialize()
        {
            _installedVersion = Assembly.GetCallingAssembly().GetName().Version;
            var arguments = Regex.Matches(wyUpdateCommandline ?? "", "-(\\w+)[=:]\"([^\"]*)\"").Cast<Match>();
            _server = arguments.Where(a => a.Groups[1].Value == "server").Select(a => a.Groups[2].Value).FirstOrDefault();
            UpdateStepOn = UpdateStepOn.Nothing;
            LastCheckDate = DateTime.MinValue;
            Version = null;
            Changes = null;
        }

        /// <summary>
        /// Nothing to resume: no step is kept between starts.
        /// </summary>
        public void AppLoaded()
        {
        }

        /// <summary>
        /// Checks the server and, with an update there, goes on to download it. Each check starts from the server,
        /// with or without recheck, as no half-done step is kept.
        /// </summary>
        public void ForceCheckForUpdate(bool recheck)
        {
            UpdateStepOn = UpdateStepOn.Checking;
            Raise(BeforeChecking);
            string[] lines;
            Version latest;
            try
            {
                using (var client = new WebClient())
                {
                    lines = client.DownloadString(_server).Replace("\r\n", "\n").Split('\n');
                }
                latest = new Version(lines[0].Trim());
            }
            catch (Exception ex)
            {
                UpdateStepOn = UpdateStepOn.Nothing;
                Fail(CheckingFailed, "Checking for updates failed", ex.Message);
                return;
            }
            LastCheckDate = DateTime.Now;
            Progress(100);
            if (latest <= _installedVersion)
            {
                UpdateStepOn = UpdateStepOn.Nothing;
                if (UpToDate != null) UpToDate(this, new SuccessArgs { Version = _installedVersion.ToString() });
                return;
            }

            Version = latest.ToString();
            Changes = string.Join(Environment.NewLine, lines.Skip(1)).Trim();
            UpdateStepOn = UpdateStepOn.UpdateAvailable;
            if (UpdateAvailable != null) UpdateAvailable(this, EventArgs.Empty);

            UpdateStepOn = UpdateStepOn.DownloadingUpdate;
            Raise(BeforeDownloading);
            Progress(100);
            UpdateStepOn = UpdateStepOn.UpdateDownloaded;
            if (ReadyToBeInstalled != null) ReadyToBeInstalled(this, EventArgs.Empty);
        }

        /// <summary>
        /// Extracts a downloaded update, or installs an extracted one. There is no installer here, so the
        /// installation fails and the updater goes back to Nothing.
        /// </summary>
        public void InstallNow()
        {
            if (UpdateStepOn == UpdateStepOn.UpdateDownloaded)
            {
                UpdateStepOn = UpdateStepOn.ExtractingUpdate;
                Raise(BeforeExtracting);
                Progress(100);
                UpdateStepOn = UpdateStepOn.UpdateReadyToInstall;
                if (ReadyToBeInstalled != null) ReadyToBeInstalled(this, EventArgs.Empty);
            }
            else if (UpdateStepOn == UpdateStepOn.UpdateReadyToInstall)
            {
                Raise(BeforeInstalling);
                UpdateStepOn = UpdateStepOn.Nothing;
                Fail(UpdateFailed, "Installation not available", "This updater installs nothing.");
            }
        }

        private void Raise(BeforeHandler handler)
        {
            if (handler != null) handler(this, new BeforeArgs());
        }

        private void Fail(FailHandler handler, string title, string message)
        {
            if (handler != null) handler(this, new FailArgs { ErrorTitle = title, ErrorMessage = message });
        }

        private void Progress(int progress)
        {
            if (ProgressChanged != null) ProgressChanged(this, progress);
        }
    }
}
