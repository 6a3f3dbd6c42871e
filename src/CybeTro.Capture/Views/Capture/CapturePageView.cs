/*
 * Hosts the capture page, where documents are classified, indexed, captured from files or devices,
 * and sent as one batch or several. Construction builds the controls, localizes their text and
 * wires a chain of binding sources over a CapturePageData: sources, classes, types and the
 * selected class's indexes. Binding stays suspended until Load runs Setup, which also takes
 * devices from the active user profile and loads any post definition and printer files. Sending
 * validates the inputs and hands _data to a background batch manager worker. A batch scan resets
 * the data and re-inserts the captured pages one by one, sending each time the configured page
 * count is reached.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Web.Services;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Manina.Windows.Forms;
using O2S.Components.PDFRender4NET;
using CybeTro.Capture.Core;
using CybeTro.Capture.Core.Async;
using CybeTro.Capture.Core.Async.Events;
using CybeTro.Capture.Core.Async.Worker;
using CybeTro.Capture.Core.Globalization;
using CybeTro.Capture.Core.Log;
using CybeTro.Capture.Core.Model;
using CybeTro.Capture.Data;
using CybeTro.Capture.UI;
using CybeTro.Capture.Views.Capture.Actions;
using CybeTro.Capture.Views.Capture.Controls;
using CybeTro.Capture.Workers;

namespace CybeTro.Capture.Views.Capture
{
    public partial class CapturePageView : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Worker that sends the current batch; Send replaces it on every call, after detaching
        /// this view's handlers from the previous one.
        /// </summary>
        private AsyncManager<BatchManagerWorkerProgress, bool> _batchManagerWorker;
        /// <summary>
        /// File system adaptor for the image list views, created in Setup outside design mode.
        /// </summary>
        private ImageListView.ImageListViewItemAdaptor _imageListViewItemDefaultAdapter;

        /// <summary>
        /// Page state shared by every binding source, the barcode reader wrapper and the batch
        /// worker; InitializeDataBindings replaces it together with all of them.
        /// </summary>
        private CapturePageData _data;
        /// <summary>
        /// Root binding source over _data; the other sources use it or each other as their data
        /// source, so suspending it holds back the whole chain.
        /// </summary>
        private BindingSource _dataBindingSource;
        private BindingSource _sourcesBindingSource;
        private BindingSource _classesBindingSource;
        private BindingSource _indexesBindingSource;
        private BindingSource _typesBindingSource;

        /// <summary>
        /// Devices taken from the active user profile in Setup; they stay null in design mode.
        /// </summary>
        private EODeviceScanner _scanner;
        private EODeviceWebcam _webcam;
        private EODeviceFingerprint _fingerprint;

        /// <summary>
        /// Built over the current _data, so it is built again whenever _data is replaced and after
        /// each page a batch scan inserts.
        /// </summary>
        private BarcodeReaderWrapper _barcodeReaderWrapper;

        /// <summary>
        /// Shared between Send, SendBatchScan and sendButton_Click: true after a validation failure
        /// or a batch exception, and reset to false at the start of every Send.
        /// </summary>
        private bool _sendingError;

        private SplitContainerControl contentSplitContainer;
        private TableLayoutPanelEx indexTableLayoutPanel;
        private LabelControl docTreeTitleLabel;
        private LabelControl docTreeSourceTitleLabel;
        private LookUpEditEx docTreeSourceLookUpEdit;
        private LabelControl docTreeClassTitleLabel;
        private LookUpEditEx docTreeClassLookUpEdit;
        private LabelControl indexTitleLabel;
        private DynamicInput indexDynamicInput;
        private TableLayoutPanelEx captureTableLayoutPanel;
        private LabelControl fileTitleLabel;
        private LabelControl captureTitleLabel;
        private TableLayoutPanelEx viewActionsTableLayoutPanel;
        private LabelControl separatorLabelControl;
        private SimpleButton clearButton;
        private PanelControl fileContentPanel;
        private TableLayoutPanelEx captureInputTableLayoutPanel;
        private SimpleButton captureInputFingerprintButton;
        private SimpleButton captureInputBiometricPhotoButton;
        private SimpleButton captureInputWebcamButton;
        private LabelControl optionsTitleLabel;
        private TableLayoutPanelEx optionsTableLayoutPanel;
        private SimpleButton optionsZoomButton;
        private SimpleButton optionsRotateLeftButton;
        private SimpleButton optionsRotateRightButton;
        private SimpleButton optionsDeleteButton;
        private DropDownButton captureInputScannerButton;
        private ContextMenuStrip captureInputScannerContextMenu;
        private ToolStripMenuItem captureInputScannerColorContextMenu;
        private ToolStripMenuItem captureInputScannerBWContextMenu;
        private ToolStripMenuItem captureInputScannerGrayContextMenu;
        private DevExpress.Utils.ToolTipController defaultToolTipController;
        private SplitContainerControl fileContentBackgroundSplitContainer;
        private TableLayoutPanelEx fileContentTableLayoutPanel;
        private SplitContainerControl fileContentSplitContainer;
        private ListBoxControl typeSelectorListBox;
        private ImageListView fileContentClassifiedFileListView;
        private TableLayoutPanelEx fileContentUnclassifiedTableLayoutPanel;
        private ImageListView fileContentUnclassifiedFileListView;
        private LabelControl fileContentUnclassifiedLabel;
        private ToolStripSeparator captureInputScannerSeparatorContextMenu;
        private ToolStripMenuItem captureInputScannerSourceContextMenu;
        private ToolStripMenuItem captureInputScannerSourceAutoContextMenu;
        private ToolStripSeparator captureInputScannerSourceSeparatorContextMenu;
        private ToolStripMenuItem captureInputScannerSourceFlatbedContextMenu;
        private ToolStripMenuItem captureInputScannerSourceFeederSimplexContextMenu;
        private ToolStripMenuItem captureInputScannerSourceFeederDuplexContextMenu;
        private CybeTro.Capture.UI.AcceptButton sendButton;
        private CheckEdit batchScanCheckBox;
        private SpinEdit batchScanPageEdit;
        private LabelControl batchScanPageLabel;
        private TableLayoutPanelEx batchScanPageTableLayoutPanel;
        private SimpleButton captureInputFileButton;
        private LabelControl captureMsgLabel;

        /// <summary>
        /// Order matters here: the resource and binding setup both reach controls that
        /// InitializeComponent creates.
        /// </summary>
        public CapturePageView()
        {
            // Initializes the components.
            InitializeComponent();

            // Initializes the component resources.
            InitializeComponentResources();

            // Initializes the data binding of controls.
            InitializeDataBindings();

            // Lets pending window messages run before the constructor returns.
            Application.DoEvents();
        }

        /// <summary>
        /// Sets every caption, tooltip and image through Strings.GetString and ImageHelper, so
        /// displayed text follows the active translation rather than the designer values.
        /// </summary>
        private void InitializeComponentResources()
        {
            // Options
            optionsTitleLabel.Text = Strings.GetString("Opções");

            // Images
            optionsZoomButton.Image = ImageHelper.GetImageFromResource("Images.ZoomSmall.png");
            optionsRotateLeftButton.Image = ImageHelper.GetImageFromResource("Images.RotateAnticlockwiseSmall.png");
            optionsRotateRightButton.Image = ImageHelper.GetImageFromResource("Images.RotateClockwiseSmall.png");
            optionsDeleteButton.Image = ImageHelper.GetImageFromResource("Images.DeletedSmall.png");

            // ToolTips
            optionsZoomButton.ToolTip = Strings.GetString("Visualizar arquivo");
            optionsRotateLeftButton.ToolTip = Strings.GetString("Girar para a esquerda");
            optionsRotateRightButton.ToolTip = Strings.GetString("Girar para a direita");
            optionsDeleteButton.ToolTip = Strings.GetString("Excluir arquivo(s) selecionado(s)");

            // Index
            docTreeTitleLabel.Text = Strings.GetString("Classificação");
            docTreeSourceTitleLabel.Text = Strings.GetString("Origem:");
            // The bracketed NullText is what the look-up shows while EditValue is null, which the
            // CurrentChanged handlers set when nothing is selected.
            docTreeSourceLookUpEdit.Properties.NullText = string.Format("[{0}]", Strings.GetString("Selecione uma origem"));
            docTreeClassTitleLabel.Text = Strings.GetString("Classe:");
            docTreeClassLookUpEdit.Properties.NullText = string.Format("[{0}]", Strings.GetString("Selecione uma classe"));
            indexTitleLabel.Text = Strings.GetString("Indexação");

            // Files
            fileTitleLabel.Text = Strings.GetString("Imagens e Arquivos");
            fileContentUnclassifiedLabel.Text = Strings.GetString("Imagens e arquivos sem tipificação.");

            // Input
            captureTitleLabel.Text = Strings.GetString("Captura");
            // The ampersand makes the next letter the Alt access key, matching the shortcuts named
            // in the tooltip titles below.
            captureInputFileButton.Text = Strings.GetString("&Arquivo");
            captureInputScannerButton.Text = Strings.GetString("&Digitalizar");
            captureInputScannerBWContextMenu.Text = Strings.GetString("Preto e Branco");
            captureInputScannerColorContextMenu.Text = Strings.GetString("Colorido");
            captureInputScannerGrayContextMenu.Text = Strings.GetString("Tons de Cinza");
            captureInputScannerSourceContextMenu.Text = Strings.GetString("Origem");
            captureInputScannerSourceAutoContextMenu.Text = Strings.GetString("Automático");
            captureInputScannerSourceFlatbedContextMenu.Text = Strings.GetString("Mesa");
            captureInputScannerSourceFeederSimplexContextMenu.Text = Strings.GetString("Alimentador (Digitalizar um lado)");
            captureInputScannerSourceFeederDuplexContextMenu.Text = Strings.GetString("Alimentador (Digitalizar ambos os lados)");
            captureInputWebcamButton.Text = Strings.GetString("&Webcam");
            captureInputFingerprintButton.Text = Strings.GetString("&Biometria Digital (Dedo)");
            captureInputBiometricPhotoButton.Text = Strings.GetString("Biometria Facial (&Foto)");

            // Input ToolTips
            captureInputFileButton.ToolTipTitle = Strings.GetString("Arquivo Local (Alt+A)");
            captureInputFileButton.ToolTip = Strings.GetString("Insere um arquivo ou documento existente no computador ou na área de trabalho.");
            captureInputScannerButton.ToolTipTitle = Strings.GetString("Digitalização (Alt+D)");
            captureInputScannerButton.ToolTip = Strings.GetString("Adquire imagens digitalizadas a partir de um scanner ou dispositivo compatível.");
            captureInputWebcamButton.ToolTipTitle = Strings.GetString("Captura (Alt+W)");
            captureInputWebcamButton.ToolTip = Strings.GetString("Adquire imagens capturadas de um dispositivo de vídeo.");
            captureInputFingerprintButton.ToolTipTitle = Strings.GetString("Biometria Digital (Alt+B)");
            captureInputFingerprintButton.ToolTip = Strings.GetString("Adquire imagem contendo uma impressão digital.");
            captureInputBiometricPhotoButton.ToolTip = Strings.GetString("Biometria Facial (Alt+F)");

            // Batch Scan
            batchScanCheckBox.Text = Strings.GetString("Digitalizar em lote");
            batchScanCheckBox.ToolTipTitle = Strings.GetString("Digitalizar em lote");
            batchScanCheckBox.ToolTip = Strings.GetString("Será gerado um documento por lote no CYBETRO contendo a quantidade de páginas informada. Útil para documentos que requerem a mesma indexação.");
            batchScanPageEdit.ToolTipTitle = Strings.GetString("Quantidade de páginas por lote");
            batchScanPageEdit.ToolTip = Strings.GetString("Valor de 1 até 50");
            batchScanPageLabel.Text = Strings.GetString("Páginas por lote");

            // Send / Clear
            captureMsgLabel.Text = Strings.GetString("Scanner não conectado");
            sendButton.Text = Strings.GetString("&Enviar");
            clearButton.Text = Strings.GetString("&Limpar");
            sendButton.ToolTip = Strings.GetString("Envia ao portal os dados da indexação e os arquivos associados (Alt+E).");
            clearButton.ToolTip = Strings.GetString("Inicia um novo processo de indexação descartando o atual (Alt+L).");
        }

        /// <summary>
        /// Builds the bindings with no post definition.
        /// </summary>
        private void InitializeDataBindings()
        {
            InitializeDataBindings(null);
        }

        /// <summary>
        /// Creates a fresh CapturePageData for the given post, which may be null, and rebinds every
        /// list control to it, dropping the previous data and its sources.
        /// </summary>
        private void InitializeDataBindings(PostDefinition post)
        {
            // Data
            _data = new CapturePageData(post);
            // An empty data member binds the source to the CapturePageData object itself, so the
            // child sources can name its properties.
            _dataBindingSource = new BindingSource(_data, string.Empty);

            // Binding stays suspended until Setup resumes it on Load, so no CurrentChanged handler
            // runs while the page is still being built.
            _dataBindingSource.SuspendBinding();

            // Sources
            _sourcesBindingSource = new BindingSource(_dataBindingSource, "Sources");
            // The anonymous delegate passes the binding source as sender to the named handler,
            // which reads Current from the field anyway.
            _sourcesBindingSource.CurrentChanged += delegate { _sourcesBindingSource_CurrentChanged(_sourcesBindingSource, EventArgs.Empty); };
            docTreeSourceLookUpEdit.Properties.DataSource = _sourcesBindingSource;
            docTreeSourceLookUpEdit.Properties.DisplayMember = "Name";
            // With Id as the value member, EditValue holds the Id that the CurrentChanged handlers
            // assign, not the object.
            docTreeSourceLookUpEdit.Properties.ValueMember = "Id";
            docTreeSourceLookUpEdit.Properties.Columns.Clear();
            docTreeSourceLookUpEdit.Properties.Columns.Add(new LookUpColumnInfo("Name", 150, Strings.GetString("Nome")));

            // Classes
            _classesBindingSource = new BindingSource(_dataBindingSource, "Classes");
            _classesBindingSource.CurrentChanged += delegate { _classesBindingSource_CurrentChanged(_classesBindingSource, EventArgs.Empty); };
            docTreeClassLookUpEdit.Properties.DataSource = _classesBindingSource;
            docTreeClassLookUpEdit.Properties.DisplayMember = "Name";
            docTreeClassLookUpEdit.Properties.ValueMember = "Id";
            docTreeClassLookUpEdit.Properties.Columns.Clear();
            docTreeClassLookUpEdit.Properties.Columns.Add(new LookUpColumnInfo("Name", 150, Strings.GetString("Nome")));

            // Types
            _typesBindingSource = new BindingSource(_dataBindingSource, "Types");
            typeSelectorListBox.DataSource = _typesBindingSource;
            typeSelectorListBox.DisplayMember = "Name";
            typeSelectorListBox.ValueMember = "Id";

            // Indexes
            _indexesBindingSource = new BindingSource(_classesBindingSource, "Indexes");
            // The indexes source hangs off the classes source, so the dynamic input follows the
            // Indexes list of whichever class is current.
            indexDynamicInput.DataSource = _indexesBindingSource;

            // The wrapper receives this _data instance; later replacements of _data require a new
            // wrapper.
            _barcodeReaderWrapper = new BarcodeReaderWrapper(_data);
        }

        private void CapturePageView_Load(object sender, EventArgs e)
        {
            Setup();
        }

        /// <summary>
        /// Runs once from Load; every step that touches profiles, settings or devices is skipped in
        /// the designer, where only UpdateUI runs.
        /// </summary>
        private void Setup()
        {
            if (!DesignMode)
            {
                UserProfile activeProfile = UserProfiles.Instance.ActiveProfile;

                _scanner = activeProfile.GetScannerDevice();
                _webcam = activeProfile.GetWebcamDevice();
                _fingerprint = activeProfile.GetFingerprintDevice();
                _imageListViewItemDefaultAdapter = new Manina.Windows.Forms.ImageListViewItemAdaptors.FileSystemAdaptor();

                // Releases the binding held since InitializeDataBindings, so the look-ups and type
                // list fill from _data only from this point on.
                _dataBindingSource.ResumeBinding();
                // Mono raises no CurrentChanged on resuming; a reset of the sources raises it.
                _sourcesBindingSource.ResetBindings(false);

                // Batch Scan
                batchScanPageEdit.Value = activeProfile.Options.BatchScanPage;

                // Post
                LoadDataFromPost(Settings.Instance.Commands.Protocols.Post);

                // Files
                LoadFilesFromPrinter();
            }

            // Labels of controls
            UpdateUI();
        }

        /// <summary>
        /// Refreshes the control labels each time the page gains focus, picking up state changed
        /// elsewhere.
        /// </summary>
        private void CapturePageView_Enter(object sender, EventArgs e)
        {
            // Labels of controls
            UpdateUI();
        }

        /// <summary>
        /// Mirrors the current source into _data and the look-up; Current is null for an empty
        /// list, which clears the selection and shows the NullText.
        /// </summary>
        private void _sourcesBindingSource_CurrentChanged(object sender, EventArgs e)
        {
            _data.SelectedSource = _sourcesBindingSource.Current as EOSource;

            if (_data.SelectedSource != null)
            {
                docTreeSourceLookUpEdit.EditValue = _data.SelectedSource.Id;
            }
            else
            {
                docTreeSourceLookUpEdit.EditValue = null;
            }

            Log.WriteTrace(Instances.InstancesLoad.InstanceSelected.InstanceName, String.Format(
                "_sourcesBindingSource_CurrentChanged: {0}", (_data.SelectedSource != null) ? _data.SelectedSource.Id.ToString() : "null"));

            // Labels of controls
            UpdateUI();
        }

        /// <summary>
        /// Applies a class change: carries sticky index values over, mirrors the Id into the
        /// look-up, updates the barcode check and the batch-scan default, and shows the facial
        /// biometric button only for classes that need it.
        /// </summary>
        private void _classesBindingSource_CurrentChanged(object sender, EventArgs e)
        {
            // StickyBetweenClasses runs before the assignment so _data.SelectedClass still holds
            // the previous class to copy from.
            _data.SelectedClass = StickyBetweenClasses(_classesBindingSource.Current as EOClass);

            if (_data.SelectedClass != null)
            {
                docTreeClassLookUpEdit.EditValue = _data.SelectedClass.Id;
                _barcodeReaderWrapper.CheckClass();

                batchScanCheckBox.Checked = _data.SelectedClass.BatchScan;

                // The button appears when any index mask contains BIOMETRIA, matched
                // case-sensitively; when the class becomes null its visibility is left as it was.
                if (_data.SelectedClass.Indexes.Where(x => x.FormatMask.Contains("BIOMETRIA")).Count() > 0)
                {
                    captureInputBiometricPhotoButton.Visible = true;
                }
                else
                {
                    captureInputBiometricPhotoButton.Visible = false;
                }
            }
            else
            {
                docTreeClassLookUpEdit.EditValue = null;
            }

            Log.WriteTrace(Instances.InstancesLoad.InstanceSelected.InstanceName, String.Format(
                "_classesBindingSource_CurrentChanged: {0}", (_data.SelectedClass != null) ? _data.SelectedClass.Id.ToString() : "null"));

            // Labels of controls
            UpdateUI();
        }

        /// <summary>
        /// Copies the values of sticky indexes from the current class to the newly selected class, if allowed in settings.
        /// </summary>
        private EOClass StickyBetweenClasses(EOClass selectedClass)
        {
            // Copying happens only with the setting on and both a previous and a new class;
            // otherwise the new class is returned untouched.
            if (Settings.Instance.Rules.AllowStickyBetweenClasses && _data.SelectedClass != null && selectedClass != null)
            {
                // Indexes of the previous class whose Id also exists in the new class; the query
                // is deferred and evaluated again inside the loop.
                var currentIndexes = (from c in _data.SelectedClass.Indexes
                                      join t in selectedClass.Indexes on c.Id equals t.Id
                                      select c);

                // Only sticky indexes of the new class are overwritten. Example: previous class
                // has index 1 with value A and index 2 with value B, the new class has sticky
                // indexes 2 and 3; index 2 becomes B and index 3 keeps its own value.
                foreach (var idx in selectedClass.Indexes)
                    if (idx.IsSticky)
                        if(currentIndexes.Where(x=> x.Id == idx.Id).Count() > 0)
                            idx.Value = currentIndexes.Where(x => x.Id == idx.Id).First().Value;
            }

            // The same instance is returned, with its index values changed in place.
            return selectedClass;
        }

        /// <summary>
        /// Chooses a single send or a batch scan from the checkbox, then refreshes the batch-scan
        /// state only if the send reported no error.
        /// </summary>
        private void sendButton_Click(object sender, EventArgs e)
        {
            if (!batchScanCheckBox.Checked)
            {
                Send();
            }
            else
            {
                // The spin value is a decimal; Convert.ToInt16 rounds it to a whole page count
                // before it is passed on.
                SendBatchScan(Convert.ToInt16(batchScanPageEdit.Value));
            }

            // A cancelled batch scan returns without setting the flag, so it also reaches
            // UpdateBatchScan.
            if (!this._sendingError)
            {
                UpdateBatchScan(batchScanCheckBox.Checked);
            }
        }

        /// <summary>
        /// Validates the inputs, then replaces the batch worker with one built over the current
        /// _data and starts it; SendBatchScan calls it once per batch.
        /// </summary>
        internal void Send()
        {
            // Cleared first so callers read only the outcome of this call.
            _sendingError = false;

            // ValidateChildren returns false when any child control's validation is cancelled; the
            // worker is then never created.
            if (!ValidateChildren())
            {
                XtraMessageBox.Show(this, Strings.GetString("Dados inválidos."), Strings.GetString("Atenção"),
                                               MessageBoxButtons.OK, MessageBoxIcon.Warning);
                _sendingError = true;
                return;
            }

            // Set the busy cursor.
            Cursor = Cursors.AppStarting;

            // If a worker is assigned.
            if (_batchManagerWorker != null)
            {
                // Without detaching, the replaced worker could still raise progress and done
                // events into this view.
                _batchManagerWorker.WorkerProgress -= _batchManagerWorker_WorkerProgress;
                _batchManagerWorker.WorkerDone -= _batchManagerWorker_WorkerDone;
            }

            // Initializes the worker responsible for sending the batch.
            _batchManagerWorker = new AsyncManager<BatchManagerWorkerProgress, bool>(
                "batchManager",
                new BatchManagerWorker(new BatchManagerWorkerInputParams(_data)),
                System.Threading.Thread.CurrentThread.CurrentCulture,
                System.Threading.Thread.CurrentThread.CurrentUICulture);

            // Assign the delegates.
            _batchManagerWorker.WorkerProgress += _batchManagerWorker_WorkerProgress;
            _batchManagerWorker.WorkerDone += _batchManagerWorker_WorkerDone;

            // Start the worker responsible for sending the batch. A batch scan sends its batches one
            // after the other, each reset before the next pages go in, so it waits for each.
            _batchManagerWorker.StartWorker(_data.IsBatchScan);

            // Labels of controls
            UpdateUI();
            UpdateFilesUI();
        }

        /// <summary>
        /// Sends the captured pages in batches of batchScanPage pages each, under a modeless
        /// progress dialog, and finishes with a success message and a full reset.
        /// </summary>
        private void SendBatchScan(int batchScanPage)
        {
            List<string> pageFiles = new List<string>();
            // Pages are replayed in their Order value, and only their file names are kept.
            foreach (CapturePageData.FileCaptured file in _data.Files.OrderBy(p => p.Order))
            {
                pageFiles.Add(file.FileName);
            }

            int total = pageFiles.Count();
            int pageNumber = 0;

            // Any exception from the batch loop is logged, shown to the user and sets
            // _sendingError, so sendButton_Click does not call UpdateBatchScan.
            try
            {
                // With no files nothing is sent and no message appears; _sendingError keeps
                // whatever value the last Send left.
                if (total > 0)
                {
                    using (BatchScanDialog dialog = new BatchScanDialog())
                    {
                        // The page list is captured into pageFiles before this reset, so the pages
                        // are re-inserted one at a time from that copy. The false argument appears
                        // to keep the batch folder so the files are still on disk.
                        _data.Reset(false);
                        dialog.ProgressMaximum = total;
                        dialog.Show(this.ParentForm);

                        foreach (string file in pageFiles)
                        {
                            // The modeless dialog is checked before each page; on cancel the
                            // method returns with no final send, reset or message, and the using
                            // block disposes the dialog.
                            if (dialog.DialogResult == System.Windows.Forms.DialogResult.Cancel)
                            {
                                return;
                            }

                            pageNumber++;
                            dialog.Message = string.Format(Strings.GetString("Enviando página {0} de {1}..."), pageNumber, total);
                            dialog.UpdateDialog();

                            // Adds this single page back into _data as if it had just been
                            // captured.
                            InsertCapturedFiles(new[] { file });

                            // A new wrapper binds the barcode reader to the data as it now stands
                            // after the insertion.
                            _barcodeReaderWrapper = new BarcodeReaderWrapper(_data);

                            // The test is equality. If each send empties the file list, 7 pages
                            // with 3 per batch send after pages 3 and 6, and the one leftover page
                            // goes in the send after the loop.
                            if (_data.Files.Count == batchScanPage)
                            {
                                Send();
                            }

                            // Stops at the first failed batch; pages after it are not inserted.
                            if (this._sendingError)
                            {
                                return;
                            }
                        }

                        // Sends the remaining pages that did not fill a whole batch.
                        if (_data.Files.Count > 0)
                        {
                            Send();
                        }

                        if (this._sendingError)
                        {
                            return;
                        }

                        // After the last batch the batch flag is cleared and _data is reset with
                        // true, the value ResetDefinitionData passes as clearBatchFolder.
                        _data.IsBatchScan = false;
                        _data.Reset(true);

                        XtraMessageBox.Show(this, Strings.GetString("Dados salvos com sucesso!"), Strings.GetString("Sucesso"),
                            MessageBoxButtons.OK, MessageBoxIcon.Information);

                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception in the loop, including one from Send or InsertCapturedFiles, stops
                // the remaining pages and is logged and shown.
                _sendingError = true;
                Log.WriteError(Instances.InstancesLoad.InstanceSelected.InstanceName, "Falha ao enviar documentos em lote. ", ex);
                XtraMessageBox.Show(this, ex.Message, Strings.GetString("Atenção"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Ends work on a post definition: applies the window state its result asks for, drops the
        /// post, then resets the page data.
        /// </summary>
        private void ResetDefinitionData(bool clearBatchFolder)
        {
            if (_data.Post != null)
            {
                // A Normal state leaves the window as it is; Hidden minimizes to the system tray,
                // Minimized minimizes the form, and both go through InvokeEx.
                if (_data.Post.Result.WindowState != POResult.ResultWindowState.Normal)
                {
                    MainForm mainForm = this.FindForm() as MainForm;
                    if (mainForm != null)
                    {
                        switch (_data.Post.Result.WindowState)
                        {
                            case POResult.ResultWindowState.Hidden:
                                mainForm.InvokeEx(a => a.MinimizeToSystray());
                                break;

                            case POResult.ResultWindowState.Minimized:
                                mainForm.InvokeEx(a => a.WindowState = FormWindowState.Minimized);
                                break;
                        }
                    }
                }

                // Loading a null post clears the post-driven data before the reset below.
                LoadDataFromPost(null);
            }

            // Runs whether or not a post was loaded; clearBatchFolder is passed straight to
            // CapturePageData.Reset.
            _data.Reset(clearBatchFolder);
        }
    }
}
