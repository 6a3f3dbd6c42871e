using System;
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
using CybeTro.Capture.Workers;

namespace CybeTro.Capture
{
    /// <summary>
    /// Janela principal: entrada do usuário no portal (endereço na primeira vez, usuário e senha),
    /// registro da estação, download das definições, e depois as páginas do programa.
    /// </summary>
    internal class MainForm : Form
    {
        private readonly ComboBox _addressComboBox = new ComboBox { Name = "addressComboBox", Dock = DockStyle.Fill, DisplayMember = "ClientAddress" };
        private readonly TextBox _userTextBox = new TextBox { Name = "userTextBox", Dock = DockStyle.Fill };
        private readonly TextBox _passwordTextBox = new TextBox { Name = "passwordTextBox", Dock = DockStyle.Fill, UseSystemPasswordChar = true };
        private readonly Button _loginButton = new Button { Name = "loginButton", AutoSize = true };
        private readonly Label _messageLabel = new Label { Name = "messageLabel", AutoSize = true, ForeColor = Color.Firebrick };
        private readonly TableLayoutPanel _loginPanel = new TableLayoutPanel { ColumnCount = 2, AutoSize = true, Anchor = AnchorStyles.None };
        private readonly Panel _contentPanel = new Panel { Dock = DockStyle.Fill };
        private readonly ToolStripStatusLabel _statusLabel = new ToolStripStatusLabel { Spring = true, TextAlign = ContentAlignment.MiddleLeft };
        private readonly ToolStripStatusLabel _userLabel = new ToolStripStatusLabel();

        private string _userName;
        private SecureString _password;
        private string _locationName;

        public MainForm()
        {
            Text = ApplicationInstance.Title;
            Size = new Size(1024, 720);
            StartPosition = FormStartPosition.CenterScreen;

            _loginButton.Text = Strings.GetString("Entrar");
            _loginButton.Click += delegate { Login(); };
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
            _loginPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 420));
            _contentPanel.Controls.Add(_loginPanel);
            _contentPanel.Resize += delegate { _loginPanel.Location = new Point(Math.Max(0, (_contentPanel.Width - _loginPanel.Width) / 2), Math.Max(0, (_contentPanel.Height - _loginPanel.Height) / 2)); };

            var statusStrip = new StatusStrip();
            statusStrip.Items.Add(_statusLabel);
            statusStrip.Items.Add(_userLabel);
            Controls.Add(_contentPanel);
            Controls.Add(statusStrip);

            // Portais já usados; o endereço de um novo portal é digitado.
            _addressComboBox.Items.AddRange(Instances.InstancesLoad.InstanceList.ToArray());
            if (Instances.InstancesLoad.InstanceSelected.InstanceName.Length > 0)
                _addressComboBox.SelectedItem = Instances.InstancesLoad.InstanceSelected;
            else
                _addressComboBox.Text = Settings.Instance.ClientAddress;
            _userTextBox.Text = UserProfiles.Instance.LastLoggedUser;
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
            _loginButton.Enabled = false;
            _messageLabel.Text = string.Empty;
            try
            {
                SelectPortal();
            }
            catch (Exception ex)
            {
                LoginFailed(ex);
                return;
            }

            _userName = _userTextBox.Text.Trim();
            _password = new SecureString();
            foreach (char c in _passwordTextBox.Text)
                _password.AppendChar(c);

            string url = Settings.Instance.ClientAddress;
            RunWorker<string, bool>("connectivity", new ConnectivityWorker(new WorkerInputParams(url)), connected =>
                RunWorker<string, UserAuthenticationWorkerResult>("authentication", new UserAuthenticationWorker(new WorkerSecureInputParams(url, _userName, _password)), authentication =>
                {
                    _locationName = authentication.LocationName;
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
            if (instance != null && address == instance.ClientAddress)
            {
                Instances.InstancesLoad.InstanceSelectByInstanceName(instance.InstanceName);
            }
            else if (address != Settings.Instance.ClientAddress)
            {
                string instanceName = new Uri(address).Segments[1].TrimEnd('/');
                if (!Instances.InstancesLoad.InstanceSelectByInstanceName(instanceName))
                {
                    Settings.Load(instanceName).Commands = Instances.InstancesLoad.Commands;
                }
                Settings.Instance.ClientAddress = address;
                Settings.Instance.ClientUploadAddress = new Uri(new Uri(address), "RMFileUploadWS.asmx").AbsoluteUri;
            }
        }

        private void DownloadDefinitions()
        {
            // Grava a instância (Instances.xml) e as suas configurações; os perfis ficam na pasta dela.
            Instances.InstancesLoad.Insert();
            UserProfiles.Reset();
            UserProfiles.Instance.LastLoggedUser = _userName;
            UserProfiles.Instance.Save();

            RunWorker<string, DefinitionDownloadWorkerResult>("definitions", new DefinitionDownloadWorker(new DefinitionDownloadWorkerInputParams(Settings.Instance.ClientAddress, _userName, _password, Settings.ApplicationPath)), download =>
            {
                UserProfile profile = UserProfiles.Instance.ActiveProfile;
                profile.LocationCode = Settings.Instance.Station.LocationCode;
                profile.Definitions = download.Definitions;
                profile.Save();
                LoggedIn();
            });
        }

        private void LoggedIn()
        {
            LoggedUser = _userName;
            _loginPanel.Visible = false;
            _statusLabel.Text = string.Empty;
            _userLabel.Text = string.Format("{0} - {1} ({2}: {3})", _userName, _locationName, Strings.GetString("Estação"), Settings.Instance.Station.Id);
            Log.WriteInfo(Instances.InstancesLoad.InstanceSelected.InstanceName, string.Format("User {0} logged in at {1}", _userName, _locationName));
        }

        private void LoginFailed(Exception ex)
        {
            Log.WriteError(Instances.InstancesLoad.InstanceSelected.InstanceName, "Login failed", ex);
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
            manager.WorkerProgress += (sender, e) => _statusLabel.Text = Regex.Replace(Convert.ToString(e.Progress), "<[^>]+>", string.Empty);
            manager.WorkerDone += (sender, e) =>
            {
                if (e.Exception != null)
                    LoginFailed(e.Exception);
                else
                    done(e.Result);
            };
            manager.StartWorker(false);
        }
    }
}
