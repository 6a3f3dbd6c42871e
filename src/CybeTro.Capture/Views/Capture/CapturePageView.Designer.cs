namespace CybeTro.Capture.Views.Capture {
    /// <summary>
    /// Page of capture view.
    /// </summary>
    public partial class CapturePageView : DevExpress.XtraEditors.XtraUserControl {

        /// <summary>
        /// Designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Initialize the component.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.contentSplitContainer = new DevExpress.XtraEditors.SplitContainerControl();
            this.indexTableLayoutPanel = new System.Windows.Forms.TableLayoutPanelEx();
            this.docTreeTitleLabel = new DevExpress.XtraEditors.LabelControl();
            this.docTreeSourceTitleLabel = new DevExpress.XtraEditors.LabelControl();
            this.docTreeSourceLookUpEdit = new DevExpress.XtraEditors.LookUpEditEx();
            this.docTreeClassTitleLabel = new DevExpress.XtraEditors.LabelControl();
            this.docTreeClassLookUpEdit = new DevExpress.XtraEditors.LookUpEditEx();
            this.indexTitleLabel = new DevExpress.XtraEditors.LabelControl();
            this.indexDynamicInput = new CybeTro.Capture.Views.Capture.Controls.DynamicInput();
            this.captureTableLayoutPanel = new System.Windows.Forms.TableLayoutPanelEx();
            this.fileTitleLabel = new DevExpress.XtraEditors.LabelControl();
            this.fileContentPanel = new DevExpress.XtraEditors.PanelControl();
            this.fileContentBackgroundSplitContainer = new DevExpress.XtraEditors.SplitContainerControl();
            this.fileContentTableLayoutPanel = new System.Windows.Forms.TableLayoutPanelEx();
            this.fileContentSplitContainer = new DevExpress.XtraEditors.SplitContainerControl();
            this.typeSelectorListBox = new DevExpress.XtraEditors.ListBoxControl();
            this.fileContentClassifiedFileListView = new Manina.Windows.Forms.ImageListView();
            this.fileContentUnclassifiedTableLayoutPanel = new System.Windows.Forms.TableLayoutPanelEx();
            this.fileContentUnclassifiedFileListView = new Manina.Windows.Forms.ImageListView();
            this.fileContentUnclassifiedLabel = new DevExpress.XtraEditors.LabelControl();
            this.captureTitleLabel = new DevExpress.XtraEditors.LabelControl();
            this.captureInputTableLayoutPanel = new System.Windows.Forms.TableLayoutPanelEx();
            this.captureMsgLabel = new DevExpress.XtraEditors.LabelControl();
            this.captureInputScannerButton = new DevExpress.XtraEditors.DropDownButton();
            this.defaultToolTipController = new DevExpress.Utils.ToolTipController(this.components);
            this.captureInputWebcamButton = CybeTro.Capture.Views.Capture.Controls.CaptureButton.Primary();
            this.captureInputFingerprintButton = CybeTro.Capture.Views.Capture.Controls.CaptureButton.Primary();
            this.captureInputBiometricPhotoButton = CybeTro.Capture.Views.Capture.Controls.CaptureButton.Primary();
            this.captureInputFileButton = CybeTro.Capture.Views.Capture.Controls.CaptureButton.Primary();
            this.batchScanCheckBox = new DevExpress.XtraEditors.CheckEdit();
            this.batchScanPageTableLayoutPanel = new System.Windows.Forms.TableLayoutPanelEx();
            this.batchScanPageEdit = new DevExpress.XtraEditors.SpinEdit();
            this.batchScanPageLabel = new DevExpress.XtraEditors.LabelControl();
            this.optionsTitleLabel = new DevExpress.XtraEditors.LabelControl();
            this.optionsTableLayoutPanel = new System.Windows.Forms.TableLayoutPanelEx();
            this.optionsZoomButton = new DevExpress.XtraEditors.SimpleButton();
            this.optionsRotateLeftButton = new DevExpress.XtraEditors.SimpleButton();
            this.optionsRotateRightButton = new DevExpress.XtraEditors.SimpleButton();
            this.optionsDeleteButton = new DevExpress.XtraEditors.SimpleButton();
            this.captureInputScannerContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.captureInputScannerColorContextMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.captureInputScannerBWContextMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.captureInputScannerGrayContextMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.captureInputScannerSeparatorContextMenu = new System.Windows.Forms.ToolStripSeparator();
            this.captureInputScannerSourceContextMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.captureInputScannerSourceAutoContextMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.captureInputScannerSourceSeparatorContextMenu = new System.Windows.Forms.ToolStripSeparator();
            this.captureInputScannerSourceFlatbedContextMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.captureInputScannerSourceFeederSimplexContextMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.captureInputScannerSourceFeederDuplexContextMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.viewActionsTableLayoutPanel = new System.Windows.Forms.TableLayoutPanelEx();
            this.separatorLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.clearButton = CybeTro.Capture.Views.Capture.Controls.CaptureButton.Secondary();
            this.sendButton = new CybeTro.Capture.UI.AcceptButton();
            ((System.ComponentModel.ISupportInitialize)(this.contentSplitContainer)).BeginInit();
            this.contentSplitContainer.SuspendLayout();
            this.indexTableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.docTreeSourceLookUpEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.docTreeClassLookUpEdit.Properties)).BeginInit();
            this.captureTableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fileContentPanel)).BeginInit();
            this.fileContentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fileContentBackgroundSplitContainer)).BeginInit();
            this.fileContentBackgroundSplitContainer.SuspendLayout();
            this.fileContentTableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fileContentSplitContainer)).BeginInit();
            this.fileContentSplitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.typeSelectorListBox)).BeginInit();
            this.fileContentUnclassifiedTableLayoutPanel.SuspendLayout();
            this.captureInputTableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.batchScanCheckBox.Properties)).BeginInit();
            this.batchScanPageTableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.batchScanPageEdit.Properties)).BeginInit();
            this.optionsTableLayoutPanel.SuspendLayout();
            this.captureInputScannerContextMenu.SuspendLayout();
            this.viewActionsTableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // contentSplitContainer
            // 
            this.contentSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contentSplitContainer.Location = new System.Drawing.Point(0, 0);
            this.contentSplitContainer.Name = "contentSplitContainer";
            // 
            // contentSplitContainer.Panel1
            // 
            this.contentSplitContainer.Panel1.Controls.Add(this.indexTableLayoutPanel);
            this.contentSplitContainer.Panel1.MinSize = 100;
            this.contentSplitContainer.Panel1.Text = "Panel1";
            // 
            // contentSplitContainer.Panel2
            // 
            this.contentSplitContainer.Panel2.Controls.Add(this.captureTableLayoutPanel);
            this.contentSplitContainer.Panel2.MinSize = 300;
            this.contentSplitContainer.Panel2.Text = "Panel2";
            this.contentSplitContainer.Size = new System.Drawing.Size(816, 437);
            this.contentSplitContainer.SplitterPosition = 250;
            this.contentSplitContainer.TabIndex = 0;
            this.contentSplitContainer.Text = "splitContainerControl1";
            // 
            // indexTableLayoutPanel
            // 
            this.indexTableLayoutPanel.ColumnCount = 1;
            this.indexTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.indexTableLayoutPanel.Controls.Add(this.docTreeTitleLabel, 0, 0);
            this.indexTableLayoutPanel.Controls.Add(this.docTreeSourceTitleLabel, 0, 1);
            this.indexTableLayoutPanel.Controls.Add(this.docTreeSourceLookUpEdit, 0, 2);
            this.indexTableLayoutPanel.Controls.Add(this.docTreeClassTitleLabel, 0, 3);
            this.indexTableLayoutPanel.Controls.Add(this.docTreeClassLookUpEdit, 0, 4);
            this.indexTableLayoutPanel.Controls.Add(this.indexTitleLabel, 0, 6);
            this.indexTableLayoutPanel.Controls.Add(this.indexDynamicInput, 0, 7);
            this.indexTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.indexTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.indexTableLayoutPanel.Name = "indexTableLayoutPanel";
            this.indexTableLayoutPanel.Padding = new System.Windows.Forms.Padding(5);
            this.indexTableLayoutPanel.RowCount = 8;
            this.indexTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.indexTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.indexTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.indexTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.indexTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.indexTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.indexTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.indexTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.indexTableLayoutPanel.Size = new System.Drawing.Size(250, 437);
            this.indexTableLayoutPanel.TabIndex = 0;
            // 
            // docTreeTitleLabel
            // 
            this.docTreeTitleLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.docTreeTitleLabel.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.docTreeTitleLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.docTreeTitleLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.docTreeTitleLabel.LineLocation = DevExpress.XtraEditors.LineLocation.Bottom;
            this.docTreeTitleLabel.LineVisible = true;
            this.docTreeTitleLabel.Location = new System.Drawing.Point(8, 8);
            this.docTreeTitleLabel.Name = "docTreeTitleLabel";
            this.docTreeTitleLabel.Size = new System.Drawing.Size(234, 20);
            this.docTreeTitleLabel.TabIndex = 0;
            this.docTreeTitleLabel.Text = "Classificação";
            // 
            // docTreeSourceTitleLabel
            // 
            this.docTreeSourceTitleLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.docTreeSourceTitleLabel.Location = new System.Drawing.Point(8, 34);
            this.docTreeSourceTitleLabel.Name = "docTreeSourceTitleLabel";
            this.docTreeSourceTitleLabel.Size = new System.Drawing.Size(38, 13);
            this.docTreeSourceTitleLabel.TabIndex = 2;
            this.docTreeSourceTitleLabel.Text = "Origem:";
            // 
            // docTreeSourceLookUpEdit
            // 
            this.docTreeSourceLookUpEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.docTreeSourceLookUpEdit.EnterMoveNextControl = true;
            this.docTreeSourceLookUpEdit.Location = new System.Drawing.Point(8, 53);
            this.docTreeSourceLookUpEdit.Name = "docTreeSourceLookUpEdit";
            this.docTreeSourceLookUpEdit.Properties.AutoHeight = false;
            this.docTreeSourceLookUpEdit.Properties.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFitResizePopup;
            this.docTreeSourceLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.docTreeSourceLookUpEdit.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoComplete;
            this.docTreeSourceLookUpEdit.Properties.ShowFooter = false;
            this.docTreeSourceLookUpEdit.Properties.ShowHeader = false;
            this.docTreeSourceLookUpEdit.Properties.ThrowExceptionOnInvalidLookUpEditValueType = true;
            this.docTreeSourceLookUpEdit.Size = new System.Drawing.Size(234, 20);
            this.docTreeSourceLookUpEdit.TabIndex = 3;
            // 
            // docTreeClassTitleLabel
            // 
            this.docTreeClassTitleLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.docTreeClassTitleLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.docTreeClassTitleLabel.Location = new System.Drawing.Point(8, 79);
            this.docTreeClassTitleLabel.Name = "docTreeClassTitleLabel";
            this.docTreeClassTitleLabel.Size = new System.Drawing.Size(234, 13);
            this.docTreeClassTitleLabel.TabIndex = 4;
            this.docTreeClassTitleLabel.Text = "Classe:";
            // 
            // docTreeClassLookUpEdit
            // 
            this.docTreeClassLookUpEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.docTreeClassLookUpEdit.EnterMoveNextControl = true;
            this.docTreeClassLookUpEdit.Location = new System.Drawing.Point(8, 98);
            this.docTreeClassLookUpEdit.Name = "docTreeClassLookUpEdit";
            this.docTreeClassLookUpEdit.Properties.AutoHeight = false;
            this.docTreeClassLookUpEdit.Properties.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFitResizePopup;
            this.docTreeClassLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.docTreeClassLookUpEdit.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoComplete;
            this.docTreeClassLookUpEdit.Properties.ShowFooter = false;
            this.docTreeClassLookUpEdit.Properties.ShowHeader = false;
            this.docTreeClassLookUpEdit.Size = new System.Drawing.Size(234, 20);
            this.docTreeClassLookUpEdit.TabIndex = 5;
            // 
            // indexTitleLabel
            // 
            this.indexTitleLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.indexTitleLabel.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.indexTitleLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.indexTitleLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.indexTitleLabel.LineLocation = DevExpress.XtraEditors.LineLocation.Bottom;
            this.indexTitleLabel.LineVisible = true;
            this.indexTitleLabel.Location = new System.Drawing.Point(8, 134);
            this.indexTitleLabel.Name = "indexTitleLabel";
            this.indexTitleLabel.Size = new System.Drawing.Size(234, 20);
            this.indexTitleLabel.TabIndex = 0;
            this.indexTitleLabel.Text = "Indexação";
            // 
            // indexDynamicInput
            // 
            this.indexDynamicInput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.indexDynamicInput.Location = new System.Drawing.Point(5, 157);
            this.indexDynamicInput.Margin = new System.Windows.Forms.Padding(0);
            this.indexDynamicInput.Name = "indexDynamicInput";
            this.indexDynamicInput.Size = new System.Drawing.Size(240, 275);
            this.indexDynamicInput.TabIndex = 6;
            this.indexDynamicInput.OnIndexListBoxBinding += new CybeTro.Capture.Views.Capture.Controls.IndexListBoxBindingEventHandler(this.indexDynamicInput_OnIndexListBoxBinding);
            this.indexDynamicInput.OnIndexLinkedListBoxBinding += new CybeTro.Capture.Views.Capture.Controls.IndexLinkedListBoxBindingEventHandler(this.indexDynamicInput_OnIndexLinkedListBoxBinding);
            this.indexDynamicInput.OnIndexLinkedListBoxRelationsBinding += new CybeTro.Capture.Views.Capture.Controls.IndexLinkedListBoxRelationsBindingEventHandler(this.indexDynamicInput_OnIndexLinkedListBoxRelationsBinding);
            this.indexDynamicInput.OnTypeListBinding += new CybeTro.Capture.Views.Capture.Controls.TypeListBindingEventHandler(this.indexDynamicInput_OnTypeListBinding);
            // 
            // captureTableLayoutPanel
            // 
            this.captureTableLayoutPanel.ColumnCount = 2;
            this.captureTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.captureTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.captureTableLayoutPanel.Controls.Add(this.fileTitleLabel, 0, 0);
            this.captureTableLayoutPanel.Controls.Add(this.fileContentPanel, 0, 1);
            this.captureTableLayoutPanel.Controls.Add(this.captureTitleLabel, 1, 0);
            this.captureTableLayoutPanel.Controls.Add(this.captureInputTableLayoutPanel, 1, 1);
            this.captureTableLayoutPanel.Controls.Add(this.optionsTitleLabel, 1, 2);
            this.captureTableLayoutPanel.Controls.Add(this.optionsTableLayoutPanel, 1, 3);
            this.captureTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.captureTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.captureTableLayoutPanel.Name = "captureTableLayoutPanel";
            this.captureTableLayoutPanel.Padding = new System.Windows.Forms.Padding(5);
            this.captureTableLayoutPanel.RowCount = 5;
            this.captureTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.captureTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.captureTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.captureTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.captureTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.captureTableLayoutPanel.Size = new System.Drawing.Size(561, 437);
            this.captureTableLayoutPanel.TabIndex = 0;
            // 
            // fileTitleLabel
            // 
            this.fileTitleLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.fileTitleLabel.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.fileTitleLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.fileTitleLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fileTitleLabel.LineLocation = DevExpress.XtraEditors.LineLocation.Bottom;
            this.fileTitleLabel.LineVisible = true;
            this.fileTitleLabel.Location = new System.Drawing.Point(8, 8);
            this.fileTitleLabel.Name = "fileTitleLabel";
            this.fileTitleLabel.Size = new System.Drawing.Size(395, 20);
            this.fileTitleLabel.TabIndex = 0;
            this.fileTitleLabel.Text = "Imagens e Arquivos";
            // 
            // fileContentPanel
            // 
            this.fileContentPanel.Controls.Add(this.fileContentBackgroundSplitContainer);
            this.fileContentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fileContentPanel.Location = new System.Drawing.Point(8, 34);
            this.fileContentPanel.Name = "fileContentPanel";
            this.fileContentPanel.Padding = new System.Windows.Forms.Padding(3);
            this.captureTableLayoutPanel.SetRowSpan(this.fileContentPanel, 4);
            this.fileContentPanel.Size = new System.Drawing.Size(395, 395);
            this.fileContentPanel.TabIndex = 7;
            // 
            // fileContentBackgroundSplitContainer
            // 
            this.fileContentBackgroundSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fileContentBackgroundSplitContainer.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.None;
            this.fileContentBackgroundSplitContainer.Horizontal = false;
            this.fileContentBackgroundSplitContainer.Location = new System.Drawing.Point(5, 5);
            this.fileContentBackgroundSplitContainer.Name = "fileContentBackgroundSplitContainer";
            // 
            // fileContentBackgroundSplitContainer.Panel1
            // 
            this.fileContentBackgroundSplitContainer.Panel1.Controls.Add(this.fileContentTableLayoutPanel);
            this.fileContentBackgroundSplitContainer.Panel1.MinSize = 10;
            // 
            // fileContentBackgroundSplitContainer.Panel2
            // 
            this.fileContentBackgroundSplitContainer.Panel2.Controls.Add(this.fileContentUnclassifiedTableLayoutPanel);
            this.fileContentBackgroundSplitContainer.Panel2.MinSize = 10;
            this.fileContentBackgroundSplitContainer.Size = new System.Drawing.Size(385, 385);
            this.fileContentBackgroundSplitContainer.SplitterPosition = 231;
            this.fileContentBackgroundSplitContainer.TabIndex = 0;
            // 
            // fileContentTableLayoutPanel
            // 
            this.fileContentTableLayoutPanel.ColumnCount = 1;
            this.fileContentTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.fileContentTableLayoutPanel.Controls.Add(this.fileContentSplitContainer, 0, 0);
            this.fileContentTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fileContentTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.fileContentTableLayoutPanel.Name = "fileContentTableLayoutPanel";
            this.fileContentTableLayoutPanel.RowCount = 2;
            this.fileContentTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.fileContentTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.fileContentTableLayoutPanel.Size = new System.Drawing.Size(385, 231);
            this.fileContentTableLayoutPanel.TabIndex = 1;
            // 
            // fileContentSplitContainer
            // 
            this.fileContentSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fileContentSplitContainer.Location = new System.Drawing.Point(0, 0);
            this.fileContentSplitContainer.Margin = new System.Windows.Forms.Padding(0);
            this.fileContentSplitContainer.Name = "fileContentSplitContainer";
            // 
            // fileContentSplitContainer.Panel1
            // 
            this.fileContentSplitContainer.Panel1.Controls.Add(this.typeSelectorListBox);
            this.fileContentSplitContainer.Panel1.MinSize = 10;
            this.fileContentSplitContainer.Panel1.Text = "Panel1";
            // 
            // fileContentSplitContainer.Panel2
            // 
            this.fileContentSplitContainer.Panel2.Controls.Add(this.fileContentClassifiedFileListView);
            this.fileContentSplitContainer.Panel2.MinSize = 10;
            this.fileContentSplitContainer.Panel2.Text = "Panel2";
            this.fileContentSplitContainer.Size = new System.Drawing.Size(385, 231);
            this.fileContentSplitContainer.SplitterPosition = 150;
            this.fileContentSplitContainer.TabIndex = 2;
            this.fileContentSplitContainer.Text = "splitContainerControl1";
            // 
            // typeSelectorListBox
            // 
            this.typeSelectorListBox.AllowDrop = true;
            this.typeSelectorListBox.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.typeSelectorListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.typeSelectorListBox.ItemHeight = 25;
            this.typeSelectorListBox.Location = new System.Drawing.Point(0, 0);
            this.typeSelectorListBox.Name = "typeSelectorListBox";
            this.typeSelectorListBox.Size = new System.Drawing.Size(150, 231);
            this.typeSelectorListBox.TabIndex = 11;
            this.typeSelectorListBox.SelectedValueChanged += new System.EventHandler(this.typeSelectorListBox_SelectedValueChanged);
            this.typeSelectorListBox.DrawItem += new DevExpress.XtraEditors.ListBoxDrawItemEventHandler(this.typeSelectorListBox_DrawItem);
            this.typeSelectorListBox.DragDrop += new System.Windows.Forms.DragEventHandler(this.typeSelectorListBox_DragDrop);
            this.typeSelectorListBox.DragOver += new System.Windows.Forms.DragEventHandler(this.typeSelectorListBox_DragOver);
            // 
            // fileContentClassifiedFileListView
            // 
            this.fileContentClassifiedFileListView.AllowDrag = true;
            this.fileContentClassifiedFileListView.AllowDrop = true;
            this.fileContentClassifiedFileListView.AutoRotateThumbnails = false;
            this.fileContentClassifiedFileListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.fileContentClassifiedFileListView.ColumnHeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.fileContentClassifiedFileListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fileContentClassifiedFileListView.GroupHeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.fileContentClassifiedFileListView.Location = new System.Drawing.Point(0, 0);
            this.fileContentClassifiedFileListView.Name = "fileContentClassifiedFileListView";
            this.fileContentClassifiedFileListView.PersistentCacheFile = "";
            this.fileContentClassifiedFileListView.PersistentCacheSize = ((long)(100));
            this.fileContentClassifiedFileListView.RetryOnError = false;
            this.fileContentClassifiedFileListView.Size = new System.Drawing.Size(230, 231);
            this.fileContentClassifiedFileListView.TabIndex = 15;
            this.fileContentClassifiedFileListView.ThumbnailSize = new System.Drawing.Size(144, 144);
            this.fileContentClassifiedFileListView.DropFiles += new Manina.Windows.Forms.DropFilesEventHandler(this.fileContentClassifiedFileListView_DropFiles);
            this.fileContentClassifiedFileListView.ItemDoubleClick += new Manina.Windows.Forms.ItemDoubleClickEventHandler(this.fileContentClassifiedFileListView_ItemDoubleClick);
            this.fileContentClassifiedFileListView.SelectionChanged += new System.EventHandler(this.fileContentClassifiedFileListView_SelectionChanged);
            this.fileContentClassifiedFileListView.ItemCollectionChanged += new Manina.Windows.Forms.ItemCollectionChangedEventHandler(this.fileContentClassifiedFileListView_ItemCollectionChanged);
            this.fileContentClassifiedFileListView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.fileContentClassifiedFileListView_KeyDown);
            this.fileContentClassifiedFileListView.Leave += new System.EventHandler(this.fileContentClassifiedFileListView_Leave);
            // 
            // fileContentUnclassifiedTableLayoutPanel
            // 
            this.fileContentUnclassifiedTableLayoutPanel.ColumnCount = 1;
            this.fileContentUnclassifiedTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.fileContentUnclassifiedTableLayoutPanel.Controls.Add(this.fileContentUnclassifiedFileListView, 0, 1);
            this.fileContentUnclassifiedTableLayoutPanel.Controls.Add(this.fileContentUnclassifiedLabel, 0, 0);
            this.fileContentUnclassifiedTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fileContentUnclassifiedTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.fileContentUnclassifiedTableLayoutPanel.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.fileContentUnclassifiedTableLayoutPanel.Name = "fileContentUnclassifiedTableLayoutPanel";
            this.fileContentUnclassifiedTableLayoutPanel.RowCount = 2;
            this.fileContentUnclassifiedTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.fileContentUnclassifiedTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.fileContentUnclassifiedTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.fileContentUnclassifiedTableLayoutPanel.Size = new System.Drawing.Size(385, 149);
            this.fileContentUnclassifiedTableLayoutPanel.TabIndex = 4;
            // 
            // fileContentUnclassifiedFileListView
            // 
            this.fileContentUnclassifiedFileListView.AllowDrag = true;
            this.fileContentUnclassifiedFileListView.AutoRotateThumbnails = false;
            this.fileContentUnclassifiedFileListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.fileContentUnclassifiedFileListView.ColumnHeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.fileContentUnclassifiedFileListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fileContentUnclassifiedFileListView.GroupHeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.fileContentUnclassifiedFileListView.Location = new System.Drawing.Point(0, 26);
            this.fileContentUnclassifiedFileListView.Margin = new System.Windows.Forms.Padding(0);
            this.fileContentUnclassifiedFileListView.Name = "fileContentUnclassifiedFileListView";
            this.fileContentUnclassifiedFileListView.PersistentCacheFile = "";
            this.fileContentUnclassifiedFileListView.PersistentCacheSize = ((long)(100));
            this.fileContentUnclassifiedFileListView.RetryOnError = false;
            this.fileContentUnclassifiedFileListView.Size = new System.Drawing.Size(385, 123);
            this.fileContentUnclassifiedFileListView.TabIndex = 18;
            this.fileContentUnclassifiedFileListView.ThumbnailSize = new System.Drawing.Size(64, 64);
            this.fileContentUnclassifiedFileListView.ClientSizeChanged += new System.EventHandler(this.fileContentUnclassifiedFileListView_ClientSizeChanged);
            this.fileContentUnclassifiedFileListView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.fileContentUnclassifiedFileListView_KeyDown);
            this.fileContentUnclassifiedFileListView.Leave += new System.EventHandler(this.fileContentUnclassifiedFileListView_Leave);
            // 
            // fileContentUnclassifiedLabel
            // 
            this.fileContentUnclassifiedLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.fileContentUnclassifiedLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fileContentUnclassifiedLabel.Location = new System.Drawing.Point(3, 3);
            this.fileContentUnclassifiedLabel.Name = "fileContentUnclassifiedLabel";
            this.fileContentUnclassifiedLabel.Size = new System.Drawing.Size(379, 20);
            this.fileContentUnclassifiedLabel.TabIndex = 19;
            this.fileContentUnclassifiedLabel.Text = "Imagens e arquivos sem tipificação.";
            // 
            // captureTitleLabel
            // 
            this.captureTitleLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.captureTitleLabel.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.captureTitleLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.captureTitleLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.captureTitleLabel.LineLocation = DevExpress.XtraEditors.LineLocation.Bottom;
            this.captureTitleLabel.LineVisible = true;
            this.captureTitleLabel.Location = new System.Drawing.Point(409, 8);
            this.captureTitleLabel.Name = "captureTitleLabel";
            this.captureTitleLabel.Size = new System.Drawing.Size(144, 20);
            this.captureTitleLabel.TabIndex = 4;
            this.captureTitleLabel.Text = "Captura";
            // 
            // captureInputTableLayoutPanel
            // 
            this.captureInputTableLayoutPanel.AutoSize = true;
            this.captureInputTableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.captureInputTableLayoutPanel.ColumnCount = 1;
            this.captureInputTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.captureInputTableLayoutPanel.Controls.Add(this.captureMsgLabel, 0, 9);
            this.captureInputTableLayoutPanel.Controls.Add(this.captureInputScannerButton, 0, 0);
            this.captureInputTableLayoutPanel.Controls.Add(this.captureInputWebcamButton, 0, 1);
            this.captureInputTableLayoutPanel.Controls.Add(this.captureInputFingerprintButton, 0, 2);
            this.captureInputTableLayoutPanel.Controls.Add(this.captureInputBiometricPhotoButton, 0, 3);
            this.captureInputTableLayoutPanel.Controls.Add(this.captureInputFileButton, 0, 4);
            this.captureInputTableLayoutPanel.Controls.Add(this.batchScanCheckBox, 0, 5);
            this.captureInputTableLayoutPanel.Controls.Add(this.batchScanPageTableLayoutPanel, 0, 6);
            this.captureInputTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.captureInputTableLayoutPanel.Location = new System.Drawing.Point(406, 31);
            this.captureInputTableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.captureInputTableLayoutPanel.Name = "captureInputTableLayoutPanel";
            this.captureInputTableLayoutPanel.Padding = new System.Windows.Forms.Padding(2);
            this.captureInputTableLayoutPanel.RowCount = 10;
            this.captureInputTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.captureInputTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.captureInputTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.captureInputTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.captureInputTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.captureInputTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.captureInputTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.captureInputTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.captureInputTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.captureInputTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.captureInputTableLayoutPanel.Size = new System.Drawing.Size(150, 255);
            this.captureInputTableLayoutPanel.TabIndex = 8;
            // 
            // captureMsgLabel
            // 
            this.captureMsgLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.captureMsgLabel.Appearance.ForeColor = System.Drawing.Color.Red;
            this.captureMsgLabel.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.captureMsgLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.captureMsgLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.captureMsgLabel.LineLocation = DevExpress.XtraEditors.LineLocation.Bottom;
            this.captureMsgLabel.LineVisible = true;
            this.captureMsgLabel.Location = new System.Drawing.Point(5, 236);
            this.captureMsgLabel.Name = "captureMsgLabel";
            this.captureMsgLabel.Size = new System.Drawing.Size(140, 14);
            this.captureMsgLabel.TabIndex = 61;
            this.captureMsgLabel.Text = "Scanner não conectado";
            this.captureMsgLabel.ToolTip = "Feche o capture, conecte o scanner no computador, ligue o scanner e tente novamen" +
                "te!";
            this.captureMsgLabel.Visible = false;
            // 
            // captureInputScannerButton
            // 
            this.captureInputScannerButton.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(56)))), ((int)(((byte)(182)))), ((int)(((byte)(189)))));
            this.captureInputScannerButton.Appearance.ForeColor = System.Drawing.Color.White;
            this.captureInputScannerButton.Appearance.Options.UseBackColor = true;
            this.captureInputScannerButton.Appearance.Options.UseForeColor = true;
            this.captureInputScannerButton.Appearance.Options.UseTextOptions = true;
            this.captureInputScannerButton.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.captureInputScannerButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.captureInputScannerButton.Location = new System.Drawing.Point(5, 5);
            this.captureInputScannerButton.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.captureInputScannerButton.LookAndFeel.UseDefaultLookAndFeel = false;
            this.captureInputScannerButton.Name = "captureInputScannerButton";
            this.captureInputScannerButton.Size = new System.Drawing.Size(140, 25);
            this.captureInputScannerButton.TabIndex = 5;
            this.captureInputScannerButton.Text = "Digitalizar";
            this.captureInputScannerButton.ToolTipController = this.defaultToolTipController;
            this.captureInputScannerButton.ShowDropDownControl += new DevExpress.XtraEditors.ShowDropDownControlEventHandler(this.captureInputScannerButton_ShowDropDownControl);
            this.captureInputScannerButton.Click += new System.EventHandler(this.captureInputScannerButton_Click);
            // 
            // defaultToolTipController
            // 
            this.defaultToolTipController.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
            // 
            // captureInputWebcamButton
            // 
            this.captureInputWebcamButton.Appearance.Options.UseTextOptions = true;
            this.captureInputWebcamButton.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.captureInputWebcamButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.captureInputWebcamButton.Location = new System.Drawing.Point(5, 36);
            this.captureInputWebcamButton.Name = "captureInputWebcamButton";
            this.captureInputWebcamButton.Size = new System.Drawing.Size(140, 25);
            this.captureInputWebcamButton.TabIndex = 3;
            this.captureInputWebcamButton.Text = "Webcam";
            this.captureInputWebcamButton.ToolTipController = this.defaultToolTipController;
            this.captureInputWebcamButton.Click += new System.EventHandler(this.captureInputWebcamButton_Click);
            // 
            // captureInputFingerprintButton
            // 
            this.captureInputFingerprintButton.Appearance.Options.UseTextOptions = true;
            this.captureInputFingerprintButton.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.captureInputFingerprintButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.captureInputFingerprintButton.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.captureInputFingerprintButton.Location = new System.Drawing.Point(5, 67);
            this.captureInputFingerprintButton.Name = "captureInputFingerprintButton";
            this.captureInputFingerprintButton.Size = new System.Drawing.Size(140, 25);
            this.captureInputFingerprintButton.TabIndex = 4;
            this.captureInputFingerprintButton.Text = "&Biometria Digital (Dedo)";
            this.captureInputFingerprintButton.ToolTipController = this.defaultToolTipController;
            this.captureInputFingerprintButton.Click += new System.EventHandler(this.captureInputFingerprintButton_Click);
            // 
            // captureInputBiometricPhotoButton
            // 
            this.captureInputBiometricPhotoButton.Appearance.Options.UseTextOptions = true;
            this.captureInputBiometricPhotoButton.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.captureInputBiometricPhotoButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.captureInputBiometricPhotoButton.Location = new System.Drawing.Point(5, 98);
            this.captureInputBiometricPhotoButton.Name = "captureInputBiometricPhotoButton";
            this.captureInputBiometricPhotoButton.Size = new System.Drawing.Size(140, 25);
            this.captureInputBiometricPhotoButton.TabIndex = 40;
            this.captureInputBiometricPhotoButton.Text = "Biometria Facial (&Foto)";
            this.captureInputBiometricPhotoButton.ToolTipController = this.defaultToolTipController;
            this.captureInputBiometricPhotoButton.Click += new System.EventHandler(this.captureInputBiometricPhotoButton_Click);
            // 
            // captureInputFileButton
            // 
            this.captureInputFileButton.Appearance.Options.UseTextOptions = true;
            this.captureInputFileButton.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.captureInputFileButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.captureInputFileButton.Location = new System.Drawing.Point(5, 129);
            this.captureInputFileButton.Name = "captureInputFileButton";
            this.captureInputFileButton.Size = new System.Drawing.Size(140, 25);
            this.captureInputFileButton.TabIndex = 6;
            this.captureInputFileButton.Text = "Arquivo";
            this.captureInputFileButton.ToolTipController = this.defaultToolTipController;
            this.captureInputFileButton.Click += new System.EventHandler(this.captureInputFileButton_Click);
            // 
            // batchScanCheckBox
            // 
            this.batchScanCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.batchScanCheckBox.Location = new System.Drawing.Point(5, 160);
            this.batchScanCheckBox.Name = "batchScanCheckBox";
            this.batchScanCheckBox.Properties.Appearance.Options.UseTextOptions = true;
            this.batchScanCheckBox.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.batchScanCheckBox.Properties.Caption = "Digitalizar em lote";
            this.batchScanCheckBox.Size = new System.Drawing.Size(140, 19);
            this.batchScanCheckBox.TabIndex = 59;
            this.batchScanCheckBox.ToolTipController = this.defaultToolTipController;
            this.batchScanCheckBox.Visible = false;
            this.batchScanCheckBox.CheckedChanged += new System.EventHandler(this.batchScanCheckBox_CheckedChanged);
            // 
            // batchScanPageTableLayoutPanel
            // 
            this.batchScanPageTableLayoutPanel.ColumnCount = 2;
            this.batchScanPageTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.batchScanPageTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.batchScanPageTableLayoutPanel.Controls.Add(this.batchScanPageEdit, 0, 0);
            this.batchScanPageTableLayoutPanel.Controls.Add(this.batchScanPageLabel, 1, 0);
            this.batchScanPageTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.batchScanPageTableLayoutPanel.Location = new System.Drawing.Point(5, 185);
            this.batchScanPageTableLayoutPanel.Name = "batchScanPageTableLayoutPanel";
            this.batchScanPageTableLayoutPanel.RowCount = 1;
            this.batchScanPageTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.batchScanPageTableLayoutPanel.Size = new System.Drawing.Size(140, 25);
            this.batchScanPageTableLayoutPanel.TabIndex = 0;
            this.batchScanPageTableLayoutPanel.Visible = false;
            // 
            // batchScanPageEdit
            // 
            this.batchScanPageEdit.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.batchScanPageEdit.Location = new System.Drawing.Point(3, 3);
            this.batchScanPageEdit.Name = "batchScanPageEdit";
            this.batchScanPageEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.batchScanPageEdit.Properties.IsFloatValue = false;
            this.batchScanPageEdit.Properties.Mask.EditMask = "n0";
            this.batchScanPageEdit.Properties.MaxValue = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.batchScanPageEdit.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.batchScanPageEdit.Size = new System.Drawing.Size(45, 20);
            this.batchScanPageEdit.TabIndex = 60;
            this.batchScanPageEdit.ToolTip = "Quantidade de páginas por lote.\r\n\r\nMínimo: 1\r\nMáximo: 50";
            this.batchScanPageEdit.ToolTipController = this.defaultToolTipController;
            this.batchScanPageEdit.Validating += new System.ComponentModel.CancelEventHandler(this.batchScanPageEdit_Validating);
            // 
            // batchScanPageLabel
            // 
            this.batchScanPageLabel.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.batchScanPageLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.batchScanPageLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.batchScanPageLabel.LineLocation = DevExpress.XtraEditors.LineLocation.Bottom;
            this.batchScanPageLabel.Location = new System.Drawing.Point(54, 3);
            this.batchScanPageLabel.Name = "batchScanPageLabel";
            this.batchScanPageLabel.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.batchScanPageLabel.Size = new System.Drawing.Size(77, 16);
            this.batchScanPageLabel.TabIndex = 0;
            this.batchScanPageLabel.Text = "Páginas por lote";
            // 
            // optionsTitleLabel
            // 
            this.optionsTitleLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.optionsTitleLabel.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.optionsTitleLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.optionsTitleLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.optionsTitleLabel.LineLocation = DevExpress.XtraEditors.LineLocation.Bottom;
            this.optionsTitleLabel.LineVisible = true;
            this.optionsTitleLabel.Location = new System.Drawing.Point(409, 299);
            this.optionsTitleLabel.Margin = new System.Windows.Forms.Padding(3, 13, 3, 3);
            this.optionsTitleLabel.Name = "optionsTitleLabel";
            this.optionsTitleLabel.Size = new System.Drawing.Size(144, 20);
            this.optionsTitleLabel.TabIndex = 12;
            this.optionsTitleLabel.Text = "Opções";
            // 
            // optionsTableLayoutPanel
            // 
            this.optionsTableLayoutPanel.AutoSize = true;
            this.optionsTableLayoutPanel.ColumnCount = 4;
            this.optionsTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.optionsTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.optionsTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.optionsTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.optionsTableLayoutPanel.Controls.Add(this.optionsZoomButton, 0, 0);
            this.optionsTableLayoutPanel.Controls.Add(this.optionsRotateLeftButton, 1, 0);
            this.optionsTableLayoutPanel.Controls.Add(this.optionsRotateRightButton, 2, 0);
            this.optionsTableLayoutPanel.Controls.Add(this.optionsDeleteButton, 3, 0);
            this.optionsTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.optionsTableLayoutPanel.Location = new System.Drawing.Point(409, 325);
            this.optionsTableLayoutPanel.Name = "optionsTableLayoutPanel";
            this.optionsTableLayoutPanel.RowCount = 1;
            this.optionsTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.optionsTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            this.optionsTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            this.optionsTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            this.optionsTableLayoutPanel.Size = new System.Drawing.Size(144, 31);
            this.optionsTableLayoutPanel.TabIndex = 11;
            // 
            // optionsZoomButton
            // 
            this.optionsZoomButton.Appearance.BackColor = System.Drawing.Color.White;
            this.optionsZoomButton.Appearance.Options.UseBackColor = true;
            this.optionsZoomButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.optionsZoomButton.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.optionsZoomButton.Location = new System.Drawing.Point(3, 3);
            this.optionsZoomButton.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.optionsZoomButton.LookAndFeel.UseDefaultLookAndFeel = false;
            this.optionsZoomButton.Name = "optionsZoomButton";
            this.optionsZoomButton.Size = new System.Drawing.Size(30, 25);
            this.optionsZoomButton.TabIndex = 0;
            this.optionsZoomButton.ToolTipController = this.defaultToolTipController;
            this.optionsZoomButton.Click += new System.EventHandler(this.optionsZoomButton_Click);
            // 
            // optionsRotateLeftButton
            // 
            this.optionsRotateLeftButton.Appearance.BackColor = System.Drawing.Color.White;
            this.optionsRotateLeftButton.Appearance.Options.UseBackColor = true;
            this.optionsRotateLeftButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.optionsRotateLeftButton.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.optionsRotateLeftButton.Location = new System.Drawing.Point(39, 3);
            this.optionsRotateLeftButton.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.optionsRotateLeftButton.LookAndFeel.UseDefaultLookAndFeel = false;
            this.optionsRotateLeftButton.Name = "optionsRotateLeftButton";
            this.optionsRotateLeftButton.Size = new System.Drawing.Size(30, 25);
            this.optionsRotateLeftButton.TabIndex = 1;
            this.optionsRotateLeftButton.ToolTipController = this.defaultToolTipController;
            this.optionsRotateLeftButton.Click += new System.EventHandler(this.optionsRotateLeftButton_Click);
            // 
            // optionsRotateRightButton
            // 
            this.optionsRotateRightButton.Appearance.BackColor = System.Drawing.Color.White;
            this.optionsRotateRightButton.Appearance.Options.UseBackColor = true;
            this.optionsRotateRightButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.optionsRotateRightButton.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.optionsRotateRightButton.Location = new System.Drawing.Point(75, 3);
            this.optionsRotateRightButton.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.optionsRotateRightButton.LookAndFeel.UseDefaultLookAndFeel = false;
            this.optionsRotateRightButton.Name = "optionsRotateRightButton";
            this.optionsRotateRightButton.Size = new System.Drawing.Size(30, 25);
            this.optionsRotateRightButton.TabIndex = 2;
            this.optionsRotateRightButton.ToolTipController = this.defaultToolTipController;
            this.optionsRotateRightButton.Click += new System.EventHandler(this.optionsRotateRightButton_Click);
            // 
            // optionsDeleteButton
            // 
            this.optionsDeleteButton.Appearance.BackColor = System.Drawing.Color.White;
            this.optionsDeleteButton.Appearance.Options.UseBackColor = true;
            this.optionsDeleteButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.optionsDeleteButton.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.optionsDeleteButton.Location = new System.Drawing.Point(111, 3);
            this.optionsDeleteButton.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.optionsDeleteButton.LookAndFeel.UseDefaultLookAndFeel = false;
            this.optionsDeleteButton.Name = "optionsDeleteButton";
            this.optionsDeleteButton.Size = new System.Drawing.Size(30, 25);
            this.optionsDeleteButton.TabIndex = 3;
            this.optionsDeleteButton.ToolTipController = this.defaultToolTipController;
            this.optionsDeleteButton.Click += new System.EventHandler(this.optionsDeleteButton_Click);
            // 
            // captureInputScannerContextMenu
            // 
            this.captureInputScannerContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.captureInputScannerColorContextMenu,
            this.captureInputScannerBWContextMenu,
            this.captureInputScannerGrayContextMenu,
            this.captureInputScannerSeparatorContextMenu,
            this.captureInputScannerSourceContextMenu});
            this.captureInputScannerContextMenu.Name = "captureInputScannerContextMenu";
            this.captureInputScannerContextMenu.Size = new System.Drawing.Size(152, 98);
            this.captureInputScannerContextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.captureInputScannerContextMenu_Opening);
            // 
            // captureInputScannerColorContextMenu
            // 
            this.captureInputScannerColorContextMenu.Name = "captureInputScannerColorContextMenu";
            this.captureInputScannerColorContextMenu.Size = new System.Drawing.Size(151, 22);
            this.captureInputScannerColorContextMenu.Text = "Colorido";
            this.captureInputScannerColorContextMenu.Click += new System.EventHandler(this.captureInputScannerColorContextMenu_Click);
            // 
            // captureInputScannerBWContextMenu
            // 
            this.captureInputScannerBWContextMenu.Name = "captureInputScannerBWContextMenu";
            this.captureInputScannerBWContextMenu.Size = new System.Drawing.Size(151, 22);
            this.captureInputScannerBWContextMenu.Text = "Preto e Branco";
            this.captureInputScannerBWContextMenu.Click += new System.EventHandler(this.captureInputScannerBWContextMenu_Click);
            // 
            // captureInputScannerGrayContextMenu
            // 
            this.captureInputScannerGrayContextMenu.Name = "captureInputScannerGrayContextMenu";
            this.captureInputScannerGrayContextMenu.Size = new System.Drawing.Size(151, 22);
            this.captureInputScannerGrayContextMenu.Text = "Tons de Cinza";
            this.captureInputScannerGrayContextMenu.Click += new System.EventHandler(this.captureInputScannerGrayContextMenu_Click);
            // 
            // captureInputScannerSeparatorContextMenu
            // 
            this.captureInputScannerSeparatorContextMenu.Name = "captureInputScannerSeparatorContextMenu";
            this.captureInputScannerSeparatorContextMenu.Size = new System.Drawing.Size(148, 6);
            // 
            // captureInputScannerSourceContextMenu
            // 
            this.captureInputScannerSourceContextMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.captureInputScannerSourceAutoContextMenu,
            this.captureInputScannerSourceSeparatorContextMenu,
            this.captureInputScannerSourceFlatbedContextMenu,
            this.captureInputScannerSourceFeederSimplexContextMenu,
            this.captureInputScannerSourceFeederDuplexContextMenu});
            this.captureInputScannerSourceContextMenu.Name = "captureInputScannerSourceContextMenu";
            this.captureInputScannerSourceContextMenu.Size = new System.Drawing.Size(151, 22);
            this.captureInputScannerSourceContextMenu.Text = "Origem";
            // 
            // captureInputScannerSourceAutoContextMenu
            // 
            this.captureInputScannerSourceAutoContextMenu.Name = "captureInputScannerSourceAutoContextMenu";
            this.captureInputScannerSourceAutoContextMenu.Size = new System.Drawing.Size(288, 22);
            this.captureInputScannerSourceAutoContextMenu.Text = "Automática";
            this.captureInputScannerSourceAutoContextMenu.Click += new System.EventHandler(this.captureInputScannerSourceAutoContextMenu_Click);
            // 
            // captureInputScannerSourceSeparatorContextMenu
            // 
            this.captureInputScannerSourceSeparatorContextMenu.Name = "captureInputScannerSourceSeparatorContextMenu";
            this.captureInputScannerSourceSeparatorContextMenu.Size = new System.Drawing.Size(285, 6);
            // 
            // captureInputScannerSourceFlatbedContextMenu
            // 
            this.captureInputScannerSourceFlatbedContextMenu.Name = "captureInputScannerSourceFlatbedContextMenu";
            this.captureInputScannerSourceFlatbedContextMenu.Size = new System.Drawing.Size(288, 22);
            this.captureInputScannerSourceFlatbedContextMenu.Text = "Mesa";
            this.captureInputScannerSourceFlatbedContextMenu.Click += new System.EventHandler(this.captureInputScannerSourceFlatbedContextMenu_Click);
            // 
            // captureInputScannerSourceFeederSimplexContextMenu
            // 
            this.captureInputScannerSourceFeederSimplexContextMenu.Name = "captureInputScannerSourceFeederSimplexContextMenu";
            this.captureInputScannerSourceFeederSimplexContextMenu.Size = new System.Drawing.Size(288, 22);
            this.captureInputScannerSourceFeederSimplexContextMenu.Text = "Alimentador (Digitalizar um lado)";
            this.captureInputScannerSourceFeederSimplexContextMenu.Click += new System.EventHandler(this.captureInputScannerSourceFeederSimplexContextMenu_Click);
            // 
            // captureInputScannerSourceFeederDuplexContextMenu
            // 
            this.captureInputScannerSourceFeederDuplexContextMenu.Name = "captureInputScannerSourceFeederDuplexContextMenu";
            this.captureInputScannerSourceFeederDuplexContextMenu.Size = new System.Drawing.Size(288, 22);
            this.captureInputScannerSourceFeederDuplexContextMenu.Text = "Alimentador (Digitalizar ambos os lados)";
            this.captureInputScannerSourceFeederDuplexContextMenu.Click += new System.EventHandler(this.captureInputScannerSourceFeederDuplexContextMenu_Click);
            // 
            // viewActionsTableLayoutPanel
            // 
            this.viewActionsTableLayoutPanel.AutoSize = true;
            this.viewActionsTableLayoutPanel.ColumnCount = 5;
            this.viewActionsTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.viewActionsTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.viewActionsTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.viewActionsTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.viewActionsTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.viewActionsTableLayoutPanel.Controls.Add(this.separatorLabelControl, 1, 0);
            this.viewActionsTableLayoutPanel.Controls.Add(this.clearButton, 3, 1);
            this.viewActionsTableLayoutPanel.Controls.Add(this.sendButton, 2, 1);
            this.viewActionsTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.viewActionsTableLayoutPanel.Location = new System.Drawing.Point(0, 437);
            this.viewActionsTableLayoutPanel.Name = "viewActionsTableLayoutPanel";
            this.viewActionsTableLayoutPanel.RowCount = 3;
            this.viewActionsTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.viewActionsTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.viewActionsTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.viewActionsTableLayoutPanel.Size = new System.Drawing.Size(816, 50);
            this.viewActionsTableLayoutPanel.TabIndex = 35;
            // 
            // separatorLabelControl
            // 
            this.separatorLabelControl.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.viewActionsTableLayoutPanel.SetColumnSpan(this.separatorLabelControl, 4);
            this.separatorLabelControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.separatorLabelControl.LineVisible = true;
            this.separatorLabelControl.Location = new System.Drawing.Point(8, 3);
            this.separatorLabelControl.Name = "separatorLabelControl";
            this.separatorLabelControl.Size = new System.Drawing.Size(805, 4);
            this.separatorLabelControl.TabIndex = 0;
            // 
            // clearButton
            // 
            this.clearButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.clearButton.Location = new System.Drawing.Point(664, 13);
            this.clearButton.Name = "clearButton";
            this.clearButton.Size = new System.Drawing.Size(144, 29);
            this.clearButton.TabIndex = 2;
            this.clearButton.Text = "&Limpar";
            this.clearButton.ToolTipController = this.defaultToolTipController;
            this.clearButton.Click += new System.EventHandler(this.clearButton_Click);
            // 
            // sendButton
            // 
            this.sendButton.Appearance.BackColor = CybeTro.Capture.Views.Capture.Controls.CaptureButton.PrimaryColor;
            this.sendButton.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.sendButton.Appearance.ForeColor = System.Drawing.Color.White;
            this.sendButton.Appearance.Options.UseBackColor = true;
            this.sendButton.Appearance.Options.UseFont = true;
            this.sendButton.Appearance.Options.UseForeColor = true;
            this.sendButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sendButton.Location = new System.Drawing.Point(514, 13);
            this.sendButton.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.sendButton.LookAndFeel.UseDefaultLookAndFeel = false;
            this.sendButton.Name = "sendButton";
            this.sendButton.Size = new System.Drawing.Size(144, 29);
            this.sendButton.TabIndex = 1;
            this.sendButton.Text = "&Enviar";
            this.sendButton.ToolTipController = this.defaultToolTipController;
            this.sendButton.Click += new System.EventHandler(this.sendButton_Click);
            // 
            // CapturePageView
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.Controls.Add(this.contentSplitContainer);
            this.Controls.Add(this.viewActionsTableLayoutPanel);
            this.Name = "CapturePageView";
            this.Size = new System.Drawing.Size(816, 487);
            this.Load += new System.EventHandler(this.CapturePageView_Load);
            this.Enter += new System.EventHandler(this.CapturePageView_Enter);
            ((System.ComponentModel.ISupportInitialize)(this.contentSplitContainer)).EndInit();
            this.contentSplitContainer.ResumeLayout(false);
            this.indexTableLayoutPanel.ResumeLayout(false);
            this.indexTableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.docTreeSourceLookUpEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.docTreeClassLookUpEdit.Properties)).EndInit();
            this.captureTableLayoutPanel.ResumeLayout(false);
            this.captureTableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fileContentPanel)).EndInit();
            this.fileContentPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.fileContentBackgroundSplitContainer)).EndInit();
            this.fileContentBackgroundSplitContainer.ResumeLayout(false);
            this.fileContentTableLayoutPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.fileContentSplitContainer)).EndInit();
            this.fileContentSplitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.typeSelectorListBox)).EndInit();
            this.fileContentUnclassifiedTableLayoutPanel.ResumeLayout(false);
            this.captureInputTableLayoutPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.batchScanCheckBox.Properties)).EndInit();
            this.batchScanPageTableLayoutPanel.ResumeLayout(false);
            this.batchScanPageTableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.batchScanPageEdit.Properties)).EndInit();
            this.optionsTableLayoutPanel.ResumeLayout(false);
            this.captureInputScannerContextMenu.ResumeLayout(false);
            this.viewActionsTableLayoutPanel.ResumeLayout(false);
            this.viewActionsTableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
