/*
 * Lists the user's batches in the chosen stages and issues delivery protocols, with background
 * workers so the page stays responsive. Search combines the check boxes into a filter and passes
 * it, with the profile's queue, protocol, archive and error folders, to a worker that reports one
 * batch at a time. Issuing a protocol takes two workers in sequence: the first gets a protocol for
 * the selected class using the client address and the user's credentials, the second builds its
 * report, kept in LastReport and optionally saved as PDF. Every worker's status text goes to one
 * label with tags stripped.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using CybeTro.Capture.Core.Async;
using CybeTro.Capture.Core.Globalization;
using CybeTro.Capture.Core.Log;
using CybeTro.Capture.Core.Model;
using CybeTro.Capture.Data;
using CybeTro.Capture.Workers;

namespace CybeTro.Capture.Views.Report
{
    /// <summary>
    /// Relatório dos lotes do usuário pela etapa em que estão, e a emissão do protocolo de entrega
    /// (com o seu PDF) dos lotes de uma classe que tem protocolo.
    /// </summary>
    internal class ReportPageView : UserControl
    {
        private readonly string _userName;
        private readonly SecureString _password;
        /// <summary>
        /// Pending, protocol and failed start checked and archived does not, so a first search
        /// leaves archived batches out.
        /// </summary>
        private readonly CheckBox _pendingCheckBox = new CheckBox { Name = "pendingCheckBox", AutoSize = true, Checked = true };
        private readonly CheckBox _protocolingCheckBox = new CheckBox { Name = "protocolingCheckBox", AutoSize = true, Checked = true };
        private readonly CheckBox _archivedCheckBox = new CheckBox { Name = "archivedCheckBox", AutoSize = true };
        private readonly CheckBox _failedCheckBox = new CheckBox { Name = "failedCheckBox", AutoSize = true, Checked = true };
        private readonly Button _searchButton = new Button { Name = "searchButton", AutoSize = true };
        private readonly ListView _batchListView = new ListView { Name = "batchListView", Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
        /// <summary>
        /// Classes are shown by their Name property.
        /// </summary>
        private readonly ComboBox _classComboBox = new ComboBox { Name = "protocolClassComboBox", DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name", Width = 250 };
        private readonly Button _protocolButton = new Button { Name = "protocolButton", AutoSize = true };
        private readonly Label _statusLabel = new Label { Name = "reportStatusLabel", AutoSize = true, Anchor = AnchorStyles.Left };

        public ReportPageView(string userName, SecureString password)
        {
            _userName = userName;
            _password = password;

            _pendingCheckBox.Text = Strings.GetString("Pendentes");
            _protocolingCheckBox.Text = Strings.GetString("Protocolo");
            _archivedCheckBox.Text = Strings.GetString("Arquivados");
            _failedCheckBox.Text = Strings.GetString("Falhas");
            _searchButton.Text = Strings.GetString("Pesquisar");
            _protocolButton.Text = Strings.GetString("Emitir protocolo de entrega");
            foreach (string column in new[] { "Lote", "Classe", "Data de Captura", "Etapa", "Situação" })
                _batchListView.Columns.Add(Strings.GetString(column), 150);

            var filterPanel = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            filterPanel.Controls.AddRange(new Control[] { _pendingCheckBox, _protocolingCheckBox, _archivedCheckBox, _failedCheckBox, _searchButton });
            var protocolPanel = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
            protocolPanel.Controls.AddRange(new Control[] { new Label { Text = Strings.GetString("Classe:"), AutoSize = true, Anchor = AnchorStyles.Left }, _classComboBox, _protocolButton, _statusLabel });
            // The list is added before the two panels so that, in WinForms docking order, it fills
            // the space they leave.
            Controls.Add(_batchListView);
            Controls.Add(filterPanel);
            Controls.Add(protocolPanel);

            // Only classes with a delivery protocol are offered; with none, the protocol button
            // stays disabled.
            _classComboBox.Items.AddRange(UserProfiles.Instance.ActiveProfile.Definitions.Classes.Where(c => c.HasDeliveryProtocol).ToArray());
            if (_classComboBox.Items.Count > 0)
                _classComboBox.SelectedIndex = 0;
            _protocolButton.Enabled = _classComboBox.Items.Count > 0;

            _searchButton.Click += delegate { Search(); };
            _protocolButton.Click += delegate { IssueDeliveryProtocol(); };
        }

        /// <summary>
        /// Lista os lotes das etapas marcadas.
        /// </summary>
        internal void Search()
        {
            // Each checked box adds its flag: pending and failed alone give Pending | Failed, and
            // all unchecked gives None.
            var filter = (_pendingCheckBox.Checked ? ReportDataFilters.Pending : ReportDataFilters.None)
                | (_protocolingCheckBox.Checked ? ReportDataFilters.Protocoling : ReportDataFilters.None)
                | (_archivedCheckBox.Checked ? ReportDataFilters.Archived : ReportDataFilters.None)
                | (_failedCheckBox.Checked ? ReportDataFilters.Failed : ReportDataFilters.None);
            UserProfile profile = UserProfiles.Instance.ActiveProfile;
            // The list is cleared and the button disabled until the worker finishes, so two
            // searches never fill the list at once.
            _batchListView.Items.Clear();
            _searchButton.Enabled = false;
            var manager = new AsyncManager<ReportDataWorkerProgress, bool>("reportData",
                new ReportDataWorker(new ReportDataInputParams(filter, profile.ImageQueueFolder, profile.ImageProtocolFolder, profile.ImageArchiveFolder, profile.ImageErrorFolder)),
                Thread.CurrentThread.CurrentCulture, Thread.CurrentThread.CurrentUICulture);
            manager.WorkerProgress += (sender, e) =>
            {
                BatchPackage package = e.Progress.BatchPackage;
                // A report without a package is a status message, not a batch.
                if (package == null)
                {
                    _statusLabel.Text = e.Progress.Text;
                    return;
                }
                // Step and status names are translated through Strings, and the package stays on
                // the row in Tag.
                _batchListView.Items.Add(new ListViewItem(new[] { package.Batch.Key, package.Batch.Class.Name, package.Batch.Date.ToString("g"),
                    Strings.GetString(package.Step.ToString()), Strings.GetString(package.StatusCode.ToString()) }) { Tag = package });
            };
            manager.WorkerDone += (sender, e) =>
            {
                _searchButton.Enabled = true;
                // A successful search clears the status label.
                _statusLabel.Text = e.Exception != null ? e.Exception.Message : string.Empty;
            };
            manager.StartWorker(false);
        }

        /// <summary>
        /// Emite o protocolo de entrega dos lotes da classe que aguardam protocolo e grava o PDF onde
        /// o usuário escolher.
        /// </summary>
        internal void IssueDeliveryProtocol()
        {
            EOClass protocolClass = _classComboBox.SelectedItem as EOClass;
            // Nothing happens when no class is selected.
            if (protocolClass == null)
                return;
            // The button stays disabled until the first worker finishes; the report stage does not
            // touch it.
            _protocolButton.Enabled = false;
            UserProfile profile = UserProfiles.Instance.ActiveProfile;
            var input = new DeliveryProtocolInputParams(Settings.Instance.ClientAddress, _userName, _password, profile.ImageProtocolFolder, Settings.Instance.Station.Id, protocolClass.Code);
            var manager = new AsyncManager<string, DeliveryProtocolWorkerResult>("deliveryProtocol", new DeliveryProtocolWorker(input), Thread.CurrentThread.CurrentCulture, Thread.CurrentThread.CurrentUICulture);
            manager.WorkerProgress += (sender, e) => ShowStatus(e.Progress);
            manager.WorkerDone += (sender, e) =>
            {
                _protocolButton.Enabled = true;
                if (e.Exception != null)
                {
                    Log.WriteError(Instances.InstancesLoad.InstanceSelected.InstanceName, "Delivery protocol failed", e.Exception);
                    // The inner exception's message is preferred when there is one.
                    ShowStatus(e.Exception.InnerException != null ? e.Exception.InnerException.Message : e.Exception.Message);
                }
                else if (e.Result.ProtocolNumber == 0)
                {
                    // A protocol number of 0 means no batch was waiting, so no report is built.
                    ShowStatus(Strings.GetString("Nenhum lote aguardando protocolo de entrega."));
                }
                else
                {
                    // Only a real protocol goes on to the report stage.
                    PrintDeliveryProtocol(e.Result, protocolClass);
                }
            };
            manager.StartWorker(false);
        }

        private void PrintDeliveryProtocol(DeliveryProtocolWorkerResult protocol, EOClass protocolClass)
        {
            // Colunas configuradas para a classe; sem configuração, o número do lote e a data.
            EODeliveryProtocol layout = UserProfiles.Instance.ActiveProfile.Definitions.DeliveryProtocolClasses.FirstOrDefault(p => p.Code.Equals(protocolClass.Code, StringComparison.InvariantCultureIgnoreCase));
            // A layout with no items counts as none, so the default batch and date columns are
            // used.
            IList<EODeliveryProtocolItem> fields = layout != null && layout.Items.Count > 0
                ? (IList<EODeliveryProtocolItem>)layout.Items
                : new List<EODeliveryProtocolItem> { new EODeliveryProtocolItem("@BATCH", "@BATCH", 0), new EODeliveryProtocolItem("@DATE", "@DATE", 0) };
            var input = new DeliveryProtocolReportInputParams(protocol.ProtocolNumber, protocol.IssueDate, _userName, Settings.Instance.Station.LocationName, protocolClass.Name, protocol.Batches, fields, 10);
            var manager = new AsyncManager<string, DeliveryProtocolReportWorkerResult>("deliveryProtocolReport", new DeliveryProtocolReportWorker(input), Thread.CurrentThread.CurrentCulture, Thread.CurrentThread.CurrentUICulture);
            manager.WorkerProgress += (sender, e) => ShowStatus(e.Progress);
            manager.WorkerDone += (sender, e) =>
            {
                if (e.Exception != null)
                {
                    ShowStatus(e.Exception.Message);
                    return;
                }
                // LastReport is set before the save dialog, so it holds the report even if the
                // user cancels.
                LastReport = e.Result;
                ShowStatus(string.Format(Strings.GetString("Protocolo de Entrega: {0}"), protocol.ProtocolNumber));
                // The suggested file name is the protocol number, for example 1234.pdf.
                using (var dialog = new SaveFileDialog { Filter = "PDF (*.pdf)|*.pdf", FileName = string.Format("{0}.pdf", protocol.ProtocolNumber) })
                {
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                        SaveDocument(e.Result, dialog.FileName);
                }
            };
            manager.StartWorker(false);
        }

        /// <summary>
        /// Obtém o último protocolo de entrega emitido.
        /// </summary>
        internal DeliveryProtocolReportWorkerResult LastReport { get; private set; }

        internal static void SaveDocument(DeliveryProtocolReportWorkerResult report, string fileName)
        {
            // File.Create replaces an existing file, and the stream is closed once the document is
            // saved.
            using (FileStream stream = File.Create(fileName))
                report.Document.Save(stream);
        }

        private void ShowStatus(string text)
        {
            // Tags are removed from worker messages, so "<b>Lote</b> enviado" shows as "Lote
            // enviado", and null shows as empty.
            _statusLabel.Text = Regex.Replace(text ?? string.Empty, "<[^>]+>", string.Empty);
        }
    }
}
