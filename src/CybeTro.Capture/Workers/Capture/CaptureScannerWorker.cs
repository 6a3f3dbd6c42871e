/*
 * Drives a TWAIN scanner through Vintasoft.Twain on a worker thread and returns the paths of the
 * pages it saved. DoWork opens a DeviceManager, finds the device by name, subscribes the two event
 * handlers and sets transfer mode, pixel type, resolution and optional automatic capabilities. It
 * then calls PreparePaperInput to choose feeder or flatbed and wait for paper, and loops on
 * AcquireModal. Each acquired image goes to ProcessAquiredImage, which may filter it, drops blank
 * pages and adds each saved file path to AcquiredFileNames. That list is the shared state: it is
 * returned in the result, and CleanUpAcquiredImages deletes its files on cancel, failure or
 * exceptions. Progress goes out through WorkerProgressSignal and cancellation comes in through
 * InterruptionRequested, and the finally blocks cancel transfers, close and dispose the device and
 * close the manager.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

using Vintasoft.Twain;

using CybeTro.Capture.Core.Async.Worker;
using CybeTro.Capture.Core.Globalization;
using Log = CybeTro.Capture.Core.Log;
using CybeTro.Capture.Core.Model;

namespace CybeTro.Capture.Workers.Capture
{
    /// <summary>
    /// Worker class for scanner capture.
    /// </summary>
    internal sealed class CaptureScannerWorker : WorkerBase<CaptureScannerInputParams, CaptureScannerWorkerProgress, CaptureScannerWorkerResult>
    {
        #region Fields

        /// <summary>
        /// Acquired file names.
        /// </summary>
        private List<string> AcquiredFileNames
        {
            // Holds the full paths of pages saved during DoWork. DoWork clears it before acquiring
            // and CleanUpAcquiredImages empties it after deleting the files. It is passed to the
            // result at the end.
            get;
            set;
        }

        /// <summary>
        /// Indicates whether image acquisition cancelling is proceeding.
        /// </summary>
        private bool IsCanceling
        {
            // Set after the acquisition loop has called CancelTransfer in response to an
            // interruption request, so that later AcquireModal states do not issue the cancel
            // again.
            get;
            set;
        }

        /// <summary>
        /// Indicates timeout in seconds for paper detection.
        /// </summary>
        private int PaperDetectionTimeout
        {
            get
            {
                // Fixed at 60 seconds. DoWork passes it as the wait for paper, and Auto mode uses
                // it when the device has only a feeder or only a flatbed.
                return 60;
            }
        }

        /// <summary>
        /// Handler of image acquiring event.
        /// </summary>
        private EventHandler<ImageAcquiringEventArgs> ImageAcquiringEventHandler;

        /// <summary>
        /// Handler of device state changed event.
        /// </summary>
        private EventHandler<DeviceStateChangedEventArgs> DeviceStateChangedEventHandler;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="CaptureScannerWorker"/> class.
        /// </summary>
        /// <param name="inputParams">The input params.</param>
        public CaptureScannerWorker(CaptureScannerInputParams inputParams)
            : base(inputParams)
        {
            // Starts empty. DoWork clears it again right before the acquisition loop.
            AcquiredFileNames = new List<string>();

            // The two handler methods are kept as delegate fields so DoWork subscribes and
            // unsubscribes the same delegate instances with += and -=.
            ImageAcquiringEventHandler = ImageAcquiringEventHandlerImpl;
            DeviceStateChangedEventHandler = DeviceStateChangedEventHandlerImpl;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Called when user acquire image from TWAIN data source.
        /// </summary>
        private void ImageAcquiringEventHandlerImpl(object sender, ImageAcquiringEventArgs e)
        {
            // Raised by the device before an image transfer. If the base worker reports an
            // interruption request, setting e.Cancel asks the library to cancel this image, and
            // progress jumps to 100 with a canceling message.
            if (InterruptionRequested)
            {
                e.Cancel = true;
                // raise progress event
                WorkerProgressSignal(new CaptureScannerWorkerProgress(Strings.GetString("Cancelando..."), 100));
            }
            else
            {
                // The page number is the count of pages already saved plus one: after two saved
                // pages it reports page 3. Blank pages dropped by ProcessAquiredImage and
                // unsupported formats do not advance it.
                WorkerProgressSignal(new CaptureScannerWorkerProgress(string.Format(Strings.GetString("Capturando página {0}..."), AcquiredFileNames.Count + 1), 15));
            }
        }

        /// <summary>
        /// Called when device state changed.
        /// </summary>
        private void DeviceStateChangedEventHandlerImpl(object sender, DeviceStateChangedEventArgs e)
        {
            // Every state transition is traced, but only one transition below produces a progress
            // update.
            Log.Log.WriteTrace(Instances.InstancesLoad.InstanceSelected.InstanceName, "DeviceStateChangedEventHandlerImpl: " + e.PreviousState.ToString() + " -> " + e.State.ToString());

            // Only the Open-to-Transferring transition is reported. It resets progress to 0 at the
            // start of a transfer, using the same page number as the acquiring event.
            if (e.PreviousState == DeviceState.Open && e.State == DeviceState.Transferring)
            {
                // raise progress event
                WorkerProgressSignal(new CaptureScannerWorkerProgress(string.Format(Strings.GetString("Capturando página {0}..."), AcquiredFileNames.Count + 1), 0));
            }
        }

        /// <summary>
        /// Prepares paper input.
        /// </summary>
        /// <param name="device"></param>
        /// <param name="deviceInfo"></param>
        /// <param name="requestedSourceType"></param>
        /// <param name="timeout">Timeout in seconds</param>
        /// <returns></returns>
        private bool PreparePaperInput(Device device, EODeviceScanner deviceInfo, EODeviceSupportedSourceTypes requestedSourceType, int timeout)
        {
            // Starts true, so the flatbed case, a device without a feeder and a feeder that cannot
            // detect paper all proceed straight to scanning.
            bool paperDetected = true;
            // Fixed to true, so the Auto branch requests FeederDuplex. Duplex is then actually
            // enabled only if deviceInfo.HasDuplex is also true.
            bool requestedDuplex = true;

            Log.Log.WriteTrace(Instances.InstancesLoad.InstanceSelected.InstanceName, string.Format("Source: {0}", requestedSourceType.ToString()));

            // Flatbed only switches the feeder off. The two feeder cases enable it, set duplex and
            // may wait for paper. Auto and any other value pick a concrete source by calling this
            // method again.
            switch (requestedSourceType)
            {
                case EODeviceSupportedSourceTypes.Flatbed:
                    //Flatbed
                    if (deviceInfo.HasFeeder)
                    {
                        // Disabling the feeder makes the flatbed the input on devices that have
                        // both. A failure is only logged, and the finally block traces the feeder
                        // state actually in effect.
                        try
                        {
                            device.DocumentFeeder.Enabled = false;
                        }
                        catch (Exception ex)
                        {
                            Log.Log.WriteWarning(Instances.InstancesLoad.InstanceSelected.InstanceName, string.Format("Unable to setup scanner feeder: {0}", ex.Message));
                        }
                        finally
                        {
                            Log.Log.WriteTrace(Instances.InstancesLoad.InstanceSelected.InstanceName, string.Format("Feeder enabled: {0}", device.DocumentFeeder.Enabled.ToString()));
                        }
                    }
                    break;
                // Simplex and duplex feeding share one setup path. The only difference is the
                // duplex flag computed below.
                case EODeviceSupportedSourceTypes.FeederSimplex:
                case EODeviceSupportedSourceTypes.FeederDuplex:
                    //Feeder
                    if (deviceInfo.HasFeeder)
                    {
                        try
                        {
                            device.DocumentFeeder.Enabled = true;
                        }
                        catch (Exception ex)
                        {
                            Log.Log.WriteWarning(Instances.InstancesLoad.InstanceSelected.InstanceName, string.Format("Unable to setup scanner feeder: {0}", ex.Message));
                        }
                        finally
                        {
                            Log.Log.WriteTrace(Instances.InstancesLoad.InstanceSelected.InstanceName, string.Format("Feeder enabled: {0}", device.DocumentFeeder.Enabled.ToString()));
                        }

                        // Duplex and paper detection are configured only if the feeder really
                        // ended up enabled. Otherwise paperDetected stays true and scanning
                        // proceeds with whatever source is active.
                        if (device.DocumentFeeder.Enabled)
                        {
                            try
                            {
                                // Duplex is on only when the device reports duplex and
                                // FeederDuplex was requested. For example, FeederDuplex on a
                                // simplex-only device gives false, and FeederSimplex always gives
                                // false.
                                device.DocumentFeeder.DuplexEnabled = deviceInfo.HasDuplex && requestedSourceType == EODeviceSupportedSourceTypes.FeederDuplex;
                            }
                            catch (Exception ex)
                            {
                                Log.Log.WriteWarning(Instances.InstancesLoad.InstanceSelected.InstanceName, string.Format("Unable to setup scanner duplex: {0}", ex.Message));
                            }
                            finally
                            {
                                Log.Log.WriteTrace(Instances.InstancesLoad.InstanceSelected.InstanceName, string.Format("Duplex enabled: {0}", device.DocumentFeeder.DuplexEnabled.ToString()));
                            }

                            try
                            {
                                // Only feeders that report paper detection are polled. Others skip
                                // the wait, and paperDetected stays true.
                                if (device.DocumentFeeder.PaperDetectable)
                                {
                                    // Start time for the timeout and for the countdown shown to
                                    // the user.
                                    DateTime start = DateTime.Now;

                                    while (true)
                                    {
                                        // Loaded is read once per pass, about every 50 ms because
                                        // of the sleep below.
                                        paperDetected = device.DocumentFeeder.Loaded;

                                        // The countdown shows whole seconds left. With a timeout
                                        // of 60 and 12.7 s elapsed, Floor gives 12 and the text
                                        // shows 48.
                                        if (!paperDetected) WorkerProgressSignal(new CaptureScannerWorkerProgress(string.Format("{0} {1}", Strings.GetString("Aguardando página ser inserida no scanner..."), timeout - Math.Floor((DateTime.Now - start).TotalSeconds)), 0));

                                        // An interruption request or a reached timeout ends the
                                        // wait with false. This check runs before the success
                                        // break, so a poll that reaches the timeout returns false
                                        // even if paper is loaded at that moment.
                                        if (InterruptionRequested || (DateTime.Now - start).TotalSeconds >= timeout)
                                        {
                                            paperDetected = false;
                                            break;
                                        }
                                        else if (paperDetected) break;

                                        // Blocks the worker thread between polls instead of
                                        // spinning.
                                        Thread.Sleep(50);
                                    }
                                }
                            }
                            catch (Exception)
                            {
                                // fault tolerance for scanners that declares but doesn't support 'PaperDetectable'
                                paperDetected = true;
                            };
                        }
                    }
                    break;
                // Auto, and any value not listed above, resolves to a concrete source by calling
                // this method recursively with a fixed source type.
                case EODeviceSupportedSourceTypes.Auto:
                default:
                    // Devices with both inputs try the feeder first with a short wait, then fall
                    // back to the flatbed.
                    if (deviceInfo.HasFeeder && deviceInfo.HasFlatbed)
                    {
                        // Uses a 5-second wait instead of PaperDetectionTimeout, so an empty
                        // feeder switches to the flatbed after about 5 seconds.
                        paperDetected = PreparePaperInput(device, deviceInfo, requestedDuplex ? EODeviceSupportedSourceTypes.FeederDuplex : EODeviceSupportedSourceTypes.FeederSimplex, 5);

                        if (!paperDetected)
                        {
                            Log.Log.WriteTrace(Instances.InstancesLoad.InstanceSelected.InstanceName, "Switching paper source...");
                            // The Flatbed case never changes paperDetected and ignores its
                            // timeout, so this fallback returns true and scanning proceeds on the
                            // flatbed.
                            paperDetected = PreparePaperInput(device, deviceInfo, EODeviceSupportedSourceTypes.Flatbed, 0);
                        }
                    }
                    else if (deviceInfo.HasFeeder)
                    {
                        // A feeder-only device waits the full PaperDetectionTimeout, 60 seconds,
                        // for paper.
                        paperDetected = PreparePaperInput(device, deviceInfo, requestedDuplex ? EODeviceSupportedSourceTypes.FeederDuplex : EODeviceSupportedSourceTypes.FeederSimplex, this.PaperDetectionTimeout);
                    }
                    else
                    {
                        // A flatbed-only device returns true straight away, because the Flatbed
                        // case does not wait.
                        paperDetected = PreparePaperInput(device, deviceInfo, EODeviceSupportedSourceTypes.Flatbed, this.PaperDetectionTimeout);
                    }
                    break;
            }

            // False means DoWork skips the acquisition loop entirely and returns an empty result.
            return paperDetected;
        }

        /// <summary>
        /// Process aquired image.
        /// </summary>
        /// <param name="acquiredImage">The aquired image.</param>
        /// <param name="fileName">The name of the file.</param>
        /// <param name="inputParams">The input params.</param>
        private void ProcessAquiredImage(AcquiredImage acquiredImage, string fileName, CaptureScannerInputParams inputParams)
        {
            //Auto mode
            if (inputParams.FiltersEnabled) acquiredImage.Despeckle(8, 25, 30, 400);
            // When filters are on, the image is changed in place in a fixed order: despeckle, then
            // deskew, then border detection. The blank check below therefore sees the cleaned
            // image.
            if (inputParams.FiltersEnabled) acquiredImage.Deskew(BorderColor.Default, 5, 5);
            if (inputParams.FiltersEnabled) acquiredImage.DetectBorder(5);

            // Starts true. Only a page found blank while filters are on clears it, so with filters
            // off every page is saved, blank or not.
            bool fileSaved = true;

            // Thanks to the short-circuit &&, IsBlank with its 0.9 argument is evaluated only when
            // filters are enabled.
            if (inputParams.FiltersEnabled && acquiredImage.IsBlank(0.9f))
            {
                fileSaved = false;
            }

            if (fileSaved)
            {
                // Each supported type saves the file, records its path in AcquiredFileNames and
                // logs it. Only these recorded paths reach the worker result.
                switch (inputParams.FileType)
                {
                    // PDF is written by the acquired image's own Save. The raster formats below
                    // are converted to a Bitmap and written by ProgramFileUtils.SaveImage with
                    // quality, resolution and pixel type.
                    case EODeviceSupportedFileTypes.PDF:
                        acquiredImage.Save(fileName);
                        AcquiredFileNames.Add(fileName);
                        Log.Log.WriteInfo(Instances.InstancesLoad.InstanceSelected.InstanceName, string.Format("Image acquired: '{0}'", fileName));
                        break;

                    case EODeviceSupportedFileTypes.JPG:
                        // The Bitmap is disposed right after saving, and only the file path is
                        // kept.
                        using (Bitmap image = acquiredImage.GetAsBitmap())
                        {
                            ProgramFileUtils.SaveImage(fileName, image, inputParams.Quality, inputParams.Resolution, inputParams.PixelType);
                        }
                        AcquiredFileNames.Add(fileName);
                        Log.Log.WriteInfo(Instances.InstancesLoad.InstanceSelected.InstanceName, string.Format("Image acquired: '{0}'", fileName));
                        break;

                    case EODeviceSupportedFileTypes.PNG:
                    // PNG and TIF take the same Bitmap path as JPG.
                    case EODeviceSupportedFileTypes.TIF:
                        using (Bitmap image = acquiredImage.GetAsBitmap())
                        {
                            ProgramFileUtils.SaveImage(fileName, image, inputParams.Quality, inputParams.Resolution, inputParams.PixelType);
                        }
                        AcquiredFileNames.Add(fileName);
                        Log.Log.WriteInfo(Instances.InstancesLoad.InstanceSelected.InstanceName, string.Format("Image acquired: '{0}'", fileName));
                        break;

                    // Other types are only logged. They are not added to AcquiredFileNames, so
                    // they never appear in the result.
                    default:
                        Log.Log.WriteWarning(Instances.InstancesLoad.InstanceSelected.InstanceName, "Image format is not supported");
                        break;
                }
            }
            else
            {
                // A blank page is neither saved nor counted, so the page number in later progress
                // messages does not move.
                Log.Log.WriteInfo(Instances.InstancesLoad.InstanceSelected.InstanceName, "Blank Image Detected");
            }
        }

        /// <summary>
        /// Cleans up acquired images.
        /// </summary>
        private void CleanUpAcquiredImages()
        {
            // Called on cancel, on device failure and from every catch block in DoWork. It can
            // therefore run more than once for one error, and the second run finds the list
            // already empty.
            Log.Log.WriteTrace(Instances.InstancesLoad.InstanceSelected.InstanceName, string.Format("Cleaning up {0} aquired images...", AcquiredFileNames.Count));

            foreach (string fileName in AcquiredFileNames)
            {
                // Each recorded file that still exists on disk is deleted.
                if (File.Exists(fileName)) File.Delete(fileName);
            }
            // The list is emptied, so a result returned afterwards no longer lists the deleted
            // files.
            AcquiredFileNames.Clear();
        }

        #endregion


        #region Worker members

        /// <summary>
        /// Contains code which will be executed in worker thread.
        /// </summary>
        /// <returns>
        /// <see cref="CaptureScannerWorkerResult"/> instance.
        /// </returns>
        /// <exception cref="CaptureScannerWorkerException">
        /// Este computador não suporta nenhum dispositivo compatível com TWAIN.
        /// or
        /// Scan failure reported by the device
        /// </exception>
        protected override
        CaptureScannerWorkerResult DoWork(CaptureScannerInputParams inputParams)
        {
            // raise progress event
            WorkerProgressSignal(new CaptureScannerWorkerProgress(Strings.GetString("Inicializando scanner..."), 0));

            // The using block disposes the manager after the finally below has closed it.
            using (DeviceManager deviceManager = new DeviceManager())
            {
                // setting product name
                deviceManager.ApplicationProductName = ApplicationInstance.AssemblyTitle;

                // checking if TWAIN is available
                if (deviceManager.IsTwainAvailable == false)
                {
                    // Thrown before the try below, so it bypasses the Device Manager Error logging
                    // and cleanup.
                    throw new CaptureScannerWorkerException(Strings.GetString("Este computador não suporta nenhum dispositivo compatível com TWAIN."));
                }

                try
                {
                    // opening the device manager
                    Log.Log.WriteTrace(Instances.InstancesLoad.InstanceSelected.InstanceName, string.Format("Opening device manager '{0}'...", deviceManager.TwainDllPath));

                    // A TWAIN version string starting with "2", such as "2.1", switches the
                    // manager to TWAIN 2 mode. This must happen before Open. Any other value, such
                    // as "1.9", leaves the default.
                    if (inputParams.Device.TwainVersion.StartsWith("2"))
                        deviceManager.IsTwain2Compatible = true;

                    // The manager must be open before its Devices collection is searched.
                    deviceManager.Open();
                    Log.Log.WriteTrace(Instances.InstancesLoad.InstanceSelected.InstanceName, "Device manager opened");

                    // find the device
                    Device device = deviceManager.Devices.Find(inputParams.Device.Name);
                    // A missing device throws before the inner try, so the device finally block is
                    // not entered. The outer catch logs the error, cleans up and rethrows.
                    if (device == null)
                        throw new CaptureScannerWorkerException(Strings.GetString("Scanner não conectado"));

                    // subscribe to the event
                    device.ImageAcquiring += ImageAcquiringEventHandler;
                    // Both handlers are subscribed before device.Open, so the state handler also
                    // sees the transitions caused by opening.
                    device.StateChanged += DeviceStateChangedEventHandler;

                    // Everything from Open onward is inside this try, so the finally below always
                    // tries to stop, close, unsubscribe and dispose the device, whichever step
                    // failed.
                    try
                    {
                        // opening the device
                        Log.Log.WriteTrace(Instances.InstancesLoad.InstanceSelected.InstanceName, string.Format("Opening device '{0} [{1}]'...", device.Info.ProductName, device.Info.TwainVersion));
                        // Setup failures after this point are caught by the device-level catch
                        // blocks further down.
                        device.Open();
                        Log.Log.WriteTrace(Instances.InstancesLoad.InstanceSelected.InstanceName, string.Format("Device '{0}' opened", device.Info.ProductName));

                        Log.Log.WriteInfo(Instances.InstancesLoad.InstanceSelected.InstanceName, string.Format("Setting up device '{0}'...", device.Info.ProductName));

                        // register image acquiring callback
                        device.TransferMode = TransferMode.Native;
                        // The scanner's own dialog and progress indicators are turned off. The
                        // worker reports progress only through WorkerProgressSignal.
                        device.ShowUI = false;
                        device.ShowIndicators = false;

                        // Capacity 1 suits the loop below, which takes each image from
                        // AcquiredImages.Last as soon as ImageAcquired is reported.
                        device.AcquiredImages.Capacity = 1;
                        device.AcquiredImages.JpegQuality = inputParams.Quality;
                        // Multi-page TIFF is on only when TIF output is requested.
                        device.AcquiredImages.TiffMultiPage = (inputParams.FileType == EODeviceSupportedFileTypes.TIF);
                        // Black-and-white pages use CCITT4 TIFF compression. Every other pixel
                        // type uses RLE.
                        device.AcquiredImages.TiffCompression = inputParams.PixelType == EODeviceSupportedPixelTypes.BW ? TiffCompression.CCITT4 : TiffCompression.RLE;
                        device.AcquiredImages.PdfDocumentInfo.Creator = string.Format("{0} ({1})", ApplicationInstance.Title, ApplicationInstance.Version);
                        // The PDF document info records the application title and version as
                        // creator, and PDF images use one-bit-per-pixel compression.
                        device.AcquiredImages.PdfImageCompression = PdfImageCompression.OneBitPerPixel;

                        Log.Log.WriteTrace(Instances.InstancesLoad.InstanceSelected.InstanceName, string.Format("Transfer mode: {0}", device.TransferMode.ToString()));
                        Log.Log.WriteTrace(Instances.InstancesLoad.InstanceSelected.InstanceName, string.Format("Acquired images capacity: {0}", device.AcquiredImages.Capacity));
                        Log.Log.WriteTrace(Instances.InstancesLoad.InstanceSelected.InstanceName, string.Format("Acquired images jpeg quality: {0}", device.AcquiredImages.JpegQuality.ToString()));

                        // setting up image pixel type
                        try
                        {
                            // The pixel type is mapped by enum member name, so it works only when
                            // both enums share the name. A name with no match makes Enum.Parse
                            // throw, which is logged, and the device keeps its current pixel type.
                            device.PixelType = (PixelType)Enum.Parse(typeof(PixelType), inputParams.PixelType.ToString());
                        }
                        catch (Exception ex)
                        {
                            Log.Log.WriteWarning(Instances.InstancesLoad.InstanceSelected.InstanceName, string.Format("Unable to setup scanner pixel type: {0}", ex.Message));
                        }
                        finally
                        {
                            Log.Log.WriteTrace(Instances.InstancesLoad.InstanceSelected.InstanceName, string.Format("Pixel type: {0}", device.PixelType.ToString()));
                        }

                        // setting up image resolution
                        try
                        {
                            // The same value is used for horizontal and vertical resolution. A
                            // value the device rejects is logged, and the traced resolution shows
                            // what it kept.
                            device.Resolution = new Resolution(inputParams.Resolution, inputParams.Resolution);
                        }
                        catch (Exception ex)
                        {
                            Log.Log.WriteWarning(Instances.InstancesLoad.InstanceSelected.InstanceName, string.Format("Unable to setup scanner resolution: {0}", ex.Message));
                        }
                        finally
                        {
                            Log.Log.WriteTrace(Instances.InstancesLoad.InstanceSelected.InstanceName, string.Format("Resolution: {0}", device.Resolution.ToString()));
                        }

                        #region Auto mode
                        // Automatic capabilities and the color overrides are applied only when raw
                        // images are not requested.
                        if (inputParams.RawImageEnabled == false)
                        {
                            //Capability Border Detection
                            try
                            {
                                Log.Log.WriteTrace(Instances.InstancesLoad.InstanceSelected.InstanceName, string.Format("Setting up automatic border detection to {0}...", inputParams.Device.HasAutoBorderDetection));
                                // Border detection is switched on only when filters are on and the
                                // device info reports support. The trace above logs the support
                                // flag, not whether the value was actually set.
                                if ((inputParams.FiltersEnabled) && inputParams.Device.HasAutoBorderDetection) device.Capabilities.Find(DeviceCapabilityId.ICAP_AUTOMATICBORDERDETECTION).SetValue(true);
                            }
                            catch
                            {
                                Log.Log.WriteWarning(Instances.InstancesLoad.InstanceSelected.InstanceName, string.Format("Unable to setup {0} automatic border detection", inputParams.Device.Name));
                            }

                            //Capability Deskew
                            try
                            {
                                Log.Log.WriteTrace(Instances.InstancesLoad.InstanceSelected.InstanceName, string.Format("Setting up automatic deskew to {0}...", inputParams.Device.HasAutoDeskew));
                                // Same rule as border detection: filters on and support reported
                                // by the device info.
                                if ((inputParams.FiltersEnabled) && inputParams.Device.HasAutoDeskew) device.Capabilities.Find(DeviceCapabilityId.ICAP_AUTOMATICDESKEW).SetValue(true);
                            }
                            catch
                            {
                                Log.Log.WriteWarning(string.Format("Unable to setup {0} automatic deskew", inputParams.Device.Name));
                            }

                            //Capability Size
                            try
                            {
                                Log.Log.WriteTrace(Instances.InstancesLoad.InstanceSelected.InstanceName, string.Format("Setting up automatic size to {0}...", inputParams.Device.HasAutoSize));
                                // Same rule for automatic size. Any failure is only logged, and
                                // setup continues.
                                if ((inputParams.FiltersEnabled) && inputParams.Device.HasAutoSize) device.Capabilities.Find(DeviceCapabilityId.ICAP_AUTOSIZE).SetValue(true);
                            }
                            catch
                            {
                                Log.Log.WriteWarning(Instances.InstancesLoad.InstanceSelected.InstanceName, string.Format("Unable to setup {0} automatic size", inputParams.Device.Name));
                            }

                            // Applies fixed overrides: A4 paper size and contrast and brightness
                            // of 0. Each one is skipped if the device has no such capability.
                            if (inputParams.RedefineDeviceColorSettings)
                            {
                                //Paper Size
                                try
                                {
                                    Log.Log.WriteTrace(Instances.InstancesLoad.InstanceSelected.InstanceName, string.Format("Setting up paper size to {0}...", PageSize.A4.ToString()));
                                    // A null result from Find skips the setting quietly. An
                                    // exception from SetValue is caught and logged.
                                    if (device.Capabilities.Find(DeviceCapabilityId.ICAP_SUPPORTEDSIZES) != null) device.Capabilities.Find(DeviceCapabilityId.ICAP_SUPPORTEDSIZES).SetValue((int)PageSize.A4);
                                }
                                catch { 
                                    Log.Log.WriteWarning(Instances.InstancesLoad.InstanceSelected.InstanceName, string.Format("Unable to adjust {0} paper size", inputParams.Device.Name));
                                }

                                //setup color settings for auto mode
                                try
                                {
                                    Log.Log.WriteTrace(Instances.InstancesLoad.InstanceSelected.InstanceName, string.Format("Setting up contrast to {0}...", 0));
                                    // Contrast and brightness are set as float zero.
                                    if (device.Capabilities.Find(DeviceCapabilityId.ICAP_CONTRAST) != null) device.Capabilities.Find(DeviceCapabilityId.ICAP_CONTRAST).SetValue(0f);
                                }
                                catch { 
                                    Log.Log.WriteWarning(Instances.InstancesLoad.InstanceSelected.InstanceName, string.Format("Unable to adjust {0} contrast", inputParams.Device.Name));
                                }

                                try
                                {
                                    Log.Log.WriteTrace(Instances.InstancesLoad.InstanceSelected.InstanceName, string.Format("Setting up brightness to {0}...", 0));
                                    if (device.Capabilities.Find(DeviceCapabilityId.ICAP_BRIGHTNESS) != null) device.Capabilities.Find(DeviceCapabilityId.ICAP_BRIGHTNESS).SetValue(0f);
                                }
                                catch { 
                                    Log.Log.WriteWarning(Instances.InstancesLoad.InstanceSelected.InstanceName, string.Format("Unable to adjust {0} brightness", inputParams.Device.Name));
                                }
                            }
                        }
                        #endregion

                        #region Log extended configuration
                        // Turns on full library debugging to the given file and saves the device
                        // settings beside it.
                        if (inputParams.ExtendedLogEnabled)
                        {
                            TwainEnvironment.DebugLevel = DebugLevel.Full;
                            // Debugging is enabled only if it is not already on, so an existing
                            // debug target stays in place.
                            if (TwainEnvironment.IsDebuggingEnabled == false) TwainEnvironment.EnableDebugging(inputParams.ExtendedLogFileName);
                            Log.Log.WriteWarning(Instances.InstancesLoad.InstanceSelected.InstanceName, string.Format("Extended Log Enabled on folder '{0}'", Path.GetDirectoryName(inputParams.ExtendedLogFileName)));
                            try
                            {
                                // The settings file sits in the log file's folder with the same
                                // base name and a .settings extension: scan.log gives
                                // scan.settings.
                                using (System.IO.FileStream stream = new System.IO.FileStream(Path.Combine(Path.GetDirectoryName(inputParams.ExtendedLogFileName), Path.GetFileNameWithoutExtension(inputParams.ExtendedLogFileName) + ".settings"), System.IO.FileMode.Create, System.IO.FileAccess.Write))
                                {
                                    device.SaveSettings(stream);
                                }
                            }
                            catch (TwainDeviceCapabilityException)
                            {
                                // Only a capability exception is tolerated here. Any other error
                                // while saving settings reaches the device-level catch blocks.
                                Log.Log.WriteWarning(Instances.InstancesLoad.InstanceSelected.InstanceName, "Device does not support profiles");
                            }
                        }
                        #endregion

                        // image acquisition loop
                        AcquiredFileNames.Clear();
                        // Declared outside the try so the loop condition can assign it on each
                        // call.
                        AcquireModalState state = AcquireModalState.None;
                        try
                        {
                            Log.Log.WriteInfo(Instances.InstancesLoad.InstanceSelected.InstanceName, "Acquiring images...");

                            // Kept across loop passes so a file name can be reused. Reuse only
                            // happens when the condition below is false.
                            string fileName = string.Empty;

                            // Scanning starts only if PreparePaperInput returns true. Otherwise
                            // the loop is skipped and an empty list is returned.
                            if (PreparePaperInput(device, inputParams.Device, inputParams.SourceType, PaperDetectionTimeout))
                            {
                                // AcquireModal returns one state per call, and the loop ends when
                                // it returns None.
                                while ((state = device.AcquireModal()) != AcquireModalState.None)
                                {
                                    switch (state)
                                    {
                                        case AcquireModalState.ImageAcquired:
                                            // A new name is made for the first image and whenever
                                            // TiffMultiPage or PdfMultiPage is off.
                                            // GetNextFileName receives a pattern like
                                            // folder/{0:000}.pdf, where the doubled braces survive
                                            // string.Format as a literal placeholder.
                                            if (string.IsNullOrEmpty(fileName) || !device.AcquiredImages.TiffMultiPage || !device.AcquiredImages.PdfMultiPage)
                                                fileName = ProgramFileUtils.GetNextFileName(Path.Combine(inputParams.ImageFolder, string.Format("{{0:000}}.{0}", inputParams.FileType.ToString().ToLower())));

                                            try
                                            {
                                                // The image is disposed right after processing. If
                                                // one page fails, it is logged and the loop goes on
                                                // to the next.
                                                using (AcquiredImage acquiredImage = device.AcquiredImages.Last)
                                                {
                                                    ProcessAquiredImage(acquiredImage, fileName, inputParams);
                                                }
                                            }
                                            catch (Exception ex)
                                            {
                                                // The failed page is numbered as the count of saved
                                                // pages plus one.
                                                Log.Log.WriteError(Instances.InstancesLoad.InstanceSelected.InstanceName, string.Format("Acquisition failed for image {0}. Trying next one.", AcquiredFileNames.Count + 1), ex);
                                            }
                                            break;
                                        // Only logs. The loop keeps calling AcquireModal until it
                                        // returns None.
                                        case AcquireModalState.TransferCompleted:
                                            Log.Log.WriteInfo(Instances.InstancesLoad.InstanceSelected.InstanceName, "Scan Completed");
                                            break;
                                        // A cancel deletes the pages saved so far without
                                        // throwing, so DoWork returns normally with the emptied
                                        // list.
                                        case AcquireModalState.TransferCanceled:
                                            Log.Log.WriteInfo(Instances.InstancesLoad.InstanceSelected.InstanceName, "Scan Canceled");
                                            CleanUpAcquiredImages();
                                            break;
                                        // A device failure deletes the saved pages and throws the
                                        // device's error string. The catch below deletes again and
                                        // rethrows.
                                        case AcquireModalState.Failed:
                                            Log.Log.WriteInfo(Instances.InstancesLoad.InstanceSelected.InstanceName, string.Format("Scan Failed: {0}", device.ErrorString));
                                            CleanUpAcquiredImages();
                                            throw new CaptureScannerWorkerException(device.ErrorString);
                                    }

                                    // check if acquiring of images has been cancelled
                                    if (!IsCanceling && InterruptionRequested)
                                    {
                                        device.CancelTransfer();
                                        IsCanceling = true;
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Catches anything from paper preparation or the loop, including the
                            // Failed exception. It deletes saved pages and rethrows to the
                            // device-level handlers.
                            Log.Log.WriteError(Instances.InstancesLoad.InstanceSelected.InstanceName, "Error acquiring images", ex);
                            CleanUpAcquiredImages();
                            throw;
                        }
                    }
                    // job rejected by device
                    catch (TwainDeviceCapabilityException ex)
                    {
                        // A capability exception from setup, or one rethrown from the loop, is
                        // logged and swallowed. Pages are deleted, and DoWork returns an empty
                        // result instead of failing.
                        Log.Log.WriteError(Instances.InstancesLoad.InstanceSelected.InstanceName, "Unable to setup device", ex);
                        CleanUpAcquiredImages();
                    }
                    catch (Exception ex)
                    {
                        // Any other error is rethrown after cleanup. The outer catch then logs it
                        // again as a Device Manager Error and cleans up once more.
                        Log.Log.WriteError(Instances.InstancesLoad.InstanceSelected.InstanceName, "Device error", ex);
                        CleanUpAcquiredImages();
                        throw;
                    }
                    finally
                    {
                        // Runs on success, cancel and every error path after the device was found.
                        Log.Log.WriteTrace(Instances.InstancesLoad.InstanceSelected.InstanceName, "Stopping scanner");

                        // raise progress event
                        WorkerProgressSignal(new CaptureScannerWorkerProgress(Strings.GetString("Finalizando scanner..."), 100));

                        if (device != null)
                        {
                            // Limits how long the stop loop below may keep waiting on the device.
                            var sw = Stopwatch.StartNew();

                            // While the device is still Open or Transferring, CancelTransfer is
                            // sent once per second. Once more than 15 seconds have passed, the
                            // loop gives up and closes the device anyway.
                            while (device.State == DeviceState.Transferring || device.State == DeviceState.Open)
                            {
                                device.CancelTransfer();
                                Thread.Sleep(1000);

                                // raise progress event
                                WorkerProgressSignal(new CaptureScannerWorkerProgress(Strings.GetString("Finalizando scanner..."), 100));

                                // With 1-second sleeps, this check first passes after about 15 or
                                // 16 passes, and the warning logs the elapsed whole seconds.
                                if (sw.Elapsed.TotalSeconds > 15)
                                {
                                    Log.Log.WriteWarning(Instances.InstancesLoad.InstanceSelected.InstanceName, string.Format("Stopping scanner forcefully in {0} seconds", Math.Floor(sw.Elapsed.TotalSeconds)));
                                    sw.Stop();
                                    break;
                                }
                            }

                            // closing the device
                            Log.Log.WriteTrace(Instances.InstancesLoad.InstanceSelected.InstanceName, string.Format("Closing device '{0}'...", device.Info.ProductName));
                            // Close comes after the cancel attempts, whether or not the device
                            // left the transferring states.
                            device.Close();
                            Log.Log.WriteTrace(Instances.InstancesLoad.InstanceSelected.InstanceName, string.Format("Device '{0}' closed", device.Info.ProductName));
                            
                            // unsubscribe from the event
                            device.ImageAcquiring -= ImageAcquiringEventHandler;
                            // Both handlers are detached before Dispose, so nothing else reaches
                            // this worker from the device.
                            device.StateChanged -= DeviceStateChangedEventHandler;

                            // disposing the TWAIN object
                            if (device.IsDisposed == false)
                                device.Dispose();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Also receives errors rethrown by the inner handlers, so the cleanup here may
                    // run on an already emptied list.
                    Log.Log.WriteError(Instances.InstancesLoad.InstanceSelected.InstanceName, "Device Manager Error", ex);
                    CleanUpAcquiredImages();
                    throw;
                }
                finally
                {
                    // closing the device manager
                    if (deviceManager != null)
                    {
                        // The manager is closed here on every path. The using block then disposes
                        // it.
                        Log.Log.WriteTrace(Instances.InstancesLoad.InstanceSelected.InstanceName, "Closing device manager...");
                        deviceManager.Close();
                        Log.Log.WriteTrace(Instances.InstancesLoad.InstanceSelected.InstanceName, "Device manager closed");
                    }
                }
            }
            // Reached only when no exception escaped. After a cancel or a swallowed capability
            // error the list has been emptied. Otherwise it holds each saved page path in
            // acquisition order.
            return new CaptureScannerWorkerResult(AcquiredFileNames);
        }

        #endregion
    }
}
