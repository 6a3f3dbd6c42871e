/*
 * Fills in hardware details for the configured default scanner, webcam and fingerprint reader by
 * querying each device and writing the results onto the matching objects in inputParams.Devices,
 * so the caller reads them back through that list. The work runs in a fixed order: the TWAIN
 * scanner first (manager opened, device opened, capabilities read, device and manager closed),
 * then the DirectShow webcam, then the fingerprint reader. Each device is picked by comparing its
 * Name with the matching Default*Device name. Most device failures are logged and leave that
 * device's Loaded flag unset, and the method still goes on to the next device type.
 */
using System;
using System.Linq;
using System.Text;
using CybeTro.Capture.Core.Async.Worker;
using CybeTro.Capture.Core.Model;
using DPFP.Capture;
using CybeTro.Capture.Core.Log;
using CybeTro.Capture.Core.Globalization;
using Vintasoft.Twain;
using AForge.Video.DirectShow;

namespace CybeTro.Capture.Workers
{
    /// <summary>
    /// Worker that interacts with hardware devices configured.
    /// </summary>
    internal sealed class DeviceManagerWorker : WorkerBase<DeviceManagerWorkerInputParams, string, bool>
    {
        /// <summary>
        /// Scanner devices.
        /// </summary>
        private EODeviceList _devices;

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceManagerWorker"/> class.
        /// </summary>
        /// <param name="input">Input parameters.</param>
        public DeviceManagerWorker(DeviceManagerWorkerInputParams input)
            : base(input)
        {
            _devices = new EODeviceList();
        }

        /// <summary>
        /// Performs the work in worker thread.
        /// </summary>
        /// <param name="inputParams"><see cref="DeviceManagerWorker"/> input parameters.</param>
        /// <returns>Returns <b>true</b> if work is done successfully, <b>false</b> if work is cancelled or fails.</returns>
        override protected bool DoWork(DeviceManagerWorkerInputParams inputParams)
        {
            // The progress message is sent before any device is touched, so the UI has a status
            // even if a driver call blocks for a long time.
            WorkerProgressSignal(Strings.GetString("Inicializando dispositivos de captura"));

            // The using block disposes the manager after the finally at the end of the scanner
            // section has already closed it.
            using (DeviceManager manager = new DeviceManager())
            {
                // When TWAIN is not available, the whole scanner section is skipped, but the
                // webcam and fingerprint lookups below still run.
                if (manager.IsTwainAvailable)
                {
                    try
                    {
                        // SingleOrDefault gives null when no scanner has that exact name and
                        // throws when two do; that exception is not caught here, so only the
                        // finally that closes the manager runs before it leaves the method.
                        var TWAINDevice = inputParams.Devices.OfType<EODeviceScanner>().Where(p => p.Name == inputParams.DefaultScannerDevice).SingleOrDefault();
                        if (TWAINDevice != null)
                        {
                            // A TwainVersion such as "2.0" sets the TWAIN 2 flag; it is set before
                            // manager.Open(), while any other version leaves the manager at its
                            // default.
                            if (TWAINDevice.TwainVersion.StartsWith("2") == true)
                            {
                                manager.IsTwain2Compatible = true;
                            }

                            manager.Open();

                            // The device found by name is closed and disposed explicitly in the
                            // finally below; the using block is a second guard.
                            using (Vintasoft.Twain.Device device = manager.Devices.Find(TWAINDevice.Name))
                            {
                                try
                                {
                                    Log.WriteInfo(Instances.InstancesLoad.InstanceSelected.InstanceName, String.Format("Opening {0} scanner", TWAINDevice.Name));
                                    // If Open throws, none of the capability reads run and the
                                    // device is not marked Loaded; the catches below log the
                                    // failure instead.
                                    device.Open();
                                    try
                                    {
                                        // The serial number and pixel-type reads are not wrapped
                                        // in their own try, so an error in either jumps to the
                                        // capError catch, skips every later capability and leaves
                                        // Loaded unset.
                                        if (device.Capabilities.Find(DeviceCapabilityId.CapSerialNumber) != null)
                                        {
                                            TWAINDevice.SerialNumber = device.Capabilities.Find(DeviceCapabilityId.CapSerialNumber).GetValue().GetAsString();
                                        }

                                        if (device.Capabilities.Find(DeviceCapabilityId.ICapPixelType) != null)
                                        {
                                            TWAINDevice.PixelTypes = new EOTextList(Array.ConvertAll(device.GetSupportedPixelTypes(), e => new EOText(e.ToString())));
                                        }

                                        // From here each capability read has its own try, so a
                                        // failure only logs a warning, keeps the property's
                                        // previous value and moves on to the next capability.
                                        try
                                        {
                                            if (device.Capabilities.Find(DeviceCapabilityId.ICapSupportedSizes) != null)
                                            {
                                                TWAINDevice.PageSizes = new EOTextList(Array.ConvertAll(device.GetSupportedPageSizes(), e => new EOText(e.ToString())));
                                            }
                                        }
                                        catch
                                        {
                                            Log.WriteWarning(Instances.InstancesLoad.InstanceSelected.InstanceName, String.Format("Unable to read {0} page sizes capabilities", TWAINDevice.Name));

                                        }

                                        try
                                        {
                                            if (device.Capabilities.Find(DeviceCapabilityId.ICapXResolution) != null)
                                            {
                                                // Each supported horizontal resolution is turned
                                                // into text with float.ToString under the current
                                                // culture, e.g. 300 becomes "300", while 150.5 gives
                                                // "150.5" or "150,5" depending on the culture.
                                                TWAINDevice.Resolutions = new EOTextList(Array.ConvertAll(device.GetSupportedHorizontalResolutions().GetAsFloatArray(), e => new EOText(e.ToString())));
                                            }
                                        }
                                        catch
                                        {
                                            Log.WriteWarning(Instances.InstancesLoad.InstanceSelected.InstanceName, String.Format("Unable to read {0} horizontal resolution capabilities. Using device's default: {1}", TWAINDevice.Name, device.Resolution.Horizontal));
                                        }

                                        try
                                        {
                                            if (device.Capabilities.Find(DeviceCapabilityId.ICapImageFileFormat) != null)
                                            {
                                                TWAINDevice.FileFormats = new EOTextList(Array.ConvertAll(device.GetSupportedImageFileFormats(), e => new EOText(e.ToString())));
                                            }
                                        }
                                        catch
                                        {
                                            Log.WriteWarning(Instances.InstancesLoad.InstanceSelected.InstanceName, String.Format("Unable to read {0} image file format capabilities", TWAINDevice.Name));
                                        }

                                        try
                                        {
                                            TWAINDevice.HasFlatbed = device.FlatbedPresent;
                                        }
                                        catch
                                        {
                                            Log.WriteWarning(Instances.InstancesLoad.InstanceSelected.InstanceName, String.Format("Unable to read {0} flatbed capability", TWAINDevice.Name));
                                        }

                                        try
                                        {
                                            TWAINDevice.HasFeeder = device.FeederPresent;
                                        }
                                        catch
                                        {
                                            Log.WriteWarning(Instances.InstancesLoad.InstanceSelected.InstanceName, String.Format("Unable to read {0} feeder capability", TWAINDevice.Name));
                                        }

                                        try
                                        {
                                            // Duplex is reported only when the feeder read above
                                            // set HasFeeder to true; if that read failed,
                                            // HasFeeder keeps whatever value it had before and
                                            // this line uses it.
                                            TWAINDevice.HasDuplex = TWAINDevice.HasFeeder && device.DocumentFeeder.DuplexMode != DocumentFeederDuplexMode.None;
                                        }
                                        catch
                                        {
                                            Log.WriteWarning(Instances.InstancesLoad.InstanceSelected.InstanceName, String.Format("Unable to read {0} duplex capability", TWAINDevice.Name));
                                        }

                                        try
                                        {
                                            if (device.Capabilities.Find(DeviceCapabilityId.ICapNoiseFilter) != null)
                                            {
                                                TWAINDevice.NoiseFilters = new EOTextList(Array.ConvertAll(device.GetSupportedNoiseFilters(), e => new EOText(e.ToString())));
                                            }

                                        }
                                        catch
                                        {
                                            Log.WriteWarning(Instances.InstancesLoad.InstanceSelected.InstanceName, String.Format("Unable to read {0} hardware noise filter capability", TWAINDevice.Name));
                                        }

                                        try
                                        {
                                            // These flags only record whether the device exposes
                                            // the capability at all, not whether it is currently
                                            // turned on.
                                            TWAINDevice.HasAutoDeskew = device.Capabilities.Find(DeviceCapabilityId.ICapAutomaticDeskew) != null;
                                        }
                                        catch
                                        {
                                            Log.WriteWarning(Instances.InstancesLoad.InstanceSelected.InstanceName, String.Format("Unable to read {0} hardware auto deskew capability", TWAINDevice.Name));
                                        }

                                        try
                                        {
                                            TWAINDevice.HasAutoBorderDetection = device.Capabilities.Find(DeviceCapabilityId.ICapAutomaticBorderDetection) != null;
                                        }
                                        catch
                                        {
                                            Log.WriteWarning(Instances.InstancesLoad.InstanceSelected.InstanceName, String.Format("Unable to read {0} hardware border detection capability", TWAINDevice.Name));
                                        }

                                        try
                                        {
                                            TWAINDevice.HasAutoRotate = device.Capabilities.Find(DeviceCapabilityId.ICapAutomaticRotate) != null;
                                        }
                                        catch
                                        {
                                            Log.WriteWarning(Instances.InstancesLoad.InstanceSelected.InstanceName, String.Format("Unable to read {0} hardware automatic rotate capability", TWAINDevice.Name));
                                        }

                                        try
                                        {
                                            TWAINDevice.HasAutoSize = device.Capabilities.Find(DeviceCapabilityId.ICapAutoSize) != null;
                                        }
                                        catch
                                        {
                                            Log.WriteWarning(Instances.InstancesLoad.InstanceSelected.InstanceName, String.Format("Unable to read {0} hardware auto page size capability", TWAINDevice.Name));
                                        }

                                        Log.WriteTrace(Instances.InstancesLoad.InstanceSelected.InstanceName, String.Format("Device {0} loaded", TWAINDevice.Name));
                                        // Reached once the serial number and pixel types are read,
                                        // even if some optional reads above only logged warnings.
                                        TWAINDevice.Loaded = true;
                                    }
                                    catch (Exception capError)
                                    {
                                        // A capability error leaves the device unloaded but does
                                        // not stop the webcam and fingerprint steps.
                                        Log.WriteError(Instances.InstancesLoad.InstanceSelected.InstanceName, String.Format("Ignoring device '{0}'. Capability error {1}", TWAINDevice.Name, capError.Message), capError);
                                    }
                                }
                                catch (TwainInvalidStateException abriendoError)
                                {
                                    // The warning records whether the device reports itself as
                                    // Opened despite the invalid-state error, written as True or
                                    // False.
                                    Log.WriteWarning(Instances.InstancesLoad.InstanceSelected.InstanceName, String.Format("Device '{0}' opened: {1} [{2}]", TWAINDevice.Name, device.State == DeviceState.Opened, abriendoError.Message));
                                }
                                catch (Exception abriendoError)
                                {
                                    Log.WriteError(Instances.InstancesLoad.InstanceSelected.InstanceName, String.Format("Ignoring device '{0}'.", TWAINDevice.Name), abriendoError);
                                }
                                finally
                                {
                                    // Runs whether opening and reading succeeded or failed, so the
                                    // scanner is always released before the manager closes.
                                    Log.WriteTrace(Instances.InstancesLoad.InstanceSelected.InstanceName, "Closing device...");
                                    if (device != null)
                                    {
                                        DateTime start = DateTime.Now;
                                        // Any pending or running transfer is cancelled once per
                                        // second; after more than 15 seconds (about 16 tries) the
                                        // loop stops trying and the device is closed anyway.
                                        while (device.State == DeviceState.Transferring || device.State == DeviceState.TransferReady)
                                        {
                                            device.CancelTransfer();
                                            System.Threading.Thread.Sleep(1000);
                                            if (DateTime.Now.Subtract(start).TotalSeconds > 15)
                                            {
                                                Log.WriteWarning(Instances.InstancesLoad.InstanceSelected.InstanceName, String.Format("Stopping scanner forcefully in {0} seconds", DateTime.Now.Subtract(start).TotalSeconds));
                                                break;
                                            }
                                        }
                                        device.Close();
                                        // The guard avoids disposing a second time if Close
                                        // already disposed the device; the using block would call
                                        // Dispose again otherwise.
                                        if (!device.IsDisposed)
                                        {
                                            device.Dispose();
                                        }
                                        Log.WriteTrace(Instances.InstancesLoad.InstanceSelected.InstanceName, "Device closed");
                                    }
                                }
                            }
                        }
                    }
                    finally
                    {
                        // Closing here also runs when the scanner lookup or opening throws, before
                        // the using block disposes the manager.
                        if (manager != null)
                        {
                            manager.Close();
                        }
                    }
                }
            }

            //Recupera la WEBCAM
            var WebcamDevice = inputParams.Devices.OfType<EODeviceWebcam>().Where(p => p.Name == inputParams.DefaultWebcamDevice).SingleOrDefault();
            // Only a webcam whose Name matches DefaultWebcamDevice is examined; if none matches,
            // nothing is logged and the step is skipped.
            if (WebcamDevice != null)
            {
                Log.WriteInfo(Instances.InstancesLoad.InstanceSelected.InstanceName, String.Format("Opening {0} webcam", WebcamDevice.Name));
                try
                {
                    // MonikerString identifies the DirectShow device; no capture is started, the
                    // object is only used to list its capabilities.
                    var webcam = new VideoCaptureDevice(WebcamDevice.MonikerString);

                    // Each video and snapshot frame size is stored as "width; height", e.g. a
                    // 640x480 mode becomes "640; 480".
                    WebcamDevice.Resolutions = new EOTextList(Array.ConvertAll(webcam.VideoCapabilities, e => new EOText(String.Format("{0}; {1}", e.FrameSize.Width, e.FrameSize.Height))));
                    WebcamDevice.SnapshotResolutions = new EOTextList(Array.ConvertAll(webcam.SnapshotCapabilities, e => new EOText(String.Format("{0}; {1}", e.FrameSize.Width, e.FrameSize.Height))));

                    // Loaded is set only when both resolution lists were built without an
                    // exception.
                    WebcamDevice.Loaded = true;
                }
                catch (Exception cameraError)
                {
                    // A webcam error is logged and the method carries on to the fingerprint
                    // reader.
                    Log.WriteError(Instances.InstancesLoad.InstanceSelected.InstanceName, String.Format("Ignoring device '{0}'.", WebcamDevice.Name), cameraError);
                    //Continúa, no se tiene la cámara
                }
            }

            //Recupera el Fingerprint
            var fingerprintDevice = inputParams.Devices.OfType<EODeviceFingerprint>().Where(p => p.Name == inputParams.DefaultFingerprintDevice).SingleOrDefault();
            if (fingerprintDevice != null)
            {
                Log.WriteInfo(Instances.InstancesLoad.InstanceSelected.InstanceName, String.Format("Opening {0} fingerprint", fingerprintDevice.Name));

                // The readers collection is created outside the try, but filling it with Refresh
                // happens inside, so enumeration errors are logged rather than thrown.
                ReadersCollection readers = new DPFP.Capture.ReadersCollection();
                try
                {
                    readers.Refresh();
                    // Readers are matched on ProductName; because this runs inside the try, two
                    // readers with the same product name are logged as an error instead of
                    // stopping the worker.
                    var reader = readers.Values.Where(p => p.ProductName == fingerprintDevice.Name).SingleOrDefault();
                    // When no attached reader matches, nothing is logged and the device stays
                    // unloaded.
                    if (reader != null)
                    {
                        // Braces around the reader's serial are stripped, e.g. "{1234}" becomes
                        // "1234"; TrimStart and TrimEnd remove every leading '{' and trailing '}'.
                        fingerprintDevice.SerialNumber = reader.SerialNumber.TrimStart('{').TrimEnd('}');
                        fingerprintDevice.Loaded = true;
                    }
                }
                catch (Exception fingerprintError)
                {
                    Log.WriteError(Instances.InstancesLoad.InstanceSelected.InstanceName, String.Format("Ignoring device '{0}'.", fingerprintDevice.Name), fingerprintError);
                }
            }

            // True is returned whenever this point is reached, whatever was loaded, so callers
            // must check each device's Loaded flag to know which devices are usable.
            return true;
        }
    }
}
