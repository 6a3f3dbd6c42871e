/*
 * Runs the sign-in window and then hosts the program's pages. Login chains background workers
 * through RunWorker, starting each one from the previous one's completion callback: connectivity
 * check, authentication, station registration only when the stored station id is 0, saving the
 * instance and user profile, definition download, then device location and probing, and finally
 * LoggedIn. LoggedIn starts the background services and shows the pages. An exception in any
 * worker stops the chain at that step, and LoginFailed shows the message and re-enables the
 * button. The user name and password read at login are kept in fields and handed to every later
 * worker, page and background service. SelectPortal must run first, because every later step reads
 * Settings.Instance and the selected instance that it sets.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Security;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using CybeTro.Capture.Core.Async;
using CybeTro.Capture.Core.Async.Worker;
using CybeTro.Capture.Core.Globalization;
using CybeTro.Capture.Core.Log;
using CybeTro.Capture.Core.Model;
using CybeTro.Capture.Views.Capture;
using CybeTro.Capture.Views.Options;
using CybeTro.Capture.Views.Report;
using CybeTro.Capture.Workers;

namespace CybeTro.Capture
{
    /// <summary>
    /// Janela principal: entrada do usuário no portal (endereço na primeira vez, usuário e senha),
    /// registro da estação, download das definições, e depois as páginas do programa.
    /// </summary>
    internal class MainForm : Form
    {
        /// <summary>
        /// List items display their ClientAddress, so the box's Text can be compared directly with
        /// an instance's address in SelectPortal.
        /// </summary>
        private readonly ComboBox _addressComboBox = new ComboBox { Name = "addressComboBox", Dock = DockStyle.Fill, DisplayMember = "ClientAddress" };
        private readonly TextBox _userTextBox = new TextBox { Name = "userTextBox", Dock = DockStyle.Fill };
        private readonly TextBox _passwordTextBox = new TextBox { Name = "passwordTextBox", Dock = DockStyle.Fill, UseSystemPasswordChar = true };
        private readonly Button _loginButton = new Button { Name = "loginButton", AutoSize = true };
        private readonly Label _messageLabel = new Label { Name = "messageLabel", AutoSize = true, ForeColor = Color.Firebrick };
        private readonly TableLayoutPanel _loginPanel = new TableLayoutPanel { ColumnCount = 2, AutoSize = true, Anchor = AnchorStyles.None };
        private readonly Panel _contentPanel = new Panel { Dock = DockStyle.Fill };
        private readonly ToolStrip _pagesToolStrip = new ToolStrip { Name = "pagesToolStrip", Visible = false };
        private readonly ToolStripStatusLabel _statusLabel = new ToolStripStatusLabel { Spring = true, TextAlign = ContentAlignment.MiddleLeft };
        private readonly ToolStripStatusLabel _userLabel = new ToolStripStatusLabel();
        private readonly ToolStripStatusLabel _updateLabel = new ToolStripStatusLabel { Name = "updateLabel", Visible = false };
        private readonly ToolStripStatusLabel _statisticsLabel = new ToolStripStatusLabel { Name = "statisticsLabel" };
        /// <summary>
        /// Holds only the workers started by StartBackgroundService, so that OnFormClosed can stop
        /// them; the login-chain workers are never added.
        /// </summary>
        private readonly List<IWorker> _backgroundWorkers = new List<IWorker>();

        /// <summary>
        /// Created on the first MinimizeToSystray call and reused after that; disposed when the
        /// form closes.
        /// </summary>
        private NotifyIcon _notifyIcon;
        private string _userName;
        /// <summary>
        /// Rebuilt on each Login attempt from the password box. The same instance is then shared by
        /// every worker, the report page and the background services started afterwards.
        /// </summary>
        private SecureString _password;
        /// <summary>
        /// Set from the authentication result; used in the status bar text and in the login log
        /// entry.
        /// </summary>
        private string _locationName;

        public MainForm()
        {
            Text = ApplicationInstance.Title;
            Size = new Size(1024, 720);
            StartPosition = FormStartPosition.CenterScreen;

            _loginButton.Text = Strings.GetString("Entrar");
            _loginButton.Click += delegate { Login(); };
            // Enter clicks the login button until ShowPages clears this.
            AcceptButton = _loginButton;

            _loginPanel.Controls.Add(new Label { Text = Strings.GetString("Endereço do portal"), AutoSize = true, Anchor = AnchorStyles.Left }, 0, 0);
            _loginPanel.Controls.Add(_addressComboBox, 1, 0);
            _loginPanel.Controls.Add(new Label { Text = Strings.GetString("Usuário"), AutoSize = true, Anchor = AnchorStyles.Left }, 0, 1);
            _loginPanel.Controls.Add(_userTextBox, 1, 1);
            _loginPanel.Controls.Add(new Label { Text = Strings.GetString("Senha"), AutoSize = true, Anchor = AnchorStyles.Left }, 0, 2);
            _loginPanel.Controls.Add(_passwordTextBox, 1, 2);
            _loginPanel.Controls.Add(_loginButton, 1, 3);
            _loginPanel.Controls.Add(_messageLabel, 1, 4);
            _loginPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            // The field column is fixed at 420 pixels, and the label column sizes to its text.
            _loginPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 420));
            _contentPanel.Controls.Add(_loginPanel);
            // Keeps the login panel centred in the content panel. Math.Max pins it to 0 when the
            // content is smaller: for example, a content width of 300 with a panel width of 500
            // gives -100, which becomes 0, so the top-left stays visible.
            _contentPanel.Resize += delegate { _loginPanel.Location = new Point(Math.Max(0, (_contentPanel.Width - _loginPanel.Width) / 2), Math.Max(0, (_contentPanel.Height - _loginPanel.Height) / 2)); };

            var statusStrip = new StatusStrip();
            statusStrip.Items.Add(_statusLabel);
            statusStrip.Items.Add(_updateLabel);
            statusStrip.Items.Add(_statisticsLabel);
            statusStrip.Items.Add(_userLabel);
            // The Fill panel is added before the two strips. Docking processes the later-added
            // strips first, so they take the top and bottom edges and the panel fills what
            // remains.
            Controls.Add(_contentPanel);
            Controls.Add(_pagesToolStrip);
            Controls.Add(statusStrip);

            // Portais já usados; o endereço de um novo portal é digitado.
            _addressComboBox.Items.AddRange(Instances.InstancesLoad.InstanceList.ToArray());
            // A saved selection with a non-empty name is preselected in the list; otherwise the
            // box only shows the address from the current settings as text.
            if (Instances.InstancesLoad.InstanceSelected.InstanceName.Length > 0)
                _addressComboBox.SelectedItem = Instances.InstancesLoad.InstanceSelected;
            else
                _addressComboBox.Text = Settings.Instance.ClientAddress;
            // Prefills the last user who logged in, taken from the user profiles.
            _userTextBox.Text = UserProfiles.Instance.LastLoggedUser;

            // Aviso de nova versão baixada pelo serviço de atualização.
            var update = Instances.InstancesLoad.Commands.AutoUpdate;
            // The label and its tooltip of changes appear only when the update service reports a
            // new version.
            if (update.IsNewVersionAvailable)
            {
                _updateLabel.Text = string.Format(Strings.GetString("Nova versão {0} disponível"), update.Version);
                _updateLabel.ToolTipText = update.Changes;
                _updateLabel.Visible = true;
            }
            // Outro portal só é acrescentado quando as regras do portal em uso permitem vários locais.
            if (Instances.InstancesLoad.InstanceList.Count > 0 && !Settings.Instance.Rules.AllowMultipleLocations)
                _addressComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        }

        /// <summary>
        /// Obtém o usuário que entrou, ou null antes da entrada.
        /// </summary>
        internal string LoggedUser { get; private set; }

        /// <summary>
        /// Entra no portal: testa a conexão, autentica o usuário, registra a estação quando ela não
        /// tem registro nesta instância e baixa as definições do usuário.
        /// </summary>
        internal void Login()
        {
            // Stays disabled for the whole chain. Only LoginFailed turns it back on; a successful
            // login hides the panel instead.
            _loginButton.Enabled = false;
            _messageLabel.Text = string.Empty;
            try
            {
                // Errors from SelectPortal, such as an address that does not parse as an absolute
                // URI, are caught here. Worker errors arrive later through RunWorker.
                SelectPortal();
            }
            catch (Exception ex)
            {
                LoginFailed(ex);
                return;
            }

            // The user name is trimmed, but the password is copied character by character exactly
            // as typed.
            _userName = _userTextBox.Text.Trim();
            _password = new SecureString();
            foreach (char c in _passwordTextBox.Text)
                _password.AppendChar(c);

            // Read only after SelectPortal, which may have switched the settings or changed this
            // address.
            string url = Settings.Instance.ClientAddress;
            // Each nested callback runs only when the worker before it finishes without an
            // exception, so the steps always run in this order.
            RunWorker<string, bool>("connectivity", new ConnectivityWorker(new WorkerInputParams(url)), connected =>
                RunWorker<string, UserAuthenticationWorkerResult>("authentication", new UserAuthenticationWorker(new WorkerSecureInputParams(url, _userName, _password)), authentication =>
                {
                    _locationName = authentication.LocationName;
                    // An id of 0 means this instance has no station registration. The registration
                    // result is stored before DownloadDefinitions, which copies the location code
                    // into the profile.
                    if (Settings.Instance.Station.Id == 0)
                    {
                        RunWorker<string, StationRegistrationWorkerResult>("registration", new StationRegistrationWorker(new WorkerSecureInputParams(url, _userName, _password)), registration =>
                        {
                            Settings.Instance.Station.Id = registration.Id;
                            Settings.Instance.Station.LocationCode = registration.LocationCode;
                            Settings.Instance.Station.LocationName = registration.LocationName;
                            Settings.Instance.Station.ScannerIP = registration.ScannerIp;
                            DownloadDefinitions();
                        });
                    }
                    else
                    {
                        DownloadDefinitions();
                    }
                }));
        }

        /// <summary>
        /// Usa o portal escolhido na lista, ou o endereço digitado (o do serviço de captura), que
        /// passa a ter as suas próprias configurações quando é de outra instância.
        /// </summary>
        private void SelectPortal()
        {
            var instance = _addressComboBox.SelectedItem as Instance;
            string address = _addressComboBox.Text.Trim();
            // Case one: a listed portal is chosen and its text is unchanged, so that instance is
            // selected by name.
            if (instance != null && address == instance.ClientAddress)
            {
                Instances.InstancesLoad.InstanceSelectByInstanceName(instance.InstanceName);
            }
            else if (address != Settings.Instance.ClientAddress)
            {
                string instanceName = new Uri(address).Segments[1].TrimEnd('/');
                if (!Instances.InstancesLoad.InstanceSelectByInstanceName(instanceName))
                {
                    // When no known instance has that name, its settings are loaded and given the
                    // current command-line Commands object.
                    Settings.Load(instanceName).Commands = Instances.InstancesLoad.Commands;
                }
                // The address is set even when an existing instance was found by name.
                Settings.Instance.ClientAddress = address;
                Settings.Instance.ClientUploadAddress = new Uri(new Uri(address), "RMFileUploadWS.asmx").AbsoluteUri;
            }
        }

        private void DownloadDefinitions()
        {
            // Grava a instância (Instances.xml) e as suas configurações; os perfis ficam na pasta dela.
            Instances.InstancesLoad.Insert();
            // These steps run on the spot, before the download worker starts, so the instance and
            // the last user are saved even if the download fails.
            UserProfiles.Reset();
            UserProfiles.Instance.LastLoggedUser = _userName;
            UserProfiles.Instance.Save();

            RunWorker<string, DefinitionDownloadWorkerResult>("definitions", new DefinitionDownloadWorker(new DefinitionDownloadWorkerInputParams(Settings.Instance.ClientAddress, _userName, _password, Settings.ApplicationPath)), download =>
            {
                // The profile is saved with the station's location code and the downloaded
                // definitions before devices are located.
                UserProfile profile = UserProfiles.Instance.ActiveProfile;
                profile.LocationCode = Settings.Instance.Station.LocationCode;
                profile.Definitions = download.Definitions;
                profile.Save();
                LocateDevices();
            });
        }

        /// <summary>
        /// Procura os dispositivos de captura da estação e lê as capacidades dos escolhidos no perfil
        /// (ou dos primeiros encontrados).
        /// </summary>
        private void LocateDevices()
        {
            RunWorker<string, DeviceLocatorWorkerResult>("deviceLocator", new DeviceLocatorWorker(), located =>
            {
                // The located devices replace the stored list before the profile's chosen devices
                // are looked up in it.
                Settings.Instance.Devices = located.Devices;
                UserProfile profile = UserProfiles.Instance.ActiveProfile;
                EODeviceScanner scanner = profile.GetScannerDevice();
                EODeviceWebcam webcam = profile.GetWebcamDevice();
                EODeviceFingerprint reader = profile.GetFingerprintDevice();
                // Each device the profile has not chosen is passed as an empty name.
                RunWorker<string, bool>("deviceManager", new DeviceManagerWorker(new DeviceManagerWorkerInputParams(Settings.Instance.Devices,
                    scanner != null ? scanner.Name : string.Empty, webcam != null ? webcam.Name : string.Empty, reader != null ? reader.Name : string.Empty)), probed =>
                {
                    // Settings are saved under the selected instance name only after probing
                    // succeeds, just before LoggedIn.
                    Settings.Instance.Save(Instances.InstancesLoad.InstanceSelected.InstanceName);
                    LoggedIn();
                });
            });
        }

        private void LoggedIn()
        {
            // LoggedUser stays null until the whole chain has succeeded.
            LoggedUser = _userName;
            _loginPanel.Visible = false;
            _statusLabel.Text = string.Empty;
            // Shows the user, the location from authentication and the station id, for example
            // "user1 - Centro (Estação: 12)".
            _userLabel.Text = string.Format("{0} - {1} ({2}: {3})", _userName, _locationName, Strings.GetString("Estação"), Settings.Instance.Station.Id);
            Log.WriteInfo(Instances.InstancesLoad.InstanceSelected.InstanceName, string.Format("User {0} logged in at {1}", _userName, _locationName));
            StartBackgroundServices();
            ShowPages();
        }

        /// <summary>
        /// Mostra a página de captura, e dá acesso ao relatório e às opções quando as regras do
        /// portal permitem.
        /// </summary>
        private void ShowPages()
        {
            // Cleared so that Enter inside a page no longer clicks the hidden login button.
            AcceptButton = null;
            // A single capture page is captured by the button's delegate and reused each time,
            // while report and options pages are created anew on every click.
            var capturePage = new CapturePageView();
            _pagesToolStrip.Items.Clear();
            _pagesToolStrip.Items.Add(new ToolStripButton(Strings.GetString("Captura"), null, delegate { ShowPage(capturePage); }) { Name = "captureButton" });
            if (Settings.Instance.Rules.AllowReportButton)
                _pagesToolStrip.Items.Add(new ToolStripButton(Strings.GetString("Relatório"), null, delegate { ShowPage(new ReportPageView(_userName, _password)); }) { Name = "reportButton" });
            if (Settings.Instance.Rules.AllowOptionButton)
                _pagesToolStrip.Items.Add(new ToolStripButton(Strings.GetString("Opções"), null, delegate { ShowPage(new OptionsPageView()); }) { Name = "optionsButton" });
            _pagesToolStrip.Visible = true;
            ShowPage(capturePage);
        }

        /// <summary>
        /// Obtém a página mostrada.
        /// </summary>
        internal Control Page { get; private set; }

        /// <summary>
        /// Mostra a página; a de captura fica guardada com a captura em andamento, as outras são
        /// descartadas.
        /// </summary>
        private void ShowPage(Control page)
        {
            // Showing the page already shown skips the removal. When switching, the old page is
            // removed, and it is disposed unless it is the capture page, which keeps its state for
            // later.
            if (Page != null && Page != page)
            {
                _contentPanel.Controls.Remove(Page);
                if (!(Page is CapturePageView))
                    Page.Dispose();
            }
            Page = page;
            page.Dock = DockStyle.Fill;
            _contentPanel.Controls.Add(page);
        }

        /// <summary>
        /// Inicia os serviços de segundo plano que o parâmetro <c>-bs</c> permite (todos, por padrão):
        /// envio dos lotes, limpeza do arquivo, informações do scanner da estação, estatísticas da fila.
        /// </summary>
        private void StartBackgroundServices()
        {
            // A bit set of services; each service below starts only if its bit is set.
            var services = Settings.Instance.Commands.Options.ActiveBackgroundServices;
            UserProfile profile = UserProfiles.Instance.ActiveProfile;

            if ((services & CommandLineHandler.HandlerOptions.BackgroundServices.Upload) != 0)
            {
                var upload = new BatchUploadManagerInputParams(Settings.Instance.ClientAddress, Settings.Instance.ClientUploadAddress, _userName, _password)
                {
                    StationId = Settings.Instance.Station.Id,
                    UploadPendingBatchesForcefully = Settings.Instance.Commands.Options.UploadPendingBatchesForcefully
                };
                // Upload reports no progress, so nothing is shown for it; failures are only
                // logged.
                StartBackgroundService<string, bool>("upload", new BatchUploadManagerWorker(upload), null);
            }
            if ((services & CommandLineHandler.HandlerOptions.BackgroundServices.Cleanup) != 0)
            {
                // Cleanup works on the profile's image archive folder, limited by the
                // MaxLocalCount upload setting.
                StartBackgroundService<string, bool>("cleanup", new CleanUpWorker(new CleanUpWorkerInputParams(profile.ImageArchiveFolder, Settings.Instance.Upload.MaxLocalCount)), null);
            }
            EODeviceScanner scanner = profile.GetScannerDevice();
            // Also needs a scanner chosen in the profile, because its serial number and name are
            // sent.
            if ((services & CommandLineHandler.HandlerOptions.BackgroundServices.Information) != 0 && scanner != null)
            {
                var information = new StationInformationWorkerInputParams(Settings.Instance.ClientAddress, _userName, _password, Settings.Instance.Station.Id, ApplicationInstance.Version)
                {
                    SerialNumber = scanner.SerialNumber,
                    DeviceName = scanner.Name
                };
                StartBackgroundService<string, StationInformationWorkerResult>("information", new StationInformationWorker(information), null);
            }
            if ((services & CommandLineHandler.HandlerOptions.BackgroundServices.Statistics) != 0)
            {
                // Each progress report rewrites the statistics label with the pending, protocol
                // and failed counts.
                StartBackgroundService<StatisticsWorkerProgress, bool>("statistics", new StatisticsWorker(new StatisticsInputParams(profile.ImageQueueFolder, profile.ImageProtocolFolder, profile.ImageErrorFolder)),
                    p => _statisticsLabel.Text = string.Format("{0}: {1}  {2}: {3}  {4}: {5}", Strings.GetString("Pendentes"), p.Pending, Strings.GetString("Protocolo"), p.Protocoling, Strings.GetString("Falhas"), p.Failed));
            }
        }

        private void StartBackgroundService<TProgress, TResult>(string name, IWorker worker, Action<TProgress> progress)
        {
            // Passes the current thread's cultures to the manager, so the worker gets the same
            // language settings as the window.
            var manager = new AsyncManager<TProgress, TResult>(name, worker, Thread.CurrentThread.CurrentCulture, Thread.CurrentThread.CurrentUICulture);
            if (progress != null)
                manager.WorkerProgress += (sender, e) => progress(e.Progress);
            // Unlike RunWorker, a failure here is only logged; the user session and the window
            // stay as they are.
            manager.WorkerDone += (sender, e) =>
            {
                if (e.Exception != null)
                    Log.WriteError(Instances.InstancesLoad.InstanceSelected.InstanceName, string.Format("Background service {0} failed", name), e.Exception);
            };
            // Recorded before it starts, so a close that happens right away still stops it.
            _backgroundWorkers.Add(worker);
            manager.StartWorker(false);
        }

        /// <summary>
        /// Esconde a janela, deixando um ícone na área de notificação que a restaura.
        /// </summary>
        internal void MinimizeToSystray()
        {
            if (_notifyIcon == null)
            {
                // Takes the form's icon and title as they are when the tray icon is first created.
                _notifyIcon = new NotifyIcon { Icon = Icon, Text = Text };
                _notifyIcon.DoubleClick += delegate
                {
                    // Double-clicking hides the tray icon and restores, un-minimizes and activates
                    // the window.
                    _notifyIcon.Visible = false;
                    Show();
                    WindowState = FormWindowState.Normal;
                    Activate();
                };
            }
            _notifyIcon.Visible = true;
            Hide();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Disposing the icon removes it from the tray; then every tracked background worker is
            // asked to stop before the base handler runs.
            if (_notifyIcon != null)
                _notifyIcon.Dispose();
            _backgroundWorkers.ForEach(w => w.StopWorker());
            base.OnFormClosed(e);
        }

        private void LoginFailed(Exception ex)
        {
            Log.WriteError(Instances.InstancesLoad.InstanceSelected.InstanceName, "Login failed", ex);
            // The exception message is shown under the form, and the status text from the worker
            // is cleared.
            _messageLabel.Text = ex.Message;
            _statusLabel.Text = string.Empty;
            _loginButton.Enabled = true;
        }

        /// <summary>
        /// Executa um worker em segundo plano, mostrando o progresso na barra de status; um erro
        /// encerra a entrada.
        /// </summary>
        private void RunWorker<TProgress, TResult>(string name, IWorker worker, Action<TResult> done)
        {
            var manager = new AsyncManager<TProgress, TResult>(name, worker, Thread.CurrentThread.CurrentCulture, Thread.CurrentThread.CurrentUICulture);
            // Tags are stripped from progress text, so "<b>Connecting</b> 50%" shows as
            // "Connecting 50%". Convert.ToString turns a null progress into an empty string.
            manager.WorkerProgress += (sender, e) => _statusLabel.Text = Regex.Replace(Convert.ToString(e.Progress), "<[^>]+>", string.Empty);
            manager.WorkerDone += (sender, e) =>
            {
                // On error, done is not called, so the rest of the chain never starts.
                if (e.Exception != null)
                    LoginFailed(e.Exception);
                else
                    done(e.Result);
            };
            manager.StartWorker(false);
        }
    }
}
