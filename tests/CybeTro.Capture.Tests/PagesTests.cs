/*
 * Drives the report, options and capture pages and the main form through their controls, as the
 * user who is logged in by ClientSession. The "Client" collection keeps these tests off other
 * threads that use the same session, because they share its form, user and the process-wide
 * Settings and UserProfiles. Each test docks the page it checks into its own window and pumps
 * messages, so the page's load handlers run before controls are read. The helpers write small
 * solid-colour JPEG files and send one-image batches synchronously through BatchManagerWorker, the
 * same worker the capture page uses. Tests that change settings, the locale, the printer kind, the
 * selected instance or the command line put them back in finally blocks, because later tests read
 * the same singletons.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;
using System.Windows.Forms;
using CybeTro.Capture.Biometry.API.v3;
using CybeTro.Capture.Core.Async;
using CybeTro.Capture.Core.Model;
using CybeTro.Capture.Views.Capture;
using CybeTro.Capture.Views.Options;
using CybeTro.Capture.Views.Report;
using CybeTro.Capture.Workers;
using DevExpress.XtraEditors;
using Xunit;

namespace CybeTro.Capture.Tests
{
    /// <summary>
    /// The report, options and capture pages and the main form, for the user logged in by ClientSession.
    /// </summary>
    [Collection("Client")]
    public class PagesTests : IDisposable
    {
        /// <summary>
        /// There is one window per test instance, and Dispose releases it after the test.
        /// </summary>
        private readonly Form _window = new Form { Size = new Size(1000, 700) };

        public void Dispose()
        {
            _window.Dispose();
        }

        /// <summary>
        /// The profile is looked up on every read from the session form's logged user, so it always
        /// follows the user currently logged in.
        /// </summary>
        private static UserProfile Profile
        {
            get { return UserProfiles.GetUserProfile(ClientSession.Form.LoggedUser); }
        }

        /// <summary>
        /// The page fills the 1000×700 window. DoEvents lets layout and load events run, so child
        /// controls exist before ClientSession.Control searches for them.
        /// </summary>
        private T Show<T>(T page) where T : Control
        {
            page.Dock = DockStyle.Fill;
            _window.Controls.Add(page);
            _window.Show();
            Application.DoEvents();
            return page;
        }

        /// <summary>
        /// Writes a 60×40 image of one colour to a unique temporary path and returns that path. The
        /// caller owns the file.
        /// </summary>
        private static string Image(Color color)
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".jpg");
            using (var bitmap = new Bitmap(60, 40))
            {
                // The Graphics object is disposed before Save, so its drawing is finished when the
                // bitmap is written.
                using (Graphics g = Graphics.FromImage(bitmap)) g.Clear(color);
                bitmap.Save(file, ImageFormat.Jpeg);
            }
            return file;
        }

        /// <summary>
        /// Sends a capture of the class from AG01 with one image of the type, as the page's send does.
        /// </summary>
        private static void Send(string classCode, string typeCode)
        {
            // A null preset means no post link narrows the sources and classes. Each Single call
            // below throws unless exactly one item has the requested code.
            var data = new CapturePageData(null);
            data.SelectedSource = data.Sources.Single(s => s.Code == "AG01");
            data.SelectedClass = data.Classes.Single(c => c.Code == classCode);
            // The final argument of FileCaptured is 0 for the single file.
            data.Files.Add(new CapturePageData.FileCaptured(Image(Color.Teal), data.Types.Single(t => t.Code == typeCode), 0));
            var worker = new BatchManagerWorker(new BatchManagerWorkerInputParams(data));
            // The worker runs on the calling thread, so Result is ready as soon as this call
            // returns.
            worker.StartWorkerSynchronous();
            Assert.True(worker.Result);
        }

        [Fact]
        public void ReportListsBatchesAndIssuesTheDeliveryProtocol()
        {
            // Two batches are sent so that the upload leaves at least two protocol files, which
            // the wait condition below requires.
            Send("CONTRATO", "CT");
            Send("CONTRATO", "CT");
            // An upload interval of 0 lets the uploader run without pausing. The lambda is the
            // condition passed along with it: at least two XML files in the profile's protocol
            // folder.
            ClientSession.RunUploader(new BatchUploadManagerInputParams(Settings.Instance.ClientAddress, Settings.Instance.ClientUploadAddress,
                ClientSession.User, ClientSession.Secure(ClientSession.Password)) { StationId = Settings.Instance.Station.Id, UploadInterval = 0 },
                () => Directory.GetFiles(Profile.ImageProtocolFolder, "*.xml").Length >= 2);
            // This batch is never sent. It is saved directly in the Error step with the
            // InvalidBatchData status and a unique key, so the report has a failed row to show.
            var failed = new BatchPackage(new EOBatch { Key = "failed-" + Guid.NewGuid().ToString("N") }, Profile) { StatusCode = BatchPackage.StatusCodes.InvalidBatchData };
            failed.Save(BatchPackage.StepInfo.Error);

            var page = Show(new ReportPageView(ClientSession.User, ClientSession.Secure(ClientSession.Password)));
            // The archived box is checked before the search starts.
            ClientSession.Control<CheckBox>(page, "archivedCheckBox").Checked = true;
            var rows = ClientSession.Control<ListView>(page, "batchListView");
            page.Search();
            // The search button is disabled while a search runs, so its return to Enabled marks
            // the end of the search.
            ClientSession.WaitFor(() => ClientSession.Control<Button>(page, "searchButton").Enabled);
            // Each row's Tag holds its BatchPackage, which is how the steps of the listed batches
            // are read.
            var steps = rows.Items.Cast<ListViewItem>().Select(r => ((BatchPackage)r.Tag).Step).Distinct().ToList();
            Assert.Contains(BatchPackage.StepInfo.Protocol, steps);
            Assert.Contains(BatchPackage.StepInfo.Error, steps);
            // The fifth column of the failed batch must show the Portuguese text for invalid batch
            // data.
            Assert.Contains(rows.Items.Cast<ListViewItem>(), r => r.Text == failed.Batch.Key && r.SubItems[4].Text == "Dados do lote inválidos");
            // The keys are captured now, because issuing the protocol empties this folder, as the
            // assert further down shows.
            string[] protocoled = Directory.GetFiles(Profile.ImageProtocolFolder, "*.xml").Select(Path.GetFileNameWithoutExtension).ToArray();
            Assert.True(protocoled.Length >= 2);

            // The PDF's save dialog is cancelled; the protocol stays on the page.
            using (var timer = new Timer { Interval = 200 })
            {
                // This handler runs on the UI thread every 200 ms. It closes any modal form other
                // than the test window and the session form, which cancels the PDF save dialog.
                // ToList copies the list first, because closing a form changes OpenForms.
                timer.Tick += delegate { foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f != _window && f != ClientSession.Form && f.Modal).ToList()) dialog.Close(); };
                timer.Start();
                page.IssueDeliveryProtocol();
                // The report stays on the page even though its save was cancelled, and the test
                // waits for it to appear.
                ClientSession.WaitFor(() => page.LastReport != null);
            }
            string pdf = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".pdf");
            // The report is saved to a path the test chooses, so its text can be read back.
            ReportPageView.SaveDocument(page.LastReport, pdf);
            // The "-" argument makes pdftotext write to standard output, and the quotes keep a
            // path with spaces whole.
            string text = Process.Start(new ProcessStartInfo("pdftotext", "\"" + pdf + "\" -") { RedirectStandardOutput = true, UseShellExecute = false }).StandardOutput.ReadToEnd();
            Assert.Empty(Directory.GetFiles(Profile.ImageProtocolFolder, "*.xml"));
            Assert.True(page.LastReport.ProtocolNumber > 0);
            Assert.Contains(page.LastReport.ProtocolNumber.ToString(), text);
            // Every batch that was in the protocol folder must now be in the archive folder. Its
            // ProtocolId must equal the report's number, and its id must appear in the PDF text.
            foreach (string key in protocoled)
            {
                BatchPackage archived = BatchPackage.Load(Path.Combine(Profile.ImageArchiveFolder, key + ".xml"), Profile);
                Assert.Equal(page.LastReport.ProtocolNumber, archived.Batch.ProtocolId);
                Assert.Contains(archived.Batch.Id.ToString(), text);
            }
        }

        [Fact]
        public void EveryPageOfTheReceiptIsLaidOutAsTheFirst()
        {
            // Sixty batches with ids 1 to 60 and a single @BATCH item must lay out onto exactly
            // two pages.
            var batches = Enumerable.Range(1, 60).Select(i => new EOBatch { Key = "k" + i, Id = i, Date = DateTime.Now }).ToArray();
            var worker = new DeliveryProtocolReportWorker(new DeliveryProtocolReportInputParams(1, DateTime.Now, ClientSession.User, "Porto", "Contratos",
                batches, new[] { new EODeliveryProtocolItem("@BATCH", "@BATCH", 0) }, 10));
            worker.StartWorkerSynchronous();
            Assert.Equal(2, worker.Result.Document.Pages.Count);
            // The rotation and size are checked on every page, not just the first, as [rotation,
            // width, height].
            Assert.All(worker.Result.Document.Pages, p => Assert.Equal(new[] { 90, 595, 842 }, new[] { p.Rotation, (int)p.Width, (int)p.Height }));
        }

        [Fact]
        public void OptionsAreSavedAndReadBack()
        {
            // The current interval is kept so the finally block can put it back.
            int interval = Settings.Instance.Upload.UploadInterval;
            var page = Show(new OptionsPageView());
            // The values are set through the controls, not through Data, so the page's binding
            // from controls to data is covered too.
            ClientSession.Control<NumericUpDown>(page, "UploadBackUploaderInterval").Value = 42;
            ClientSession.Control<ComboBox>(page, "LanguageSelected").SelectedValue = "en-US";
            ClientSession.Control<ComboBox>(page, "DocumentType").SelectedItem = EODeviceSupportedFileTypes.PDF;
            page.Save();
            try
            {
                // A new page reads the values from storage, not from the page that saved them.
                var again = Show(new OptionsPageView());
                Assert.Equal(42, again.Data.UploadBackUploaderInterval);
                Assert.Equal("en-US", again.Data.LanguageSelected);
                Assert.Equal(EODeviceSupportedFileTypes.PDF, again.Data.DocumentType);
                // The saved interval must also reach the Main instance's settings file on disk.
                Assert.Contains("<UploadInterval>42</UploadInterval>", File.ReadAllText(Path.Combine(Instances.ApplicationPath, "Main_Settings.xml")));

                // Reset shows the stored values again.
                again.Data.UploadBackUploaderInterval = 7;
                // Reset drops the unsaved 7 and shows the stored 42 again. The expected value is
                // the decimal 42m, because NumericUpDown.Value is a decimal.
                again.Data.Reset();
                Assert.Equal(42m, ClientSession.Control<NumericUpDown>(again, "UploadBackUploaderInterval").Value);
            }
            finally
            {
                // Both the interval and the pt-BR locale are restored, and the profiles are saved,
                // so later tests see the usual settings.
                Settings.Instance.Upload.UploadInterval = interval;
                UserProfiles.Instance.Locale = "pt-BR";
                UserProfiles.Instance.Save();
            }
        }

        [Fact]
        public void APostLinkPresetsTheCaptureAndRunsItsAction()
        {
            string result = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".json");
            // The preset fixes the source, the class and one index value. Its result is of type
            // File, and its Command is the result path with each backslash doubled for JSON.
            string json = "{\"Capture\":{\"Source\":{\"Code\":\"CORR\"},\"Class\":{\"Code\":\"CADASTRO\"},\"Indexes\":[{\"Code\":\"NOME\",\"Value\":\"Maria\"}]},"
                + "\"Result\":{\"Type\":\"File\",\"Command\":\"" + result.Replace("\\", "\\\\") + "\"}}";
            // The JSON is UTF-8 encoded, then base64 encoded, then URL encoded into the link's r
            // parameter.
            var commands = new CommandLineHandler(new[] { "-bs:None", "cybetro://capture/post/?r=" + HttpUtility.UrlEncode(Convert.ToBase64String(Encoding.UTF8.GetBytes(json))) });
            var data = new CapturePageData(commands.Protocols.Post);
            // Single succeeds only because the preset narrows the sources and the classes to one
            // each.
            data.SelectedSource = data.Sources.Single();
            data.SelectedClass = data.Classes.Single();
            Assert.Equal("CORR", data.SelectedSource.Code);
            Assert.Equal("Maria", data.SelectedClass.Indexes.Single(i => i.Code == "NOME").Value);

            data.Files.Add(new CapturePageData.FileCaptured(Image(Color.Olive), data.Types.First(), 0));
            var worker = new BatchManagerWorker(new BatchManagerWorkerInputParams(data));
            worker.StartWorkerSynchronous();
            Assert.True(worker.Result);
            // The post link's action writes to the result path, and what it writes includes the
            // class code.
            Assert.Contains("\"Code\":\"CADASTRO\"", File.ReadAllText(result));
        }

        [Fact]
        public void PrintedFilesAreImportedIntoTheCapture()
        {
            // The print job points at a copy of the image, and that copy is the file expected to
            // be moved away.
            string printed = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".jpg");
            File.Copy(Image(Color.Navy), printed);
            // The job file lists one file under [PDF], and its UserName is the current Windows
            // user.
            File.WriteAllText(Path.Combine(Profile.ImagePrinterFolder, "job.ini"),
                "[Info]\nUserName=" + Environment.UserName + "\nComputerName=pc\n[PDF]\nFileCount=1\nFile0=" + printed + "\n");
            // The printer kind is switched to ActMask while the page is built. The finally block
            // sets it back to the kind it expects the other tests to use.
            Settings.Instance.Printers.Info = Settings.PrinterInfo.PrinterDeviceInfo.ActMask;
            try
            {
                var page = Show(new CapturePageView());
                var unclassified = ClientSession.Control<Manina.Windows.Forms.ImageListView>(page, "fileContentUnclassifiedFileListView");
                // The printed file must appear among the unclassified files, and it must no longer
                // exist at its original path.
                Assert.Contains(unclassified.Items, i => Path.GetFileName(i.FileName) == Path.GetFileName(printed));
                Assert.False(File.Exists(printed));
            }
            finally
            {
                Settings.Instance.Printers.Info = Settings.PrinterInfo.PrinterDeviceInfo.NovaPDF;
            }
        }

        [Fact]
        public void TheFacePhotoGoesToTheBiometryService()
        {
            // Index values left by earlier tests are cleared first, so the checks below see only
            // this test's input.
            ClientSession.ClearIndexValues();
            var page = Show(new CapturePageView());
            var source = ClientSession.Control<LookUpEditEx>(page, "docTreeSourceLookUpEdit");
            // The source and class are chosen by their display text, as a user would pick them.
            source.SelectedIndex = source.FindStringExact("Agencia");
            var documentClass = ClientSession.Control<LookUpEditEx>(page, "docTreeClassLookUpEdit");
            documentClass.SelectedIndex = documentClass.FindStringExact("Cadastro de cliente");
            // Pumping messages lets the class change build the index fields NOME, CPF and FOTO
            // before they are looked up.
            Application.DoEvents();
            ClientSession.Control<TextBox>(page, "NOME").Text = "Joana";
            // This value also serves as the subject code read back from the biometry service at
            // the end of the test.
            ClientSession.Control<TextBox>(page, "CPF").Text = "52998224725";
            page.SendBiometricPhoto(Image(Color.Peru));
            Assert.NotEqual("", ClientSession.Control<TextBox>(page, "FOTO").Text);

            Settings s = Settings.Instance;
            // The service is built from the FraudModule settings saved by the client, which is the
            // same configuration the page uses.
            var service = new BiometryService(s.FraudModule.ClientURL, s.PlatformAuthAud, s.PlatformAuthSub, s.FraudModule.ApiKey, Encoding.UTF8.GetBytes(s.FraudModule.BioPrivateKey), s.PlatformAuthTenantID);
            Assert.Equal("Joana", service.GetSubjectInformation("52998224725").Name);
        }

        [Fact]
        public void ASecondPortalIsKeptApart()
        {
            var form = new MainForm();
            form.Show();
            try
            {
                ClientSession.Control<ComboBox>(form, "addressComboBox").Text = "http://localhost/Filial/WS/RMWSCapture.asmx";
                ClientSession.Control<TextBox>(form, "userTextBox").Text = "bruno";
                ClientSession.Control<TextBox>(form, "passwordTextBox").Text = "bruno-2024";
                form.Login();
                // The wait ends on a successful login or on an error message, so a failed login
                // shows as a wrong user and not as a hang.
                ClientSession.WaitFor(() => form.LoggedUser != null || ClientSession.Control<Label>(form, "messageLabel").Text.Length > 0);
                Assert.Equal("bruno", form.LoggedUser);
                // The instance list keeps its order, with the first portal followed by the new
                // one.
                Assert.Equal(new[] { "Main", "Filial" }, Instances.InstancesLoad.InstanceList.Select(i => i.InstanceName));
                // Each instance keeps its own settings file holding its own portal path, and the
                // new user gets a definitions file in the profiles folder.
                Assert.Contains("/Filial/", File.ReadAllText(Path.Combine(Instances.ApplicationPath, "Filial_Settings.xml")));
                Assert.Contains("/Main/", File.ReadAllText(Path.Combine(Instances.ApplicationPath, "Main_Settings.xml")));
                Assert.True(File.Exists(Path.Combine(Instances.ApplicationProfilesPath, "bruno", "Definitions.xml")));
            }
            finally
            {
                // Main is selected again and the profiles are reset to the session user, so later
                // tests run against the first portal.
                form.Dispose();
                Instances.InstancesLoad.InstanceSelectByInstanceName("Main");
                UserProfiles.Reset();
                UserProfiles.Instance.LastLoggedUser = ClientSession.User;
            }
            // Once restored, the current settings point back at the Main portal.
            Assert.Contains("/Main/", Settings.Instance.ClientAddress);
        }

        [Fact]
        public void TheMainFormTellsOfANewVersion()
        {
            // The notification file holds the version on its first line and the change text on its
            // second.
            File.WriteAllLines(Instances.ApplicationUpdateNotificationFile, new[] { "9.9.0.0", "Nova tela" });
            try
            {
                // The form is given this command line while it is built. The finally block puts
                // back the one from the settings.
                Instances.InstancesLoad.Commands = new CommandLineHandler(new[] { "-bs:None" });
                using (var form = new MainForm())
                {
                    form.Show();
                    // The update label is an item of the form's single status strip.
                    ToolStripItem label = form.Controls.OfType<StatusStrip>().Single().Items["updateLabel"];
                    Assert.True(label.Visible);
                    Assert.Contains("9.9.0.0", label.Text);
                    Assert.Equal("Nova tela", label.ToolTipText);
                }
            }
            finally
            {
                File.Delete(Instances.ApplicationUpdateNotificationFile);
                Instances.InstancesLoad.Commands = Settings.Instance.Commands;
            }
        }
    }
}
