/*
 * Discovers capture devices on the workstation in three independent passes (TWAIN scanners,
 * DirectShow video input devices, fingerprint readers) and returns them together in one list. Each
 * pass has its own try/catch, so a failure is logged and the later passes still run; devices added
 * before the failure in that pass stay in the list. The fingerprint pass runs only if a specific
 * API DLL exists in the system folder. The worker takes no real input, since the base receives an
 * empty string, and it reports one progress message at the start.
 */
using System;
using System.IO;
using CybeTro.Capture.Core.Async.Worker;
using CybeTro.Capture.Core.Globalization;
using CybeTro.Capture.Core.Log;
using CybeTro.Capture.Core.Model;

namespace CybeTro.Capture.Workers
{
    internal sealed class DeviceLocatorWorker : WorkerBase<string, string, DeviceLocatorWorkerResult>
    {
        /// <summary>
        /// Created once in the constructor; nothing in DoWork clears it, so each run of the same
        /// instance appends to what earlier runs added.
        /// </summary>
        private EODeviceList _devices;
        
        public DeviceLocatorWorker() : base(string.Empty)
        {
            _devices = new EODeviceList();
        }
        protected override DeviceLocatorWorkerResult DoWork(string inputParams)
        {
            WorkerProgressSignal(Strings.GetString("Procurando dispositivos de captura"));
            try
            {
                Log.WriteTrace(Instances.InstancesLoad.InstanceSelected.InstanceName, "Starting scanner detection...");
                using (Vintasoft.Twain.DeviceManager deviceManager = new Vintasoft.Twain.DeviceManager())
                {
                    // When TWAIN is not available the scanner pass adds nothing and raises no
                    // error.
                    if (deviceManager.IsTwainAvailable)
                    {
                        // Open Device Manager
                        deviceManager.Open();
                        
                        // Get all device (scanner) and convert it to eo entity
                        for (int i = 0; i < deviceManager.Devices.Count; i++)
                        {
                            Vintasoft.Twain.Device device = deviceManager.Devices[i];
                            // Only product name and TWAIN version are copied out; the device
                            // object itself is not kept after the manager is disposed.
                            _devices.Add(new EODeviceScanner(device.Info.ProductName, device.Info.TwainVersion));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteError(Instances.InstancesLoad.InstanceSelected.InstanceName,
                    "Unable to load one or more scanner device.", ex);
            }
            try
            {
                Log.WriteTrace(Instances.InstancesLoad.InstanceSelected.InstanceName, "Starting webcam detection...");
                AForge.Video.DirectShow.FilterInfoCollection videoDevices = new AForge.Video.DirectShow.FilterInfoCollection(AForge.Video.DirectShow.FilterCategory.VideoInputDevice);
                foreach (AForge.Video.DirectShow.FilterInfo videoDevice in videoDevices)
                {
                    // Webcams are stored with their DirectShow moniker string alongside the
                    // display name.
                    _devices.Add(new EODeviceWebcam(videoDevice.Name, videoDevice.MonikerString));
                }
            }
            catch (Exception ex)
            {
                Log.WriteError(Instances.InstancesLoad.InstanceSelected.InstanceName,
                    "Fail to load one or more webcam device.", ex);
            }

            try
            {
                Log.WriteTrace(Instances.InstancesLoad.InstanceSelected.InstanceName, "Starting fingerprint detection...");
                Log.WriteTrace(Instances.InstancesLoad.InstanceSelected.InstanceName,
                    string.Format("System folder: {0}",
                        Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.System), "DPFPApi.DLL")));

                // The reader collection is only created when the fingerprint API DLL is present in
                // the system folder; otherwise this pass adds nothing.
                if (File.Exists(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.System), "DPFPApi.DLL")))
                {
                    DPFP.Capture.ReadersCollection readersCollection = new DPFP.Capture.ReadersCollection();
                    readersCollection.Refresh();

                    foreach (DPFP.Capture.ReaderDescription readerDescription in readersCollection.Values)
                    {
                        EODeviceFingerprint fingerprintDevice = new EODeviceFingerprint(readerDescription.ProductName);
                        _devices.Add(fingerprintDevice);
                    }
                }

            }
            catch (Exception ex)
            {
                Log.WriteError(Instances.InstancesLoad.InstanceSelected.InstanceName,
                    "Fail to load one or more fingerprint device.", ex);
            }

            return new DeviceLocatorWorkerResult(_devices);
        }
    }
}
