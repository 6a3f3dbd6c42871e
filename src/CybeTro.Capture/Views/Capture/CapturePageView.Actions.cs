/*
 * Handles the capture page's actions. Each input (scanner, webcam, fingerprint reader, local
 * files) ends in InsertCapturedFiles, which moves or copies the files into the batch folder,
 * registers them in _data.Files, renumbers their type's order and reads barcodes of new pages.
 * Scanner and webcam run through RunCaptureWorker, which disables the input panel while the worker
 * runs and inserts the result's files when it finishes. Deleting and rotating act on the list
 * views' selection and on the files on disk. The batch manager handlers answer upload questions
 * and reset the page after a send, and every change ends with UpdateUI and UpdateFilesUI.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Manina.Windows.Forms;
using CybeTro.Capture.Core.Async;
using CybeTro.Capture.Core.Async.Events;
using CybeTro.Capture.Core.Async.Worker;
using CybeTro.Capture.Core.Globalization;
using CybeTro.Capture.Core.Log;
using CybeTro.Capture.Core.Model;
using CybeTro.Capture.Views.Capture.Controls;
using CybeTro.Capture.Workers;
using CybeTro.Capture.Workers.Capture;

namespace CybeTro.Capture.Views.Capture
{
    /// <summary>
    /// Ações da página de captura: as entradas (scanner, webcam, leitor de digitais, arquivo), a
    /// inserção, exclusão e rotação dos arquivos, as listas dos índices e o retorno do envio.
    /// </summary>
    public partial class CapturePageView
    {
        /// <summary>
        /// Disposes components only on an explicit dispose (disposing true); the base class then
        /// releases the control itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Index lists

        private void indexDynamicInput_OnIndexListBoxBinding(object sender, IndexListBoxBindingEventArgs e)
        {
            // The list box definition is looked up in the active profile by the index's ListBoxId;
            // with no match the handler sets null.
            e.ListBox = UserProfiles.Instance.ActiveProfile.Definitions.ListBoxes.FirstOrDefault(l => l.Id == e.Index.ListBoxId);
        }

        private void indexDynamicInput_OnIndexLinkedListBoxBinding(object sender, IndexLinkedListBoxBindingEventArgs e)
        {
            // Same lookup for linked list boxes, by LinkedListBoxId, giving null when no
            // definition matches.
            e.LinkedListBox = UserProfiles.Instance.ActiveProfile.Definitions.LinkedListBoxes.FirstOrDefault(l => l.Id == e.Index.LinkedListBoxId);
        }

        private void indexDynamicInput_OnIndexLinkedListBoxRelationsBinding(object sender, IndexLinkedListBoxRelationsBindingEventArgs e)
        {
            // Collects every relation whose ChildId is the linked list box being bound, so a box
            // with no relations gets an empty list rather than null.
            e.Relations = UserProfiles.Instance.ActiveProfile.Definitions.LinkedListBoxesRelations.Where(r => r.ChildId == e.LinkedListBox.Id).ToList();
        }

        private void indexDynamicInput_OnTypeListBinding(object sender, TypeListBindingEventArgs e)
        {
            // Hands over _data.Types itself, so the index editor and InsertCapturedFiles see the
            // same type list.
            e.Types = _data.Types;
        }

        #endregion

        #region Capture inputs

        private void captureInputScannerButton_Click(object sender, EventArgs e)
        {
            // Without a selected class it falls back to color, but Scan then warns about the
            // invalid class and scans nothing.
            if (_data.SelectedClass != null)
            {
                Scan(_data.SelectedClass.DocumentPixelType);
            }
            else
            {
                Scan(EODeviceSupportedPixelTypes.Color);
            }
        }

        private void captureInputScannerButton_ShowDropDownControl(object sender, ShowDropDownControlEventArgs e)
        {
            // Opens the menu just under the button: x 0, y the button's height.
            captureInputScannerContextMenu.Show(captureInputScannerButton, 0, captureInputScannerButton.Height);
        }

        private void captureInputScannerContextMenu_Opening(object sender, CancelEventArgs e)
        {
            // The paper source is kept on the selected class.
            EOClass documentClass = _data.SelectedClass;
            // Without a class the source submenu is disabled and no source is checked; with one,
            // only the item equal to its DocumentSource is checked.
            captureInputScannerSourceContextMenu.Enabled = documentClass != null;
            captureInputScannerSourceAutoContextMenu.Checked = documentClass != null && documentClass.DocumentSource == EODeviceSupportedSourceTypes.Auto;
            captureInputScannerSourceFlatbedContextMenu.Checked = documentClass != null && documentClass.DocumentSource == EODeviceSupportedSourceTypes.Flatbed;
            captureInputScannerSourceFeederSimplexContextMenu.Checked = documentClass != null && documentClass.DocumentSource == EODeviceSupportedSourceTypes.FeederSimplex;
            captureInputScannerSourceFeederDuplexContextMenu.Checked = documentClass != null && documentClass.DocumentSource == EODeviceSupportedSourceTypes.FeederDuplex;
        }

        private void captureInputScannerColorContextMenu_Click(object sender, EventArgs e)
        {
            Scan(EODeviceSupportedPixelTypes.Color);
        }

        private void captureInputScannerBWContextMenu_Click(object sender, EventArgs e)
        {
            Scan(EODeviceSupportedPixelTypes.BW);
        }

        private void captureInputScannerGrayContextMenu_Click(object sender, EventArgs e)
        {
            Scan(EODeviceSupportedPixelTypes.Gray);
        }

        /// <summary>
        /// Digitaliza no tipo de pixel pedido, com o arquivo, a origem do papel, a resolução e a
        /// qualidade da classe escolhida.
        /// </summary>
        private void Scan(EODeviceSupportedPixelTypes pixelType)
        {
            EOClass documentClass = _data.SelectedClass;
            // File type, paper source, resolution and quality all come from the class, so nothing
            // can be scanned without one.
            if (documentClass == null)
            {
                XtraMessageBox.Show(this, Strings.GetString("Classe inválida."), Strings.GetString("Atenção"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The scanner has no progress handler and no cleanup; the files in AcquiredImages are
            // inserted when the worker ends without error.
            RunCaptureWorker<CaptureScannerWorkerProgress, CaptureScannerWorkerResult>("scanner",
                new CaptureScannerWorker(new CaptureScannerInputParams(_data.BatchFolder, _scanner, documentClass.DocumentType, pixelType, documentClass.DocumentSource,
                    documentClass.DocumentResolution, documentClass.DocumentQuality, false, false, false)),
                null, result => result.AcquiredImages, null);
        }

        /// <summary>
        /// Uma janela pequena mostra a imagem da webcam até a foto ser tirada; fechá-la desiste.
        /// </summary>
        private void captureInputWebcamButton_Click(object sender, EventArgs e)
        {
            CaptureWebcamWorker worker = new CaptureWebcamWorker(new CaptureWebcamInputParams(_webcam, _data.BatchFolder));
            PictureBox picture = new PictureBox { Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom, BackColor = Color.Black };
            Form window = new Form
            {
                Name = "webcamWindow",
                Text = _webcam.Name,
                ClientSize = new Size(320, 240),
                FormBorderStyle = FormBorderStyle.FixedToolWindow,
                StartPosition = FormStartPosition.CenterParent,
                ShowInTaskbar = false
            };
            window.Controls.Add(picture);
            // Closing the window stops the worker, which is how the user gives up; the worker's
            // done callback then disposes the window.
            window.FormClosing += delegate { worker.StopWorker(); };
            // The last frame shown is still held by the picture box, so it is disposed when the
            // window closes.
            window.FormClosed += delegate
            {
                if (picture.Image != null)
                {
                    picture.Image.Dispose();
                }
            };
            // Shown non-modal so progress frames keep updating the picture while the worker runs.
            window.Show(ParentForm);

            // Each progress frame replaces the picture; when the worker ends, done disposes the
            // window before any error message is shown, and the acquired images are inserted.
            RunCaptureWorker<CaptureWebcamWorkerProgress, CaptureWebcamWorkerResult>("webcam", worker,
                p =>
                {
                    if (p.Frame == null)
                    {
                        return;
                    }
                    // A frame that arrives after the window is gone is disposed at once, since
                    // nothing else holds it.
                    if (window.IsDisposed)
                    {
                        p.Frame.Dispose();
                        return;
                    }
                    // The previous frame is disposed only after the new one is assigned, so the
                    // picture box never shows a disposed image.
                    Image old = picture.Image;
                    picture.Image = p.Frame;
                    if (old != null)
                    {
                        old.Dispose();
                    }
                },
                result => result.AcquiredImages,
                () => window.Dispose());
        }

        /// <summary>
        /// Uma amostra do leitor de digitais, gravada como imagem.
        /// </summary>
        private void captureInputFingerprintButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The reader collection is refreshed to see the readers connected now, and the one
                // whose ProductName equals the configured device name is used.
                DPFP.Capture.ReadersCollection readers = new DPFP.Capture.ReadersCollection();
                readers.Refresh();
                DPFP.Capture.ReaderDescription reader = readers.Values.FirstOrDefault(r => r.ProductName == _fingerprint.Name);
                if (reader == null)
                {
                    // A missing reader is thrown so it takes the same log-and-warn path as a
                    // failed capture.
                    throw new InvalidOperationException(string.Format(Strings.GetString("Leitor {0} não conectado."), _fingerprint.Name));
                }

                // The pattern asks for a numbered name in the batch folder; {0:000} pads the
                // number to three digits, so 7 becomes 007.jpg.
                string fileName = ProgramFileUtils.GetNextFileName(Path.Combine(_data.BatchFolder, "{0:000}.jpg"));
                // The sample bitmap is disposed right after it is saved; only the file name goes
                // on to InsertCapturedFiles.
                using (Bitmap sample = reader.CaptureSample())
                {
                    ProgramFileUtils.SaveImage(fileName, sample, 0, 0, EODeviceSupportedPixelTypes.Gray);
                }
                InsertCapturedFiles(new[] { fileName });
            }
            catch (Exception ex)
            {
                // Any failure, from the reader lookup to saving, is logged under the selected
                // instance and shown as a warning, and nothing is inserted.
                Log.WriteError(Instances.InstancesLoad.InstanceSelected.InstanceName, "Fingerprint capture failed", ex);
                XtraMessageBox.Show(this, ex.Message, Strings.GetString("Atenção"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void captureInputBiometricPhotoButton_Click(object sender, EventArgs e)
        {
            CaptureBiometricPhoto();
        }

        /// <summary>
        /// Foto para o índice BIOMETRIA da classe, escrita com o cliente de biometria.
        /// </summary>
        partial void CaptureBiometricPhoto();

        /// <summary>
        /// Arquivos do computador, das extensões permitidas.
        /// </summary>
        private void captureInputFileButton_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                // Only extensions flagged true enter the filter; with pdf and tif allowed the
                // patterns are *.pdf;*.tif and the filter reads "Arquivos permitidos
                // (*.pdf;*.tif)|*.pdf;*.tif".
                string patterns = string.Join(";", Settings.Instance.ExtensionsPermitted.Where(p => p.Value).Select(p => "*." + p.Key));
                dialog.Filter = string.Format("{0} ({1})|{1}", Strings.GetString("Arquivos permitidos"), patterns);
                dialog.Multiselect = true;
                dialog.Title = Strings.GetString("Arquivo Local");
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    // With Multiselect every chosen file is inserted; files from outside the batch
                    // folder are copied into it.
                    InsertCapturedFiles(dialog.FileNames);
                }
            }
        }

        /// <summary>
        /// Executa um worker de captura sem prender a tela e põe na captura os arquivos que ele gravou.
        /// </summary>
        private void RunCaptureWorker<TProgress, TResult>(string name, IWorker worker, Action<TProgress> progress, Func<TResult, IEnumerable<string>> files, Action done)
        {
            // The current thread's culture and UI culture are handed to the manager together with
            // the worker.
            AsyncManager<TProgress, TResult> manager = new AsyncManager<TProgress, TResult>(name, worker, Thread.CurrentThread.CurrentCulture, Thread.CurrentThread.CurrentUICulture);
            if (progress != null)
            {
                // Progress is forwarded only when a handler is given; the scanner passes none.
                manager.WorkerProgress += (sender, e) => progress(e.Progress);
            }
            manager.WorkerDone += (sender, e) =>
            {
                // The input panel is enabled and the cursor restored before anything else, so a
                // failed capture does not leave the inputs locked.
                captureInputTableLayoutPanel.Enabled = true;
                Cursor = Cursors.Default;
                if (done != null)
                {
                    done();
                }

                // On error only the message is shown and nothing is inserted; a null result
                // inserts nothing either.
                if (e.Exception != null)
                {
                    XtraMessageBox.Show(this, e.Exception.Message, Strings.GetString("Atenção"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else if (e.Result != null)
                {
                    InsertCapturedFiles(files(e.Result));
                }
            };

            // The inputs stay disabled until WorkerDone enables them again, so no other capture
            // can be started meanwhile.
            captureInputTableLayoutPanel.Enabled = false;
            Cursor = Cursors.AppStarting;
            manager.StartWorker(false);
        }

        #endregion

        #region Batch scan

        private void batchScanCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // The flag on _data and the batch scan controls change together.
            _data.IsBatchScan = batchScanCheckBox.Checked;
            UpdateBatchScan(batchScanCheckBox.Checked);
        }

        /// <summary>
        /// As páginas por lote ficam nas opções do usuário.
        /// </summary>
        private void batchScanPageEdit_Validating(object sender, CancelEventArgs e)
        {
            UserProfile profile = UserProfiles.Instance.ActiveProfile;
            // The profile is saved only when the value differs, so leaving the field unchanged
            // writes nothing.
            if (profile.Options.BatchScanPage != (int)batchScanPageEdit.Value)
            {
                profile.Options.BatchScanPage = (int)batchScanPageEdit.Value;
                profile.Save();
            }
        }

        #endregion

        #region Files

        private void optionsZoomButton_Click(object sender, EventArgs e)
        {
            // Only the first selected item is previewed; an item that is not a capture file does
            // nothing.
            ImageListViewItem item = fileContentClassifiedFileListView.SelectedItems.FirstOrDefault();
            CapturePageData.FileCaptured file = item == null ? null : _data.Files.GetFileCaptureItem(item.FileName);
            if (file != null)
            {
                file.ShowFilePreview();
            }
        }

        private void optionsRotateLeftButton_Click(object sender, EventArgs e)
        {
            RotateLeft();
        }

        private void optionsRotateRightButton_Click(object sender, EventArgs e)
        {
            RotateRight();
        }

        private void optionsDeleteButton_Click(object sender, EventArgs e)
        {
            // false makes Delete ask before removing files from the classified list.
            Delete(false);
        }

        /// <summary>
        /// Põe os arquivos na captura, no tipo (sem tipo, ficam sem tipificação, a não ser que a classe
        /// tenha um só tipo), na posição index da lista do tipo ou no fim. Um arquivo que já é da captura
        /// (arrastado de uma lista) só muda de tipo; os outros são copiados para a pasta da captura. Os
        /// códigos de barras das páginas novas são lidos.
        /// </summary>
        private void InsertCapturedFiles(IEnumerable<string> files, EOType type = null, int index = -1)
        {
            // A class with a single type classifies every inserted file into it; otherwise a null
            // type leaves the files unclassified.
            if (type == null && _data.Types.Count == 1)
            {
                type = _data.Types[0];
            }

            List<CapturePageData.FileCaptured> inserted = new List<CapturePageData.FileCaptured>();
            List<CapturePageData.FileCaptured> added = new List<CapturePageData.FileCaptured>();
            foreach (string file in files)
            {
                // A file already in _data.Files keeps its copy and only gets the new type and
                // position below.
                CapturePageData.FileCaptured captured = _data.Files.GetFileCaptureItem(file);
                if (captured == null)
                {
                    // Paths that no longer exist are skipped without a message.
                    if (!File.Exists(file))
                    {
                        continue;
                    }

                    string fileName = file;
                    string folder = Path.GetDirectoryName(Path.GetFullPath(file));
                    // A file already inside the batch folder is used where it is; the folder test
                    // ignores case, as Windows paths do.
                    if (!string.Equals(folder, Path.GetFullPath(_data.BatchFolder), StringComparison.InvariantCultureIgnoreCase))
                    {
                        // The files taken from the printer wait in the pickup folder: they are moved.
                        fileName = ProgramFileUtils.NextAvailableFileName(Path.Combine(_data.BatchFolder, Path.GetFileName(file)));
                        // Files from any other folder are copied and keep their original.
                        if (string.Equals(folder, Path.GetFullPath(UserProfiles.Instance.ActiveProfile.ImagePickupFolder), StringComparison.InvariantCultureIgnoreCase))
                        {
                            File.Move(file, fileName);
                        }
                        else
                        {
                            File.Copy(file, fileName);
                        }
                    }
                    // New items start at order 0; their real order is set by the renumbering
                    // below.
                    captured = new CapturePageData.FileCaptured(fileName, type, 0);
                    _data.Files.Add(captured);
                    // Only new items go to the barcode reader, so moving a page between lists does
                    // not read its barcode again.
                    added.Add(captured);
                }
                captured.Folder = type;
                inserted.Add(captured);
            }

            // The files of the type, in order, with the inserted ones at the place.
            List<CapturePageData.FileCaptured> typeFiles = _data.Files.Where(f => f.Folder == type && !inserted.Contains(f)).OrderBy(f => f.Order).ToList();
            // An index below zero or past the end appends: with A, B, C in the type and X inserted
            // at 1 the list becomes A, X, B, C with orders 0 to 3, while index -1 or 9 gives A, B,
            // C, X.
            typeFiles.InsertRange(index < 0 || index > typeFiles.Count ? typeFiles.Count : index, inserted);
            for (int i = 0; i < typeFiles.Count; i++)
            {
                typeFiles[i].Order = i;
            }

            if (added.Count > 0)
            {
                // The wait cursor covers the barcode reading, which runs here on the UI thread.
                Cursor = Cursors.WaitCursor;
                _barcodeReaderWrapper.ReadBarcode(added);
                Cursor = Cursors.Default;
            }

            UpdateUI();
            UpdateFilesUI();
        }

        /// <summary>
        /// Exclui os arquivos selecionados da lista (a dos sem tipificação com unclassified), depois de
        /// confirmar quando não confirmed.
        /// </summary>
        private void Delete(bool confirmed, bool unclassified = false)
        {
            // unclassified picks which list view the selection is read from.
            ImageListView list = unclassified ? fileContentUnclassifiedFileListView : fileContentClassifiedFileListView;
            // Selected items that do not map to a capture file are dropped.
            List<CapturePageData.FileCaptured> files = list.SelectedItems.Select(i => _data.Files.GetFileCaptureItem(i.FileName)).Where(f => f != null).ToList();
            if (files.Count == 0)
            {
                // With nothing selected the method returns before asking.
                return;
            }

            if (!confirmed && XtraMessageBox.Show(this, Strings.GetString("Excluir arquivo(s) selecionado(s)?"), Strings.GetString("Atenção"),
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }

            foreach (CapturePageData.FileCaptured file in files)
            {
                // Each file leaves _data.Files first and is then deleted from disk.
                _data.Files.Remove(file);
                File.Delete(file.FileName);
            }

            UpdateUI();
            UpdateFilesUI();
        }

        private void RotateLeft()
        {
            // Rotate270FlipNone turns the image 90 degrees counterclockwise; Rotate90FlipNone
            // turns it clockwise.
            Rotate(RotateFlipType.Rotate270FlipNone);
        }

        private void RotateRight()
        {
            Rotate(RotateFlipType.Rotate90FlipNone);
        }

        /// <summary>
        /// Gira as imagens selecionadas e grava cada uma no seu arquivo.
        /// </summary>
        private void Rotate(RotateFlipType rotation)
        {
            // Does nothing unless IsImageSelection holds for the current selection.
            if (!IsImageSelection())
            {
                return;
            }

            Cursor = Cursors.WaitCursor;
            foreach (ImageListViewItem item in fileContentClassifiedFileListView.SelectedItems)
            {
                // The bytes are read into memory first so the Bitmap does not keep the file open,
                // which lets the rotated image be saved over the same path.
                using (Bitmap image = new Bitmap(new MemoryStream(File.ReadAllBytes(item.FileName))))
                {
                    image.RotateFlip(rotation);
                    // The image's own horizontal resolution is passed along with the color pixel
                    // type.
                    ProgramFileUtils.SaveImage(item.FileName, image, 0, (int)image.HorizontalResolution, EODeviceSupportedPixelTypes.Color);
                }
            }
            Cursor = Cursors.Default;

            // The thumbnails are made again from the changed files.
            fileContentClassifiedFileListView.Invalidate();
        }

        #endregion

        #region Send

        /// <summary>
        /// A pergunta do envio: arquivos acima do tamanho recomendado (enviar mesmo assim, ou só o aviso
        /// quando o envio é bloqueado).
        /// </summary>
        private void _batchManagerWorker_WorkerProgress(object sender, WorkerProgressEventArgs<BatchManagerWorkerProgress> e)
        {
            BatchManagerWorkerProgress progress = e.Progress;
            // Only Question interactions are answered; other progress reports are ignored.
            if (progress.Interaction != ProgressInteration.Question)
            {
                return;
            }

            if (progress.ReportData)
            {
                // The upload goes on only on Yes; any other answer sets Cancel.
                progress.Cancel = XtraMessageBox.Show(this, progress.Text, Strings.GetString("Atenção"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes;
            }
            else
            {
                XtraMessageBox.Show(this, progress.Text, Strings.GetString("Atenção"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Here the user only sees the warning, and Cancel is always set.
                progress.Cancel = true;
            }
        }

        /// <summary>
        /// Lotes criados: nova captura (na digitalização em lote a pasta fica, com as páginas ainda a
        /// enviar). Erro: a mensagem, e o envio em lote para.
        /// </summary>
        private void _batchManagerWorker_WorkerDone(object sender, WorkerDoneEventArgs<bool> e)
        {
            Cursor = Cursors.Default;
            if (e.Exception != null)
            {
                // Both an exception and a false result set _sendingError; only the exception is
                // logged and shown.
                _sendingError = true;
                Log.WriteError(Instances.InstancesLoad.InstanceSelected.InstanceName, "Batch creation failed", e.Exception);
                XtraMessageBox.Show(this, e.Exception.Message, Strings.GetString("Atenção"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (e.Result)
            {
                // The argument is the opposite of IsBatchScan.
                ResetDefinitionData(!_data.IsBatchScan);
            }
            else
            {
                _sendingError = true;
            }

            // The page is refreshed in every case, after an error as after success.
            UpdateUI();
            UpdateFilesUI();
        }

        #endregion
    }
}
