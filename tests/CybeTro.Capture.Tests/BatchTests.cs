/*
 * Drives the capture client end to end against the portal held by ClientSession. Capture builds a
 * CapturePageData with fresh JPEG files, and Send runs BatchManagerWorker on it so packages land
 * in the profile's queue folder. ClientSession.RunUploader then uploads until a given condition
 * holds, after which the tests read the packages and the portal's files. Other tests run the
 * report, receipt, cleanup, statistics and station workers directly. All tests share the session,
 * the settings and the profile's folders, so each finds its own batches by comparing folder
 * contents before and after, and puts back any setting it changes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using CybeTro.Capture.Core.Async;
using CybeTro.Capture.Core.Async.Worker;
using CybeTro.Capture.Core.Model;
using CybeTro.Capture.Data;
using CybeTro.Capture.Views.Capture;
using CybeTro.Capture.Workers;
using Xunit;

namespace CybeTro.Capture.Tests
{
    /// <summary>
    /// xUnit never runs tests of one collection in parallel. These tests share ClientSession,
    /// Settings.Instance and the profile's folders, so they must not overlap.
    /// </summary>
    [Collection("Client")]
    public class BatchTests
    {
        /// <summary>
        /// The profile is looked up from the session form's logged user on every use. Its queue,
        /// archive, error and protocol folders are the ones the workers read and write.
        /// </summary>
        private static UserProfile Profile
        {
            get { return UserProfiles.GetUserProfile(ClientSession.Form.LoggedUser); }
        }

        /// <summary>
        /// A capture of the class from source AG01, with one new image per given type code.
        /// </summary>
        private static CapturePageData Capture(string classCode, params string[] typeCodes)
        {
            MainForm form = ClientSession.Form;
            var data = new CapturePageData(null);
            data.SelectedSource = data.Sources.Single(s => s.Code == "AG01");
            data.SelectedClass = data.Classes.Single(c => c.Code == classCode);
            // Only indexes in Default mode are filled. Those of data type "DT" get a fixed date
            // and every other index gets "123".
            foreach (EOIndex index in data.SelectedClass.Indexes.Where(i => i.Mode == EOIndexMode.Default))
                index.Value = index.DataType == "DT" ? "2024-05-02" : "123";
            // Each file is a 40x30 JPEG whose red channel is i * 40, so the images differ (0, 40,
            // 80, ...). Color.FromArgb throws above 255, which limits a call to seven type codes.
            for (int i = 0; i < typeCodes.Length; i++)
            {
                string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".jpg");
                using (var bitmap = new Bitmap(40, 30))
                {
                    using (Graphics g = Graphics.FromImage(bitmap)) g.Clear(Color.FromArgb(i * 40, 90, 200));
                    bitmap.Save(file, ImageFormat.Jpeg);
                }
                // A null type code leaves the file unclassified, which
                // SendRefusesWhatCannotBeBatched relies on. The file's position i is passed along
                // with it.
                data.Files.Add(new CapturePageData.FileCaptured(file, typeCodes[i] == null ? null : data.Types.Single(t => t.Code == typeCodes[i]), i));
            }
            return data;
        }

        /// <summary>
        /// Callers read Result or WorkerException right after this returns. The optional callback
        /// sees every progress report, so a test can answer a question by setting Cancel.
        /// </summary>
        private static BatchManagerWorker Send(CapturePageData data, Action<BatchManagerWorkerProgress> answer = null)
        {
            var worker = new BatchManagerWorker(new BatchManagerWorkerInputParams(data));
            var manager = new AsyncManager<BatchManagerWorkerProgress, bool>("batchManager", worker, null, null);
            manager.WorkerProgress += (sender, e) => { if (answer != null) answer(e.Progress); };
            manager.StartWorker(true);
            return worker;
        }

        private static BatchUploadManagerInputParams UploadParams()
        {
            // The password goes through ClientSession.Secure before use. An UploadInterval of 0
            // keeps the uploader from pausing between passes while RunUploader waits on its
            // condition.
            return new BatchUploadManagerInputParams(Settings.Instance.ClientAddress, Settings.Instance.ClientUploadAddress, ClientSession.User, ClientSession.Secure(ClientSession.Password))
            {
                StationId = Settings.Instance.Station.Id,
                UploadInterval = 0
            };
        }

        /// <summary>
        /// A batch's key is the name of its .xml package file. Taking keys before and after a send
        /// isolates the new batches from any left by other tests in the shared folders.
        /// </summary>
        private static string[] Keys(string folder)
        {
            return Directory.GetFiles(folder, "*.xml").Select(Path.GetFileNameWithoutExtension).ToArray();
        }

        [Fact]
        public void SentBatchesAreUploadedToThePortal()
        {
            string[] before = Keys(Profile.ImageQueueFolder);
            // Three files typed RG, CR and CR must produce two batches, one holding the RG file
            // and one holding both CR files.
            Assert.True(Send(Capture("CADASTRO", "RG", "CR", "CR")).Result);

            // One batch per type, each holding that type's files.
            string[] keys = Keys(Profile.ImageQueueFolder).Except(before).ToArray();
            Assert.Equal(2, keys.Length);
            var packages = keys.Select(k => BatchPackage.Load(Path.Combine(Profile.ImageQueueFolder, k + ".xml"), Profile)).ToList();
            Assert.Equal(new[] { "CR", "RG" }, packages.Select(p => p.Batch.Type.Code).OrderBy(c => c));
            // Either package will do here, since both come from source AG01 and carry it in their
            // ORIGEM index.
            Assert.Equal("AG01", packages[0].Batch.Indexes.Single(i => i.Code == "ORIGEM").Value);

            // The uploader runs until every new key has an .xml package in the archive folder.
            ClientSession.RunUploader(UploadParams(), () => keys.All(k => File.Exists(Path.Combine(Profile.ImageArchiveFolder, k + ".xml"))));

            foreach (string key in keys)
            {
                BatchPackage archived = BatchPackage.Load(Path.Combine(Profile.ImageArchiveFolder, key + ".xml"), Profile);
                Assert.Equal(BatchPackage.StepInfo.Archive, archived.Step);
                Assert.True(archived.Blocks.All(b => b.IsUploaded));
                // The archived zip must match, byte for byte, the file the portal stored under the
                // batch's portal id.
                Assert.Equal(File.ReadAllBytes(Path.Combine(Profile.ImageArchiveFolder, key + ".zip")),
                    File.ReadAllBytes(Path.Combine(ClientSession.PortalFilesFolder, archived.Batch.Id + ".zip")));
            }
        }

        [Fact]
        public void ReportListsTheBatchesOfEachStep()
        {
            Assert.True(Send(Capture("CADASTRO", "RG")).Result);
            // "<broken" cannot be parsed, so the report must still list this file, with status
            // Unknown and its file name as the key.
            File.WriteAllText(Path.Combine(Profile.ImageErrorFolder, "broken.xml"), "<broken");
            var rows = new List<BatchPackage>();
            // Only the Pending and Failed filters are set, which is why no archived batch may
            // appear in the rows.
            var worker = new ReportDataWorker(new ReportDataInputParams(ReportDataFilters.Pending | ReportDataFilters.Failed,
                Profile.ImageQueueFolder, Profile.ImageProtocolFolder, Profile.ImageArchiveFolder, Profile.ImageErrorFolder));
            worker.Progress += p => rows.Add(p.BatchPackage);
            worker.StartWorkerSynchronous();
            Assert.Contains(rows, r => r.Step == BatchPackage.StepInfo.Local && r.Batch.Class.Code == "CADASTRO");
            Assert.Contains(rows, r => r.StatusCode == BatchPackage.StatusCodes.Unknown && r.Batch.Key == "broken.xml");
            Assert.DoesNotContain(rows, r => r.Step == BatchPackage.StepInfo.Archive);
        }

        [Fact]
        public void SendRefusesWhatCannotBeBatched()
        {
            // A file not classified yet.
            Assert.IsType<BatchManagerWorkerException>(Send(Capture("CADASTRO", "RG", null)).WorkerException);

            // A required type without files.
            CapturePageData data = Capture("CADASTRO", "RG");
            // The capture has only an RG file, so making CR required must fail the send on the
            // required-type check. The flag is reset in finally whatever the assertion does.
            data.Types.Single(t => t.Code == "CR").Required = true;
            try
            {
                // The message is compared as exact text, so any rewording in the worker breaks
                // this test.
                Assert.Equal("Tipos obrigatórios precisam conter imagens/arquivos.", Send(data).WorkerException.Message);
            }
            finally
            {
                data.Types.Single(t => t.Code == "CR").Required = false;
            }
        }

        [Fact]
        public void OversizedFilesAreSentOnlyWhenTheUserAgrees()
        {
            var upload = Settings.Instance.Upload;
            // A 10-byte threshold is below any JPEG's size, so every send reaches the size
            // question.
            upload.DocumentSizeAlertMode = Settings.UploadSettings.SizeAlertMode.Warn;
            upload.DocumentSizeAlertThreshold = 10;
            try
            {
                string[] before = Keys(Profile.ImageQueueFolder);
                BatchManagerWorkerProgress question = null;
                // The first send cancels at the question, so Result is false and the queue folder
                // must be unchanged. The second clears Cancel on every report, so the send goes
                // through and adds exactly one package.
                Assert.False(Send(Capture("CADASTRO", "RG"), p => { if (p.Interaction == ProgressInteration.Question) { question = p; p.Cancel = true; } }).Result);
                Assert.True(question.ReportData);
                Assert.Equal(before, Keys(Profile.ImageQueueFolder));
                Assert.True(Send(Capture("CADASTRO", "RG"), p => p.Cancel = false).Result);
                Assert.Equal(before.Length + 1, Keys(Profile.ImageQueueFolder).Length);
            }
            finally
            {
                // Afterwards the settings are set to Warn and 10485760 bytes, which is 10 * 1024 *
                // 1024, whatever they held before the test.
                upload.DocumentSizeAlertMode = Settings.UploadSettings.SizeAlertMode.Warn;
                upload.DocumentSizeAlertThreshold = 10485760;
            }
        }

        [Fact]
        public void PortalRefusalsBecomeStatusCodes()
        {
            // A station the portal does not know: the batch stays local with the portal's code.
            var lost = new BatchPackage(new EOBatch { Key = "lost-" + Guid.NewGuid().ToString("N"), Class = new EOBatchClass(20, "CADASTRO", "Cadastro", false) }, Profile);
            lost.Save();
            // A queued batch the portal does not have: back to Local, to be created again (which the unknown
            // station refuses).
            var gone = new BatchPackage(new EOBatch { Key = "gone-" + Guid.NewGuid().ToString("N"), Id = 99999, Class = new EOBatchClass(20, "CADASTRO", "Cadastro", false) }, Profile);
            gone.Save(BatchPackage.StepInfo.Queue);

            BatchUploadManagerInputParams input = UploadParams();
            input.StationId = 777;
            // The uploader is polled until both packages carry InvalidStation. For the queued one,
            // that happens only after it has been turned back into a local batch and refused on
            // creation.
            ClientSession.RunUploader(input, () => BatchPackage.Load(Path.Combine(Profile.ImageQueueFolder, gone.GetPackageFileName()), Profile).StatusCode == BatchPackage.StatusCodes.InvalidStation
                && BatchPackage.Load(Path.Combine(Profile.ImageQueueFolder, lost.GetPackageFileName()), Profile).StatusCode == BatchPackage.StatusCodes.InvalidStation);

            BatchPackage recreated = BatchPackage.Load(Path.Combine(Profile.ImageQueueFolder, gone.GetPackageFileName()), Profile);
            // 0L, not 0: the array elements are compared as boxed objects, and a boxed int never
            // equals a boxed long.
            Assert.Equal(new object[] { BatchPackage.StepInfo.Local, 0L }, new object[] { recreated.Step, recreated.Batch.Id });
            BatchPackage refused = BatchPackage.Load(Path.Combine(Profile.ImageQueueFolder, lost.GetPackageFileName()), Profile);
            Assert.Equal(BatchPackage.StepInfo.Local, refused.Step);
            Assert.True(refused.SendAttempts > 0);
            File.Delete(Path.Combine(Profile.ImageQueueFolder, gone.GetPackageFileName()));
            File.Delete(Path.Combine(Profile.ImageQueueFolder, lost.GetPackageFileName()));
        }

        [Fact]
        public void ABatchThePortalLostIsCreatedAndSentAgain()
        {
            string[] before = Keys(Profile.ImageQueueFolder);
            Assert.True(Send(Capture("CADASTRO", "RG")).Result);
            string key = Keys(Profile.ImageQueueFolder).Except(before).Single();
            // Sent and queued once, under an id the portal does not know.
            BatchPackage package = BatchPackage.Load(Path.Combine(Profile.ImageQueueFolder, key + ".xml"), Profile);
            package.Batch.Id = 999999999;
            package.Blocks.ForEach(b => b.IsUploaded = true);
            package.Save(BatchPackage.StepInfo.Import);

            ClientSession.RunUploader(UploadParams(), () => File.Exists(Path.Combine(Profile.ImageArchiveFolder, key + ".xml")));

            BatchPackage archived = BatchPackage.Load(Path.Combine(Profile.ImageArchiveFolder, key + ".xml"), Profile);
            Assert.NotEqual(999999999, archived.Batch.Id);
            Assert.Equal(File.ReadAllBytes(Path.Combine(Profile.ImageArchiveFolder, key + ".zip")),
                File.ReadAllBytes(Path.Combine(ClientSession.PortalFilesFolder, archived.Batch.Id + ".zip")));
        }

        [Fact]
        public void TheReceiptSkipsAnUnreadablePackageAndListsOneItCannotArchive()
        {
            // Unreadable packages with both extensions are left in the protocol folder for the
            // receipt worker to step over.
            string[] broken = { Path.Combine(Profile.ImageProtocolFolder, "broken.xml"), Path.Combine(Profile.ImageProtocolFolder, "broken.bak") };
            foreach (string file in broken)
                File.WriteAllText(file, "<broken");
            long id;
            // The batch is created on the portal directly. The indices split on '|' into ">",
            // "stuck", a user, a time and an empty last field, which is exactly the five fields
            // the portal requires, with no index pairs. The portal also refuses the call unless
            // class 10 is a capture class.
            using (var service = new CybeTro.Capture.Services.Client.RMWSCapture { Url = Settings.Instance.ClientAddress })
                id = service.NewBatchAndObject(ClientSession.User, ClientSession.Password, Settings.Instance.Station.Id, 10, ">|stuck|ana|2024-05-02 10:00|");
            var stuck = new BatchPackage(new EOBatch { Key = "stuck-" + Guid.NewGuid().ToString("N"), Id = id, Class = new EOBatchClass(10, "CONTRATO", "Contratos", true) }, Profile);
            // The package is saved at the Protocol step under the real portal id, so the receipt
            // worker picks it up.
            stuck.Save(BatchPackage.StepInfo.Protocol);
            // A folder stands where the archived package would go.
            string inTheWay = Path.Combine(Profile.ImageArchiveFolder, stuck.GetPackageFileName());
            // A directory at the archive path stops the package from being moved there, so
            // archiving this batch fails.
            Directory.CreateDirectory(inTheWay);
            try
            {
                var worker = new DeliveryProtocolWorker(new DeliveryProtocolInputParams(Settings.Instance.ClientAddress, ClientSession.User,
                    ClientSession.Secure(ClientSession.Password), Profile.ImageProtocolFolder, Settings.Instance.Station.Id, "CONTRATO"));
                // The run must end without an exception despite the broken files and the failed
                // archive, and the receipt must still list the stuck batch.
                worker.StartWorkerSynchronous();
                Assert.Null(worker.WorkerException);
                Assert.Contains(worker.Result.Batches, b => b.Key == stuck.Batch.Key);
            }
            finally
            {
                // The directory is empty, so Directory.Delete removes it without needing the
                // recursive flag.
                Directory.Delete(inTheWay);
                foreach (string file in broken.Concat(new[] { Path.Combine(Profile.ImageProtocolFolder, stuck.GetPackageFileName()) }))
                    File.Delete(file);
            }
        }

        [Fact]
        public void CleanupKeepsTheNewestArchivedBatches()
        {
            // Three batches, 0 to 2, each with an .xml and a .zip file, are created in a private
            // temporary folder.
            string folder = Path.Combine(Path.GetTempPath(), "archive-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            for (int i = 0; i < 3; i++)
            {
                File.WriteAllText(Path.Combine(folder, i + ".xml"), "<BatchPackage />");
                File.WriteAllText(Path.Combine(folder, i + ".zip"), "data");
                // Mono on Linux reads a file's creation time as the earlier of its write and change times.
                File.SetLastWriteTime(Path.Combine(folder, i + ".xml"), DateTime.Now.AddMinutes(i - 3));
            }
            // With 1 here, the test expects only the newest batch's pair of files to survive a
            // pass.
            var input = new CleanUpWorkerInputParams(folder, 1);
            // The interval is fixed at half an hour; a second lets the test see a pass.
            typeof(CleanUpWorkerInputParams).GetProperty("Interval").SetValue(input, 1);
            var worker = new CleanUpWorker(input);
            worker.StartWorkerAsynchronous();
            // The worker is stopped only after the folder is down to two files, or once WaitFor
            // gives up after 20.
            ClientSession.WaitFor(() => Directory.GetFiles(folder).Length == 2, 20);
            worker.StopWorker();
            Assert.Equal(new[] { "2.xml", "2.zip" }, Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(n => n));
        }

        [Fact]
        public void StatisticsCountTheQueueProtocolAndErrorFolders()
        {
            string root = Path.Combine(Path.GetTempPath(), "stats-" + Guid.NewGuid().ToString("N"));
            string[] folders = { Path.Combine(root, "queue"), Path.Combine(root, "protocol"), Path.Combine(root, "error") };
            for (int i = 0; i < folders.Length; i++)
            {
                Directory.CreateDirectory(folders[i]);
                // Folder i gets i + 1 empty packages, so queue, protocol and error hold 1, 2 and 3
                // files, which are the counts expected below.
                for (int n = 0; n <= i; n++)
                    File.WriteAllText(Path.Combine(folders[i], n + ".xml"), "");
            }
            StatisticsWorkerProgress counted = null;
            var worker = new StatisticsWorker(new StatisticsInputParams(folders[0], folders[1], folders[2]));
            worker.Progress += p => counted = p;
            worker.StartWorkerAsynchronous();
            // The first progress report is enough, because every folder is filled before the
            // worker starts.
            ClientSession.WaitFor(() => counted != null, 20);
            worker.StopWorker();
            Assert.Equal(new[] { 1, 2, 3 }, new[] { counted.Pending, counted.Protocoling, counted.Failed });
        }

        [Fact]
        public void StationInformationIsRegistered()
        {
            // The portal stores the serial number, device name and version on the station and
            // answers with the name of the station's location.
            var input = new StationInformationWorkerInputParams(Settings.Instance.ClientAddress, ClientSession.User, ClientSession.Secure(ClientSession.Password), Settings.Instance.Station.Id, ApplicationInstance.Version)
            {
                SerialNumber = "SN-1",
                DeviceName = "Scanner"
            };
            var worker = new StationInformationWorker(input);
            worker.StartWorkerSynchronous();
            Assert.Null(worker.WorkerException);
            // The name returned must match the location name that registration saved in the
            // settings.
            Assert.Equal(Settings.Instance.Station.LocationName, worker.Result.LocationName);
        }
    }
}
