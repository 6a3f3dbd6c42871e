/*
 * Keeps the capture page's controls in step with the settings rules, the attached devices and the
 * captured-file state held in _data. UpdateUI sets button visibility and enabled states from the
 * rules and device objects, and UpdateFilesUI rebuilds the classified thumbnail list for the
 * current type while syncing the unclassified list. UpdateFilesOrder writes the on-screen
 * positions back into each file's Order, which the next rebuild sorts by. Event handlers for
 * selection, drag-drop, keys and type-list drawing call into these methods and into
 * InsertCapturedFiles, Delete and the rotate methods. LoadFilesFromPrinter moves printed output
 * into the profile's pickup folder before inserting it, and the scanner-source menu handlers store
 * the chosen source in the active profile and save it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Manina.Windows.Forms;
using CybeTro.Capture.Core.Log;
using CybeTro.Capture.Core.Model;
using CybeTro.Capture.Data;
using CybeTro.Capture.Views;
using CybeTro.Capture.Views.Capture;

namespace CybeTro.Capture.Views.Capture
{
    /// <summary>
    /// User control to recordset class file input.
    /// </summary>
    public partial class CapturePageView
    {
        /// <summary>
        /// Recomputes every input button, scanner menu item, option button and split panel from
        /// Settings.Instance.Rules, the device objects and the current selection, so it can be
        /// called after any change. Order matters for batch scan: its visibility first copies the
        /// scanner button, may then be hidden by the missing-scanner or multi-type branches, and
        /// only at the end is Checked cleared and the page editor disabled, so a hidden checkbox
        /// never leaves batch mode checked.
        /// </summary>
        private void UpdateUI()
        {
            Settings settings = Settings.Instance;

            this.captureInputFileButton.Visible = settings.Rules.AllowAttachments;
            // The scanner button needs at least one scan mode allowed, a scanner object and at
            // least one reported pixel type; Any() on an empty PixelTypes keeps it hidden.
            this.captureInputScannerButton.Visible = (settings.Rules.AllowBWScan
                                                      || settings.Rules.AllowGrayScan
                                                      || settings.Rules.AllowColorScan)
                                                     && _scanner != null
                                                     && _scanner.PixelTypes.Any();
            this.batchScanCheckBox.Visible = this.captureInputScannerButton.Visible;
            // A scan mode is allowed but no usable scanner is present, so the message label is
            // shown and both scanner controls are forced hidden.
            if (settings.Rules.AllowBWScan || settings.Rules.AllowGrayScan || settings.Rules.AllowColorScan)
            {
                if (_scanner == null || _scanner.PixelTypes.Any() == false)
                {
                    this.captureMsgLabel.Visible = true;
                    this.captureInputScannerButton.Visible = false;
                    this.batchScanCheckBox.Visible = false;
                }
            }
            this.captureInputWebcamButton.Visible = settings.Rules.AllowWebCam && _webcam != null;
            this.captureInputFingerprintButton.Visible = settings.Rules.AllowFingerprint && _fingerprint != null;

            // Each colour-mode item is enabled only when that mode is allowed and some reported
            // pixel type's Text names the matching EODeviceSupportedPixelTypes member. IsDefined
            // runs first so Enum.Parse never sees an unknown text and throws; for example, a Text
            // of "Gray" enables only the gray item.
            this.captureInputScannerColorContextMenu.Enabled =
                settings.Rules.AllowColorScan
                && _scanner != null
                && _scanner.PixelTypes.Where(s => Enum.IsDefined(typeof(EODeviceSupportedPixelTypes), s.Text) && (EODeviceSupportedPixelTypes)Enum.Parse(typeof(EODeviceSupportedPixelTypes), s.Text) == EODeviceSupportedPixelTypes.Color).Any();
            this.captureInputScannerGrayContextMenu.Enabled =
                settings.Rules.AllowGrayScan
                && _scanner != null
                && _scanner.PixelTypes.Where(s => Enum.IsDefined(typeof(EODeviceSupportedPixelTypes), s.Text) && EODeviceSupportedPixelTypes.Gray == (EODeviceSupportedPixelTypes)Enum.Parse(typeof(EODeviceSupportedPixelTypes), s.Text)).Any();
            this.captureInputScannerBWContextMenu.Enabled =
                settings.Rules.AllowBWScan
                && _scanner != null
                && _scanner.PixelTypes.Where(s => Enum.IsDefined(typeof(EODeviceSupportedPixelTypes), s.Text) && EODeviceSupportedPixelTypes.BW == (EODeviceSupportedPixelTypes)Enum.Parse(typeof(EODeviceSupportedPixelTypes), s.Text)).Any();
            // Source items follow the scanner's capabilities, and duplex needs both a feeder and
            // duplex support.
            this.captureInputScannerSourceFlatbedContextMenu.Enabled = _scanner != null && _scanner.HasFlatbed;
            this.captureInputScannerSourceFeederSimplexContextMenu.Enabled = _scanner != null && _scanner.HasFeeder;
            this.captureInputScannerSourceFeederDuplexContextMenu.Enabled = _scanner != null && _scanner.HasFeeder && _scanner.HasDuplex;

            // Zoom needs exactly one selected image, rotation accepts any number of selected
            // images, and delete only needs some selection, image or not.
            bool isImageSelection = IsImageSelection();
            this.optionsZoomButton.Enabled = isImageSelection && this.fileContentClassifiedFileListView.SelectedItems.Count.Equals(1);
            this.optionsRotateLeftButton.Enabled = isImageSelection;
            this.optionsRotateRightButton.Enabled = isImageSelection;
            this.optionsDeleteButton.Enabled = this.fileContentClassifiedFileListView.SelectedItems.Any();

            // With more than one type the type selector is shown beside the files, and batch scan
            // is hidden. With one type or none, only Panel2 of the content split and Panel1 of the
            // background split remain.
            if (_data.Types.Count > 1)
            {
                fileContentSplitContainer.PanelVisibility = DevExpress.XtraEditors.SplitPanelVisibility.Both;
                fileContentBackgroundSplitContainer.PanelVisibility = DevExpress.XtraEditors.SplitPanelVisibility.Both;
                this.batchScanCheckBox.Visible = false;
            }
            else
            {
                fileContentSplitContainer.PanelVisibility = DevExpress.XtraEditors.SplitPanelVisibility.Panel2;
                fileContentBackgroundSplitContainer.PanelVisibility = DevExpress.XtraEditors.SplitPanelVisibility.Panel1;
            }

            if (!batchScanCheckBox.Visible)
            {
                batchScanCheckBox.Checked = false;
            }
            this.batchScanPageTableLayoutPanel.Visible = batchScanCheckBox.Visible;
            this.batchScanPageEdit.Enabled = batchScanCheckBox.Checked;
            this.batchScanPageLabel.Enabled = batchScanPageEdit.Enabled;
        }
        /// <summary>
        /// Returns early when there are no types, because no type can be chosen. Otherwise the
        /// shown type is SelectedType or, if that is null, the first type. Files are visited in
        /// ascending Order, so the classified list shows the sequence last written by
        /// UpdateFilesOrder.
        /// </summary>
        private void UpdateFilesUI()
        {
            if (this._data.Types.Count == 0)
            {
                return;
            }

            this.Cursor = Cursors.WaitCursor;
            EOType selectedType = this._data.SelectedType ?? this._data.Types.FirstOrDefault();

            // Only the classified list is cleared here. The unclassified list keeps its items (and
            // their selection); the loop below adds the unclassified files it does not show yet.
            this.fileContentClassifiedFileListView.Items.Clear();

            foreach (var item in _data.Files.OrderBy(p => p.Order))
            {
                // Files without a folder belong in the unclassified list and are added only if no
                // item there has the same file name, so repeated refreshes create no duplicates.
                if (item.Folder == null)
                {
                    if (!this.fileContentUnclassifiedFileListView.Items.Any(i => i.FileName == item.FileName))
                        this.fileContentUnclassifiedFileListView.Items.Add(new ImageListViewItem(item.FileName), this._imageListViewItemDefaultAdapter);
                    continue;
                }

                // Files assigned to a type other than the shown one are left out of both lists.
                if (item.Folder != null && item.Folder == selectedType)
                {
                    this.fileContentClassifiedFileListView.Items.Add(new ImageListViewItem(item.FileName), this._imageListViewItemDefaultAdapter);
                    continue;
                }
            }

            // Walks backwards so RemoveAt does not shift items that are still to be checked.
            for (int i = this.fileContentUnclassifiedFileListView.Items.Count - 1; i >= 0; i--)
            {
                ImageListViewItem imageListViewItem = this.fileContentUnclassifiedFileListView.Items[i];
                CapturePageData.FileCaptured findFile = _data.Files.GetFileCaptureItem(imageListViewItem.FileName);
                // Drops unclassified items whose file has since been given a folder or is no
                // longer in _data.Files.
                if ((findFile != null && findFile.Folder != null) || (findFile == null))
                {
                    this.fileContentUnclassifiedFileListView.Items.RemoveAt(i);
                }
            }
            this.Cursor = Cursors.Default;
        }
        /// <summary>
        /// While batch scan is on, the webcam, fingerprint and file buttons are disabled. When it
        /// is off, the checkbox and _data.IsBatchScan are both cleared. In either case the checkbox
        /// stays enabled and the page editor follows its Checked state.
        /// </summary>
        private void UpdateBatchScan(bool batchScanChecked)
        {
            this.captureInputWebcamButton.Enabled = !batchScanChecked;
            this.captureInputFingerprintButton.Enabled = !batchScanChecked;
            this.captureInputFileButton.Enabled = !batchScanChecked;
            this.batchScanCheckBox.Enabled = true;
            if (!batchScanChecked)
            {
                batchScanCheckBox.Checked = false;
                _data.IsBatchScan = false;
            }

            this.batchScanPageEdit.Enabled = batchScanCheckBox.Checked;
            this.batchScanPageLabel.Enabled = batchScanPageEdit.Enabled;
        }
        /// <summary>
        /// Copies each classified item's list index into the matching file's Order, so after a drag
        /// that moves a file to the front it gets Order 0 and keeps that place on the next
        /// UpdateFilesUI. Items with no matching file are skipped, and their index is not reused.
        /// </summary>
        private void UpdateFilesOrder()
        {
            for (int i = 0; i < this.fileContentClassifiedFileListView.Items.Count; i++)
            {
                ImageListViewItem imageListViewItem = this.fileContentClassifiedFileListView.Items[i];
                CapturePageData.FileCaptured fileCaptured = _data.Files.GetFileCaptureItem(imageListViewItem.FileName);
                if (fileCaptured != null)
                {
                    fileCaptured.Order = i;
                }
            }
        }
        private void fileContentClassifiedFileListView_SelectionChanged(object sender, EventArgs e)
        {
            UpdateUI();
        }
        /// <summary>
        /// Returns false for an empty selection or when any selected item maps to a file whose
        /// IsSupportedImageFile is false. A selected item with no matching file counts as an image.
        /// SingleOrDefault throws if two captured files share a name.
        /// </summary>
        private bool IsImageSelection()
        {
            if (this.fileContentClassifiedFileListView.SelectedItems.Any() == false)
            {
                return false;
            }

            foreach (ImageListViewItem item in this.fileContentClassifiedFileListView.SelectedItems)
            {
                CapturePageData.FileCaptured file = _data.Files.Where(f => f.FileName.Equals(item.FileName)).SingleOrDefault();
                if (file != null && file.IsSupportedImageFile == false)
                {
                    return false;
                }
            }

            return true;
        }
        /// <summary>
        /// Opens the preview for the double-clicked file when it is still in _data.Files; the wait
        /// cursor covers the time the preview takes to open.
        /// </summary>
        private void fileContentClassifiedFileListView_ItemDoubleClick(object sender, ItemClickEventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;

            CapturePageData.FileCaptured file = _data.Files.Where(f => f.FileName.Equals(e.Item.FileName)).SingleOrDefault();
            if (file != null)
            {
                file.ShowFilePreview();
            }

            this.Cursor = Cursors.Default;
        }
        /// <summary>
        /// Passes the current checked state to UpdateBatchScan, so the other inputs are re-enabled
        /// only if batch scan is off. It then resets the definition data and refreshes controls
        /// before files, matching the order used elsewhere.
        /// </summary>
        private void clearButton_Click(object sender, EventArgs e)
        {
            UpdateBatchScan(batchScanCheckBox.Checked);
            ResetDefinitionData(true);

            UpdateUI();
            UpdateFilesUI();
        }
        /// <summary>
        /// Every drag over the type list is offered as a copy; non-file data is rejected only when
        /// dropped.
        /// </summary>
        private void typeSelectorListBox_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Copy;
        }
        /// <summary>
        /// Accepts only file drops. The drop point arrives in screen coordinates and is converted
        /// to list-box client coordinates to find the type under the cursor, and a drop on empty
        /// space (index -1) is ignored.
        /// </summary>
        private void typeSelectorListBox_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop, false) == false)
            {
                e.Effect = DragDropEffects.None;
                return;
            }

            var listBox = sender as DevExpress.XtraEditors.ListBoxControl;

            Point dropPoint = new Point(e.X, e.Y);
            dropPoint = listBox.PointToClient(dropPoint);
            int itemIndex = listBox.IndexFromPoint(dropPoint);
            if (itemIndex > -1)
            {
                int typeId = 0;
                // If the item value is not an integer, TryParse leaves typeId at 0. The lookup
                // then yields whatever type has Id 0, or null, and that is passed to
                // InsertCapturedFiles.
                Int32.TryParse(listBox.GetItemValue(itemIndex).ToString(), out typeId);
                var type = this._data.Types.Where(item => item.Id == typeId).SingleOrDefault();

                string[] droppedFileNames = (string[])e.Data.GetData(DataFormats.FileDrop);
                InsertCapturedFiles(droppedFileNames, type);
            }

        }
        /// <summary>
        /// Sets SelectedType from the selected item's integer value, or to null when nothing is
        /// selected, then rebuilds the file lists. With a null selection UpdateFilesUI shows the
        /// first type.
        /// </summary>
        private void typeSelectorListBox_SelectedValueChanged(object sender, EventArgs e)
        {
            var listBox = sender as DevExpress.XtraEditors.ListBoxControl;

            int itemIndex = listBox.SelectedIndex;
            if (itemIndex > -1)
            {
                int typeId = 0;
                Int32.TryParse(listBox.GetItemValue(itemIndex).ToString(), out typeId);

                this._data.SelectedType = this._data.Types.Where(item => item.Id == typeId).SingleOrDefault();
            }
            else
            {
                this._data.SelectedType = null;
            }

            UpdateFilesUI();
        }
        /// <summary>
        /// Dropped files go through InsertCapturedFiles into the selected type at the drop
        /// position, instead of being added directly to the list.
        /// </summary>
        private void fileContentClassifiedFileListView_DropFiles(object sender, DropFileEventArgs e)
        {
            e.Cancel = true; //Do not allow inserted file to be placed on Question File list
            InsertCapturedFiles(e.FileNames, this._data.SelectedType, e.Index);
        }

        public void LoadFiles()
        {
        }
        /// <summary>
        /// Collects the files moved into the pickup folder and passes them to InsertCapturedFiles
        /// in one call, or makes no call if none were moved. Each destination goes through
        /// NextAvailableFileName, so a name that already exists in the pickup folder gets another
        /// name instead of failing the move.
        /// </summary>
        internal void LoadFilesFromPrinter()
        {
            List<string> addedFiles = new List<string>();

            UserProfile activeProfile = UserProfiles.Instance.ActiveProfile;
            switch (Settings.Instance.Printers.Info)
            {
                // NovaPDF and any unlisted printer type take every file in the printer folder; a
                // file that cannot be moved is logged and left in place.
                case Settings.PrinterInfo.PrinterDeviceInfo.NovaPDF:
                default:
                    {
                        foreach (string printedFile in Directory.GetFiles(activeProfile.ImagePrinterFolder, "*.*"))
                        {
                            string destinationFile = ProgramFileUtils.NextAvailableFileName(Path.Combine(activeProfile.ImagePickupFolder, Path.GetFileName(printedFile)));
                            try
                            {
                                File.Move(printedFile, destinationFile);
                                addedFiles.Add(destinationFile);
                            }
                            catch (Exception)
                            {
                                Log.WriteWarning(Instances.InstancesLoad.InstanceSelected.InstanceName, String.Format("Unable to move file from '{0}' to user pickup folder.", printedFile));
                            }
                        }
                        break;
                    }
                // ActMask output is described by .ini files. Only files whose Info section names
                // the current Windows user, compared case-insensitively, are processed. Their PDF
                // section's FileCount gives the number of File entries, so a count of 2 reads
                // File0 and File1, and entries that are empty or point to missing files are
                // skipped.
                case Settings.PrinterInfo.PrinterDeviceInfo.ActMask:
                    {
                        foreach (string iniFile in Directory.GetFiles(activeProfile.ImagePrinterFolder, "*.ini"))
                        {
                            using (System.IO.TextReader textReader = new StreamReader(iniFile, Encoding.Default))
                            {
                                Nini.Config.IConfigSource source = new Nini.Config.IniConfigSource(textReader);
                                if (source.Configs["Info"] != null)
                                {
                                    string user = source.Configs["Info"].GetString("UserName");
                                    string computer = source.Configs["Info"].GetString("ComputerName");
                                    if (!String.IsNullOrEmpty(user) && user.Equals(Environment.UserName, StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        int printedFileCount = source.Configs["PDF"].GetInt("FileCount");
                                        for (int fileIndex = 0; fileIndex < printedFileCount; fileIndex++)
                                        {
                                            string printedDocumentFile = source.Configs["PDF"].GetString(String.Format("File{0}", fileIndex));
                                            if (!String.IsNullOrEmpty(printedDocumentFile) && File.Exists(printedDocumentFile))
                                            {
                                                string destinationFile = ProgramFileUtils.NextAvailableFileName(Path.Combine(activeProfile.ImagePickupFolder, Path.GetFileName(printedDocumentFile)));
                                                try
                                                {
                                                    File.Move(printedDocumentFile, destinationFile);
                                                    addedFiles.Add(destinationFile);
                                                }
                                                catch (Exception)
                                                {
                                                    Log.WriteWarning(Instances.InstancesLoad.InstanceSelected.InstanceName, String.Format("Unable to move file from '{0}' to user pickup folder.", printedDocumentFile));
                                                }
                                            }
                                        }
                                        // The .ini is removed once its files are handled, and
                                        // errors from the removal are ignored. An .ini without an
                                        // Info section is deleted, while one belonging to another
                                        // user is left for that user.
                                        try
                                        {
                                            File.Delete(iniFile);
                                        }
                                        catch (Exception)
                                        {
                                        }
                                    }
                                }
                                else
                                {
                                    // Delete because ini file is not valid
                                    File.Delete(iniFile);
                                }
                            }
                        }
                        break;
                    }
            }

            if (addedFiles.Count > 0)
            {
                InsertCapturedFiles(addedFiles);
            }

        }
        /// <summary>
        /// Rebinds only when a different post is passed in, so reloading the current post keeps its
        /// captured state. After the bindings are set up, binding is resumed and the sources are
        /// reset so bound controls show the new data.
        /// </summary>
        internal void LoadDataFromPost(PostDefinition post)
        {
            if (post != _data.Post)
            {
                InitializeDataBindings(post);
                _dataBindingSource.ResumeBinding();
                _sourcesBindingSource.ResetBindings(false);
            }
        }

        /// <summary>
        /// Owner-draws each type entry. Required classifier types are drawn in red. Types with
        /// captured files are drawn in bold with their count, for example "Letters (3)" when three
        /// files have that folder. The text is inset one pixel inside the bounds, and a focus
        /// rectangle is drawn for the selected item only while the list has focus. If anything
        /// throws, including the int cast of the item value, Handled is set false so the list box
        /// draws the item itself.
        /// </summary>
        private void typeSelectorListBox_DrawItem(object sender, DevExpress.XtraEditors.ListBoxDrawItemEventArgs e)
        {
            try
            {
                int typeId = (int)typeSelectorListBox.GetItemValue(e.Index);
                string typeDescription = typeSelectorListBox.GetItemText(e.Index);

                Brush textBrush = this._data.Types.Where(p => p.Mode == EOTypeMode.Classifier && p.Id == typeId && p.Required).Any()
                    ? Brushes.Red
                    : e.Appearance.GetForeBrush(e.Cache);

                int totalCaptured = this._data.Files.Where(p => p.Folder != null && p.Folder.Id == typeId).Count();

                Rectangle rectangle = new Rectangle(e.Bounds.X + 1, e.Bounds.Y + 1, e.Bounds.Width - 2, e.Bounds.Height - 2);

                e.Appearance.DrawBackground(e.Cache, e.Bounds);

                if (totalCaptured > 0)
                {
                    using (Font boldFont = new Font(e.Appearance.Font.Name, e.Appearance.Font.Size, FontStyle.Bold))
                    {
                        e.Cache.DrawString(
                            string.Format("{0} ({1})", typeDescription, totalCaptured),
                            boldFont, textBrush,
                            rectangle, e.Appearance.GetStringFormat());
                    }
                }
                else
                {
                    e.Cache.DrawString(typeDescription, e.Appearance.Font, textBrush, rectangle, e.Appearance.GetStringFormat());
                }

                if (((e.State) & DrawItemState.Selected) == DrawItemState.Selected && typeSelectorListBox.Focused)
                {
                    ControlPaint.DrawFocusRectangle(e.Graphics, e.Bounds);
                }

                e.Handled = true;
            }
            catch (Exception)
            {
                e.Handled = false;
            }
        }
        /// <summary>
        /// Plain Delete calls Delete(false) and Shift+Delete calls Delete(true); Shift+Left and
        /// Shift+Right rotate the selection. Any other combination is left to the list view.
        /// </summary>
        private void fileContentClassifiedFileListView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Modifiers == Keys.None && e.KeyCode == Keys.Delete)
            {
                Delete(false);
                return;
            }
            if (e.Modifiers == Keys.Shift && e.KeyCode == Keys.Delete)
            {
                Delete(true);
                return;
            }
            if (e.Modifiers == Keys.Shift && e.KeyCode == Keys.Left)
            {
                RotateLeft();
                return;
            }
            if (e.Modifiers == Keys.Shift && e.KeyCode == Keys.Right)
            {
                RotateRight();
                return;
            }
        }
        /// <summary>
        /// Repaints the type list so the per-type counts drawn by DrawItem stay current. Adds and
        /// removes also renumber Order so stored positions match the list.
        /// </summary>
        private void fileContentClassifiedFileListView_ItemCollectionChanged(object sender, ItemCollectionChangedEventArgs e)
        {
            this.typeSelectorListBox.Invalidate();
            if (e.Action == CollectionChangeAction.Add)
            {
                UpdateFilesOrder();
                return;
            }
            if (e.Action == CollectionChangeAction.Remove)
            {
                UpdateFilesOrder();
                return;
            }
        }
        /// <summary>
        /// Any Delete press, whatever the modifiers, calls Delete(true, true) for the unclassified
        /// list.
        /// </summary>
        private void fileContentUnclassifiedFileListView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                Delete(true, true);
                return;
            }
        }
        /// <summary>
        /// Keeps unclassified thumbnails square and as tall as the list allows, leaving room for
        /// two text lines plus 5 pixels. With a height of 120 and a font height of 15, that
        /// reserves 35 and gives 85×85. When the result would be zero or negative, the size is left
        /// unchanged.
        /// </summary>
        private void fileContentUnclassifiedFileListView_ClientSizeChanged(object sender, EventArgs e)
        {
            int listViewHeight = this.fileContentUnclassifiedFileListView.DisplayRectangle.Height;
            int sizeTextLabel = this.fileContentUnclassifiedFileListView.Font.Height * 2 + 5;
            if (listViewHeight - sizeTextLabel > 0)
                this.fileContentUnclassifiedFileListView.ThumbnailSize = new Size(listViewHeight - sizeTextLabel, listViewHeight - sizeTextLabel);
        }

        private void fileContentClassifiedFileListView_Leave(object sender, EventArgs e)
        {
        }
        private void fileContentUnclassifiedFileListView_Leave(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// The four source handlers work alike: if the selected class's DocumentSource differs from
        /// the chosen one, the value is set on the class with the same Code in the active profile's
        /// definitions and the profile is saved. This one stores Auto.
        /// </summary>
        private void captureInputScannerSourceAutoContextMenu_Click(object sender, EventArgs e)
        {
            UserProfile profile = UserProfiles.Instance.ActiveProfile;

            // Verifica se o valor é diferente do atual
            if (_data.SelectedClass.DocumentSource != EODeviceSupportedSourceTypes.Auto)
            {
                // Atualiza
                profile.Definitions.Classes.Where(p => p.Code == _data.SelectedClass.Code).SingleOrDefault().DocumentSource = EODeviceSupportedSourceTypes.Auto;
                // Salva perfil
                profile.Save();
            }
        }
        /// <summary>
        /// Stores Flatbed as the source, by the same steps as the Auto handler.
        /// </summary>
        private void captureInputScannerSourceFlatbedContextMenu_Click(object sender, EventArgs e)
        {
            UserProfile profile = UserProfiles.Instance.ActiveProfile;

            // Verifica se o valor é diferente do atual
            if (_data.SelectedClass.DocumentSource != EODeviceSupportedSourceTypes.Flatbed)
            {
                // Atualiza
                profile.Definitions.Classes.Where(p => p.Code == _data.SelectedClass.Code).SingleOrDefault().DocumentSource = EODeviceSupportedSourceTypes.Flatbed;
                // Salva perfil
                profile.Save();
            }
        }
        /// <summary>
        /// Stores FeederSimplex as the source, by the same steps as the Auto handler.
        /// </summary>
        private void captureInputScannerSourceFeederSimplexContextMenu_Click(object sender, EventArgs e)
        {
            UserProfile profile = UserProfiles.Instance.ActiveProfile;

            // Verifica se o valor é diferente do atual
            if (_data.SelectedClass.DocumentSource != EODeviceSupportedSourceTypes.FeederSimplex)
            {
                // Atualiza
                profile.Definitions.Classes.Where(p => p.Code == _data.SelectedClass.Code).SingleOrDefault().DocumentSource = EODeviceSupportedSourceTypes.FeederSimplex;
                // Salva perfil
                profile.Save();
            }
        }
        /// <summary>
        /// Stores FeederDuplex as the source, by the same steps as the Auto handler.
        /// </summary>
        private void captureInputScannerSourceFeederDuplexContextMenu_Click(object sender, EventArgs e)
        {
            UserProfile profile = UserProfiles.Instance.ActiveProfile;

            // Verifica se o valor é diferente do atual
            if (_data.SelectedClass.DocumentSource != EODeviceSupportedSourceTypes.FeederDuplex)
            {
                // Atualiza
                profile.Definitions.Classes.Where(p => p.Code == _data.SelectedClass.Code).SingleOrDefault().DocumentSource = EODeviceSupportedSourceTypes.FeederDuplex;
                // Salva perfil
                profile.Save();
            }
        }
    }
}
