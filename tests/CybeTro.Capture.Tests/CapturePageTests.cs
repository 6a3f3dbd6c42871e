/*
 * Drives the capture page end to end inside a window the test owns. Each test opens the page for a
 * source and document class, fills index fields, and adds pages by simulated drops or device
 * buttons. It then clicks and inspects what the page shows and what it queued. Drops and key
 * presses call Control's protected handlers through reflection, and Application.DoEvents runs
 * after each one so the page reacts before any assertion. Click runs a timer that closes every
 * message box and records its caption in _messages, which both ends the wait and lets tests assert
 * on refusals. FileCount reads the page's private data to tell when asynchronous capture or
 * sending has finished.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CybeTro.Capture.Core.Model;
using CybeTro.Capture.Views.Capture;
using CybeTro.Capture.Workers;
using DevExpress.XtraEditors;
using Manina.Windows.Forms;
using Xunit;

namespace CybeTro.Capture.Tests
{
    /// <summary>
    /// The capture page as the user drives it, in a window of its own, for the user logged in by
    /// ClientSession.
    /// </summary>
    [Collection("Client")]
    public class CapturePageTests : IDisposable
    {
        /// <summary>
        /// A real form that is shown, so the page gets handles and layout; the item rectangles and
        /// cell bounds used as drop points come from that layout.
        /// </summary>
        private readonly Form _window = new Form { Size = new Size(1000, 700) };
        /// <summary>
        /// xUnit builds one instance per test, so each test writes its images into its own fresh
        /// folder; Dispose deletes it recursively.
        /// </summary>
        private readonly string _folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "page-" + Guid.NewGuid().ToString("N"))).FullName;
        /// <summary>
        /// Captions of the message boxes that Click's timer closed; an empty list means no box
        /// appeared during any click in this test.
        /// </summary>
        private readonly List<string> _messages = new List<string>();
        /// <summary>
        /// Set by Open; Find, Shown and FileCount all read it, so Open must run before them.
        /// </summary>
        private CapturePageView _page;

        /// <summary>
        /// Disposing the window also disposes the page inside it, because WinForms disposes child
        /// controls with their parent.
        /// </summary>
        public void Dispose()
        {
            _window.Dispose();
            Directory.Delete(_folder, true);
        }

        private static UserProfile Profile
        {
            get { return UserProfiles.GetUserProfile(ClientSession.Form.LoggedUser); }
        }

        /// <summary>
        /// Each queued batch leaves an XML file in the profile's queue folder, so counting the
        /// files before and after a send gives the number of batches created.
        /// </summary>
        private static string[] Queue()
        {
            return Directory.GetFiles(Profile.ImageQueueFolder, "*.xml");
        }

        private T Find<T>(string name) where T : Control
        {
            return ClientSession.Control<T>(_page, name);
        }

        /// <summary>
        /// The page shown, with the source and class picked.
        /// </summary>
        private void Open(string source, string documentClass)
        {
            Assert.NotNull(ClientSession.Form.LoggedUser);
            ClientSession.ClearIndexValues();
            _page = new CapturePageView { Dock = DockStyle.Fill };
            _window.Controls.Add(_page);
            // Show followed by DoEvents lets the page process its load messages before either
            // lookup is picked.
            _window.Show();
            Application.DoEvents();
            // The source is picked before the class, the same order a user follows on the page.
            Pick("docTreeSourceLookUpEdit", source);
            Pick("docTreeClassLookUpEdit", documentClass);
        }

        private void Pick(string lookUp, string text)
        {
            var edit = Find<LookUpEditEx>(lookUp);
            edit.SelectedIndex = edit.FindStringExact(text);
            // Pumps the messages so any handlers triggered by the new selection run before the
            // next step.
            Application.DoEvents();
        }

        /// <summary>
        /// Writes a 60x40 JPEG filled with SteelBlue, with optional extra drawing, into _folder and
        /// returns its path; name may contain a subfolder, but that folder must already exist.
        /// </summary>
        private string Image(string name, Action<Graphics> draw = null)
        {
            string file = Path.Combine(_folder, name);
            using (var bitmap = new Bitmap(60, 40))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.Clear(Color.SteelBlue);
                    if (draw != null) draw(g);
                }
                bitmap.Save(file, ImageFormat.Jpeg);
            }
            return file;
        }

        private static void Raise(Control control, string method, EventArgs e)
        {
            // A method looked up on Control still reaches the control's override, because
            // reflection invokes virtual methods virtually; a misspelt name makes GetMethod return
            // null, and the Invoke call then throws NullReferenceException.
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
        }

        /// <summary>
        /// Files dragged from outside (or from the list itself) and dropped on the control at the point.
        /// </summary>
        private static void Drop(Control control, Point point, params string[] files)
        {
            // DragEventArgs carries screen coordinates, as a real drag does, so the client point
            // is converted first.
            Point screen = control.PointToScreen(point);
            // The FileDrop data holds the paths; key state 0 means no modifier keys are held, and
            // both the allowed and the current effect are Copy.
            Raise(control, "OnDragDrop", new DragEventArgs(new DataObject(DataFormats.FileDrop, files), 0, screen.X, screen.Y, DragDropEffects.Copy, DragDropEffects.Copy));
            Application.DoEvents();
        }

        private void DropOnType(string typeName, params string[] files)
        {
            var types = Find<ListBoxControl>("typeSelectorListBox");
            Rectangle item = types.GetItemRectangle(types.FindStringExact(typeName));
            // The point lies 5 pixels inside the item's top-left corner, so it falls on that
            // type's row.
            Drop(types, new Point(item.X + 5, item.Y + 5), files);
        }

        private string[] Shown(string list)
        {
            // Only file names are returned, in list order, so assertions check order without
            // depending on where the files are stored.
            return Find<ImageListView>(list).Items.Select(i => Path.GetFileName(i.FileName)).ToArray();
        }

        /// <summary>
        /// Clicks the button and waits until the work it started is done (or a message shows); a
        /// message box is answered (OK/Yes) and its caption kept.
        /// </summary>
        private void Click(string button, Func<bool> done = null)
        {
            // A WinForms timer ticks on the UI thread, so it also fires while a modal message box
            // is running its own message loop.
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += delegate
                {
                    // ToList copies the matching forms first, because closing a form changes
                    // Application.OpenForms during the loop.
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToList())
                    {
                        _messages.Add(box.Text);
                        // Yes is set before Close, so a Yes/No question is answered yes.
                        box.DialogResult = DialogResult.Yes;
                        box.Close();
                    }
                };
                timer.Start();
                ((IButtonControl)Find<Control>(button)).PerformClick();
                // Without a done condition, Click returns as soon as PerformClick does, so only
                // boxes shown during the click itself are caught. A message box also ends the
                // wait, so a failure stops early instead of running until the limit.
                if (done != null)
                    ClientSession.WaitFor(() => done() || _messages.Count > 0, 60);
            }
        }

        private int FileCount
        {
            // Counts every file the page holds across all types, not just those in the visible
            // list; the send test waits for this count to reach zero.
            get { return ((CapturePageData)typeof(CapturePageView).GetField("_data", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(_page)).Files.Count; }
        }

        /// <summary>
        /// The full path: fill three indexes, drop files on two types, reorder and trim the visible
        /// list, then one send must queue exactly one batch per type.
        /// </summary>
        [Fact]
        public void UserCapturesFilesOfTwoTypesAndSends()
        {
            Open("Agencia", "Cadastro de cliente");
            Find<TextBox>("NOME").Text = "Maria";
            Find<TextBox>("CPF").Text = "12345678901";
            Find<ComboBox>("ESTADOCIVIL").SelectedItem = "Casado";

            DropOnType("Documento de identidade", Image("rg.jpg"));
            DropOnType("Comprovante de residencia", Image("a.jpg"), Image("b.jpg"));
            var types = Find<ListBoxControl>("typeSelectorListBox");
            // Selecting the type fills the classified list with that type's files only.
            types.SelectedIndex = types.FindStringExact("Comprovante de residencia");
            Application.DoEvents();
            Assert.Equal(new[] { "a.jpg", "b.jpg" }, Shown("fileContentClassifiedFileListView"));

            // A third page dropped on the list at its start, then dragged to the end.
            var list = Find<ImageListView>("fileContentClassifiedFileListView");
            // A drop near the top-left of the list puts the new file first, ahead of a.jpg.
            Drop(list, new Point(2, 10), Image("c.jpg"));
            Assert.Equal(new[] { "c.jpg", "a.jpg", "b.jpg" }, Shown("fileContentClassifiedFileListView"));
            // GetCellBounds is private to ImageListView; index 2 is the third cell, so the next
            // drop lands near the right edge of the last item.
            Rectangle last = (Rectangle)typeof(ImageListView).GetMethod("GetCellBounds", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] { 2 });
            // Dropping the list's own first item past the last cell moves it to the end instead of
            // adding a copy: the list still has three entries.
            Drop(list, new Point(last.Right - 5, last.Top + 5), list.Items[0].FileName);
            Assert.Equal(new[] { "a.jpg", "b.jpg", "c.jpg" }, Shown("fileContentClassifiedFileListView"));

            // "a.jpg" deleted with Shift+Del.
            typeof(ImageListViewItem).GetProperty("Selected", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(list.Items[0], true);
            // Only the item marked Selected is removed; b.jpg and c.jpg keep their order.
            Raise(list, "OnKeyDown", new KeyEventArgs(Keys.Delete | Keys.Shift));
            Assert.Equal(new[] { "b.jpg", "c.jpg" }, Shown("fileContentClassifiedFileListView"));

            // The queue is counted before sending because earlier tests sharing the session may
            // already have left batches there.
            int queued = Queue().Length;
            Click("sendButton", () => FileCount == 0);
            Assert.Empty(_messages);
            // After a successful send the index fields are cleared for the next capture.
            Assert.Equal("", Find<TextBox>("NOME").Text);

            // Batch keys parse as numbers, and the two highest are taken as the batches from this
            // send.
            var packages = Queue().Select(f => BatchPackage.Load(f, Profile)).OrderByDescending(p => long.Parse(p.Batch.Key)).Take(2).ToList();
            Assert.Equal(queued + 2, Queue().Length);
            // The codes are sorted, so the order in which the batches were created does not
            // matter.
            Assert.Equal(new[] { "CR", "RG" }, packages.Select(p => p.Batch.Type.Code).OrderBy(c => c));
            Assert.Equal("Casado", packages[0].Batch.Indexes.Single(i => i.Code == "ESTADOCIVIL").Value);
            BatchPackage residence = packages.Single(p => p.Batch.Type.Code == "CR");
            // The data file of the residence batch is a zip in the queue folder; its entries carry
            // a three-digit position prefix in list order, so after a.jpg was deleted they are
            // 001_b.jpg and 002_c.jpg.
            using (ZipArchive zip = ZipFile.OpenRead(Path.Combine(Profile.ImageQueueFolder, residence.GetPackageDataFileName())))
                Assert.Equal(new[] { "001_b.jpg", "002_c.jpg" }, zip.Entries.Select(e => e.Name));
        }

        /// <summary>
        /// Two sends with bad indexes: each must show a warning, keep the dropped file on the page
        /// and add nothing to the queue.
        /// </summary>
        [Fact]
        public void BadIndexValuesAreRefused()
        {
            Open("Agencia", "Cadastro de cliente");
            DropOnType("Documento de identidade", Image("rg.jpg"));
            int queued = Queue().Length;

            // The required name is empty.
            Find<TextBox>("CPF").Text = "12345678901";
            Click("sendButton");
            // The CPF is not a number.
            Find<TextBox>("NOME").Text = "Maria";
            Find<TextBox>("CPF").Text = "123.456";
            Click("sendButton");

            // Two captions prove that both checks fired, not just the first one.
            Assert.Equal(new[] { "Atenção", "Atenção" }, _messages);
            Assert.Equal(1, FileCount);
            Assert.Equal(queued, Queue().Length);
        }

        [Fact]
        public void AScanAddsTheScannersPagesAndFillsTheBarcodeIndex()
        {
            // The stand-in scanner's pages are the pictures in its folder; the first holds a bank slip's barcode.
            string scanner = Directory.CreateDirectory(Path.Combine(_folder, "scanners", "Scanner P")).FullName;
            // The digits are encoded as an ITF barcode and drawn only on the first page.
            using (Bitmap code = new ZXing.BarcodeWriter { Format = ZXing.BarcodeFormat.ITF, Options = { Width = 1400, Height = 200, Margin = 20 } }.Write("00193373700000001000500940144816060680935031"))
            using (var page = new Bitmap(1500, 1500))
            {
                using (Graphics g = Graphics.FromImage(page))
                {
                    g.Clear(Color.White);
                    // The barcode is drawn at its own size, which fits inside the 1500-pixel page,
                    // so the whole symbol is on the page.
                    g.DrawImage(code, 50, 600, code.Width, code.Height);
                }
                page.Save(Path.Combine(scanner, "p1.png"), ImageFormat.Png);
                // The same bitmap is cleared and saved again, so the second page is blank white.
                using (Graphics g = Graphics.FromImage(page)) g.Clear(Color.White);
                page.Save(Path.Combine(scanner, "p2.png"), ImageFormat.Png);
            }

            // The environment variable, device list and default scanner are shared by the Client
            // collection, so they are saved here and restored in finally.
            UserProfile profile = Profile;
            string variable = Environment.GetEnvironmentVariable("CYBETRO_SCANNER_FOLDER");
            EODeviceList devices = Settings.Instance.Devices;
            string chosen = profile.Options.DefaultScannerDevice;
            try
            {
                // The variable names the parent folder; each subfolder in it is one device, so
                // "Scanner P" is found.
                Environment.SetEnvironmentVariable("CYBETRO_SCANNER_FOLDER", Path.GetDirectoryName(scanner));
                var locator = new DeviceLocatorWorker();
                locator.StartWorkerSynchronous();
                new DeviceManagerWorker(new DeviceManagerWorkerInputParams(locator.Result.Devices, "Scanner P", "", "")).StartWorkerSynchronous();
                // The page uses the devices in Settings and the profile's default scanner, so both
                // are set before Open.
                Settings.Instance.Devices = locator.Result.Devices;
                profile.Options.DefaultScannerDevice = "Scanner P";

                // The contract class of this source has one type; its pages are scanned from the feeder into PDFs.
                Open("Correspondente", "Contratos");
                // Waits for two files, one for each picture in the scanner folder.
                Click("captureInputScannerButton", () => FileCount == 2);
                Assert.Empty(_messages);
                Assert.Equal(new[] { "001.pdf", "002.pdf" }, Shown("fileContentClassifiedFileListView"));
                // Only the first page holds a barcode, so the index value must come from it.
                Assert.Equal("00190500954014481606906809350314337370000000100", Find<TextBox>("CODBARRAS").Text);
            }
            finally
            {
                Environment.SetEnvironmentVariable("CYBETRO_SCANNER_FOLDER", variable);
                Settings.Instance.Devices = devices;
                profile.Options.DefaultScannerDevice = chosen;
            }
        }

        /// <summary>
        /// The fingerprint button takes the picture in the reader folder, and the page must store
        /// it in gray.
        /// </summary>
        [Fact]
        public void TheFingerprintButtonAddsTheReadersSampleAsAGrayImage()
        {
            // The stand-in reader is a folder; its sample is the first picture in it.
            string reader = Directory.CreateDirectory(Path.Combine(_folder, "Leitor F")).FullName;
            // Image builds its path from _folder, so this sample ends up inside the reader folder.
            Image(Path.Combine("Leitor F", "sample.jpg"));
            string variable = Environment.GetEnvironmentVariable("CYBETRO_FINGERPRINT_FOLDER");
            EODeviceList devices = Settings.Instance.Devices;
            try
            {
                Environment.SetEnvironmentVariable("CYBETRO_FINGERPRINT_FOLDER", reader);
                // The device list holds only this reader, so the page has exactly one device to
                // use.
                Settings.Instance.Devices = new EODeviceList(new List<EODevice> { new EODeviceFingerprint("Leitor F") });

                Open("Correspondente", "Contratos");
                Click("captureInputFingerprintButton", () => FileCount == 1);
                Assert.Empty(_messages);
                using (var sample = new Bitmap(Find<ImageListView>("fileContentClassifiedFileListView").Items.Single().FileName))
                {
                    // The centre pixel of the 60x40 sample: the source pixel was blue, so equal
                    // red, green and blue values show the gray conversion took place.
                    Color pixel = sample.GetPixel(30, 20);
                    Assert.True(pixel.R == pixel.G && pixel.G == pixel.B, pixel.ToString());
                }
            }
            finally
            {
                Environment.SetEnvironmentVariable("CYBETRO_FINGERPRINT_FOLDER", variable);
                Settings.Instance.Devices = devices;
            }
        }
    }
}
