/*
 * Runs the device workers against folder-backed devices built in the constructor: locating,
 * probing, scanning to PDF and JPG, webcam snapshots, an unsupported file type, an empty feeder
 * and cancellation. Each test gets fresh folders and environment variables pointing at them. The
 * previous values, captured when the instance is built, are restored in Dispose, and so is the
 * absence of the DPFPApi.DLL file. Probe chains the locator and the manager so scans get a loaded
 * scanner; Scan adds fixed settings so each test chooses only the file, pixel and source types.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using CybeTro.Capture.Core.Model;
using CybeTro.Capture.Workers;
using CybeTro.Capture.Workers.Capture;
using Xunit;

namespace CybeTro.Capture.Tests
{
    /// <summary>
    /// The device workers against the stand-in scanner, webcam and reader, whose devices are folders
    /// of pictures made here (CYBETRO_SCANNER_FOLDER, CYBETRO_WEBCAM_FOLDER, CYBETRO_FINGERPRINT_FOLDER).
    /// The reader is looked for only when DPFPApi.DLL is in the system folder, which under Mono is the
    /// current directory.
    /// </summary>
    [Collection("Client")]
    public class DeviceWorkerTests : IDisposable
    {
        /// <summary>
        /// Order matters: the constructor sets these by index for scanners, webcams and the reader.
        /// </summary>
        private static readonly string[] Variables = { "CYBETRO_SCANNER_FOLDER", "CYBETRO_WEBCAM_FOLDER", "CYBETRO_FINGERPRINT_FOLDER" };
        private readonly string _root = Path.Combine(Path.GetTempPath(), "cybetro-devices-" + Guid.NewGuid().ToString("N"));
        private readonly string _images;
        /// <summary>
        /// Captured during field initialisation, before the constructor changes the variables, so
        /// Dispose puts back the earlier values; a null value removes the variable.
        /// </summary>
        private readonly Dictionary<string, string> _saved = Variables.ToDictionary(v => v, Environment.GetEnvironmentVariable);
        /// <summary>
        /// Only a file created here is deleted in Dispose; a DPFPApi.DLL that was already present
        /// is left in place.
        /// </summary>
        private readonly bool _madeDriver = !File.Exists("DPFPApi.DLL");

        public DeviceWorkerTests()
        {
            _images = Directory.CreateDirectory(Path.Combine(_root, "images")).FullName;
            // Three pictures; the duplex scan below turns them into three files, 001 to 003.
            Picture(Path.Combine(_root, "scanners", "Scanner A", "p1.png"), 40, 30);
            Picture(Path.Combine(_root, "scanners", "Scanner A", "p1_back.png"), 40, 30);
            Picture(Path.Combine(_root, "scanners", "Scanner A", "p2.png"), 40, 30);
            // A scanner folder with no pictures at all.
            Directory.CreateDirectory(Path.Combine(_root, "scanners", "Empty"));
            // Two webcam pictures of different sizes, which appear as the snapshot resolutions
            // "32; 24" and "64; 48".
            Picture(Path.Combine(_root, "webcams", "Camera", "a.png"), 32, 24);
            Picture(Path.Combine(_root, "webcams", "Camera", "b.png"), 64, 48);
            Directory.CreateDirectory(Path.Combine(_root, "Reader"));
            Environment.SetEnvironmentVariable(Variables[0], Path.Combine(_root, "scanners"));
            Environment.SetEnvironmentVariable(Variables[1], Path.Combine(_root, "webcams"));
            Environment.SetEnvironmentVariable(Variables[2], Path.Combine(_root, "Reader"));
            if (_madeDriver) File.WriteAllText("DPFPApi.DLL", string.Empty);
        }

        public void Dispose()
        {
            foreach (var saved in _saved) Environment.SetEnvironmentVariable(saved.Key, saved.Value);
            if (_madeDriver) File.Delete("DPFPApi.DLL");
            Directory.Delete(_root, true);
        }

        private static void Picture(string file, int width, int height)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            using (var bitmap = new Bitmap(width, height))
            using (var graphics = Graphics.FromImage(bitmap))
            {
                // A strongly red fill (R 200, B 40) with a black square, so a gray conversion is
                // easy to tell from a colour save.
                graphics.Clear(Color.FromArgb(200, 40, 40));
                graphics.FillRectangle(Brushes.Black, 2, 2, 6, 6);
                bitmap.Save(file, ImageFormat.Png);
            }
        }

        private static EODeviceList Locate()
        {
            var locator = new DeviceLocatorWorker();
            locator.StartWorkerSynchronous();
            return locator.Result.Devices;
        }

        private static EODeviceScanner Probe(string scanner)
        {
            // A fresh list on every call; the scanner is returned from the same list the manager
            // probed, so it carries the loaded capabilities.
            EODeviceList devices = Locate();
            var manager = new DeviceManagerWorker(new DeviceManagerWorkerInputParams(devices, scanner, "Camera", "Reader"));
            manager.StartWorkerSynchronous();
            Assert.True(manager.Result);
            return devices.OfType<EODeviceScanner>().Single(d => d.Name == scanner);
        }

        private CaptureScannerWorker Scan(string scanner, EODeviceSupportedFileTypes fileType, EODeviceSupportedPixelTypes pixelType, EODeviceSupportedSourceTypes sourceType)
        {
            // Every scan writes into _images, whose contents the unsupported-type and cancel tests
            // check.
            return new CaptureScannerWorker(new CaptureScannerInputParams(_images, Probe(scanner), fileType, pixelType, sourceType, 200, 80, false, false, false));
        }

        [Fact]
        public void LocatorFindsTheDevicesAndManagerProbesThem()
        {
            EODeviceList devices = Locate();
            // Scanners come first, ordered by folder name (Empty before Scanner A), then the
            // webcam, then the reader.
            Assert.Equal(new[] { "Empty", "Scanner A", "Camera", "Reader" }, devices.Select(d => d.Name));

            var manager = new DeviceManagerWorker(new DeviceManagerWorkerInputParams(devices, "Scanner A", "Camera", "Reader"));
            manager.StartWorkerSynchronous();
            Assert.True(manager.Result);
            var scanner = devices.OfType<EODeviceScanner>().Single(d => d.Name == "Scanner A");
            Assert.True(scanner.Loaded && scanner.HasFlatbed && scanner.HasFeeder && scanner.HasDuplex);
            Assert.Equal(new[] { "BW", "Gray", "RGB", "Color" }, scanner.PixelTypes.Select(t => t.Text));
            Assert.Contains("300", scanner.Resolutions.Select(t => t.Text));
            var webcam = devices.OfType<EODeviceWebcam>().Single();
            Assert.True(webcam.Loaded);
            // Each resolution text is the width and height of one webcam picture.
            Assert.Equal(new[] { "32; 24", "64; 48" }, webcam.SnapshotResolutions.Select(t => t.Text));
            var reader = devices.OfType<EODeviceFingerprint>().Single();
            Assert.True(reader.Loaded);
            // 36 characters of uppercase hex and dashes, the layout of a GUID.
            Assert.Matches("^[0-9A-F-]{36}$", reader.SerialNumber);
        }

        [Fact]
        public void ScannerScansFeederDuplexToPdfAndFlatbedGrayToJpg()
        {
            var duplex = Scan("Scanner A", EODeviceSupportedFileTypes.PDF, EODeviceSupportedPixelTypes.Color, EODeviceSupportedSourceTypes.FeederDuplex);
            duplex.StartWorkerSynchronous();
            Assert.Null(duplex.WorkerException);
            // Three pictures on a duplex feeder give three separate PDFs numbered in order.
            Assert.Equal(new[] { "001.pdf", "002.pdf", "003.pdf" }, duplex.Result.AcquiredImages.Select(Path.GetFileName));
            Assert.StartsWith("%PDF", File.ReadAllText(duplex.Result.AcquiredImages[2]));

            var flatbed = Scan("Scanner A", EODeviceSupportedFileTypes.JPG, EODeviceSupportedPixelTypes.Gray, EODeviceSupportedSourceTypes.Flatbed);
            flatbed.StartWorkerSynchronous();
            // The flatbed yields exactly one page.
            string page = Assert.Single(flatbed.Result.AcquiredImages);
            Assert.Equal("001.jpg", Path.GetFileName(page));
            // Pixel (30,20) lies in the fill, away from the black square; in colour its R minus B
            // would be about 160, so a gap of at most 6 shows the page was saved in gray.
            using (var bitmap = new Bitmap(page))
                Assert.InRange(bitmap.GetPixel(30, 20).R - bitmap.GetPixel(30, 20).B, -6, 6);
        }

        [Fact]
        public void WebcamShowsFramesAndSavesASnapshot()
        {
            var webcam = Locate().OfType<EODeviceWebcam>().Single();
            // Preview at 32x24 and snapshot at 64x48; the trailing semicolon in the snapshot text
            // still selects 64x48.
            var worker = new CaptureWebcamWorker(new CaptureWebcamInputParams(webcam, new EOText("32; 24"), new EOText("64; 48;"), _images));
            var frames = new List<Size>();
            // Only each frame's size is kept, and the frame is disposed as soon as it is read.
            worker.Progress += p => { if (p.Frame != null) { frames.Add(p.Frame.Size); p.Frame.Dispose(); } };
            worker.StartWorkerSynchronous();

            Assert.Null(worker.WorkerException);
            Assert.Equal(new Size(32, 24), frames.First());
            string file = Assert.Single(worker.Result.AcquiredImages);
            Assert.Equal("001.jpg", Path.GetFileName(file));
            using (var bitmap = new Bitmap(file))
                Assert.Equal(new Size(64, 48), bitmap.Size);
        }

        [Fact]
        public void AnUnsupportedFileTypeSavesNothing()
        {
            // TIFF output produces neither an exception nor any file.
            var worker = Scan("Scanner A", EODeviceSupportedFileTypes.TIFF, EODeviceSupportedPixelTypes.Color, EODeviceSupportedSourceTypes.Flatbed);
            worker.StartWorkerSynchronous();
            Assert.Null(worker.WorkerException);
            Assert.Empty(worker.Result.AcquiredImages);
            Assert.Empty(Directory.GetFiles(_images));
        }

        [Fact]
        public void AnEmptyFeederIsAwaitedThenTheFlatbedIsUsed()
        {
            // With Auto on an empty scanner, the feeder is waited on, with progress counts
            // reaching 5; then the flatbed is tried and fails with the message below.
            var worker = Scan("Empty", EODeviceSupportedFileTypes.JPG, EODeviceSupportedPixelTypes.Color, EODeviceSupportedSourceTypes.Auto);
            var texts = new List<string>();
            worker.Progress += p => texts.Add(p.Text);
            worker.StartWorkerSynchronous();
            Assert.Contains(texts, t => t.EndsWith(" 5"));
            Assert.IsType<CaptureScannerWorkerException>(worker.WorkerException);
            Assert.Equal("There is no page on the flatbed of 'Empty'.", worker.WorkerException.Message);
        }

        [Fact]
        public void ACancelledTransferLeavesNoFiles()
        {
            var worker = Scan("Scanner A", EODeviceSupportedFileTypes.JPG, EODeviceSupportedPixelTypes.Color, EODeviceSupportedSourceTypes.FeederDuplex);
            // The worker is stopped as soon as a progress text contains 2; the assertions require
            // that no file remains in the result or on disk.
            worker.Progress += p => { if (p.Text.Contains("2")) worker.StopWorker(); };
            worker.StartWorkerSynchronous();
            Assert.Null(worker.WorkerException);
            Assert.Empty(worker.Result.AcquiredImages);
            Assert.Empty(Directory.GetFiles(_images));
        }
    }
}
