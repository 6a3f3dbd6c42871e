/*
 * Holds the device settings for a device manager worker: the list of known devices and the names
 * of the default scanner, webcam and fingerprint devices, all settable after construction.
 */
using CybeTro.Capture.Core.Async.Worker;
using CybeTro.Capture.Core.Globalization;
using CybeTro.Capture.Core.Model;

namespace CybeTro.Capture.Workers
{
    internal class DeviceManagerWorkerInputParams : IWorkerInputParams
    {
        #region Propriedades

        public string DefaultScannerDevice
        {
            get;
            set;
        }

        public string DefaultWebcamDevice
        {
            get;
            set;
        }


        public string DefaultFingerprintDevice
        {
            get;
            set;
        }

        public EODeviceList Devices
        {
            get;
            set;
        }

        #endregion

        #region Construtores

        /// <summary>
        /// The parameterless constructor starts with an empty device list and empty strings for the
        /// three defaults, so no property starts out null.
        /// </summary>
        public DeviceManagerWorkerInputParams()
            : this(new EODeviceList(), string.Empty, string.Empty, string.Empty)
        {
        }

        public DeviceManagerWorkerInputParams(EODeviceList devices, string defaultScannerDevice, string defaultWebcamDevice, string defaultFingerprintDevice)
        {
            Devices = devices;
            DefaultScannerDevice = defaultScannerDevice;
            DefaultWebcamDevice = defaultWebcamDevice;
            DefaultFingerprintDevice = defaultFingerprintDevice;
        }

        #endregion
    }
}
