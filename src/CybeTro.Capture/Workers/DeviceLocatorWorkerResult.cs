/*
 * Worker result holding one EODeviceList in Devices. The parameterless constructor fills it with a
 * new EODeviceList, and the other constructor stores the list it is given.
 */
using CybeTro.Capture.Core.Async.Worker;
using CybeTro.Capture.Core.Model;

namespace CybeTro.Capture.Workers
{
    internal class DeviceLocatorWorkerResult : IWorkerResult
    {
        #region Properties

        public EODeviceList Devices { get; set; }

        #endregion

        #region Constructors

        public DeviceLocatorWorkerResult()
            : this(new EODeviceList())
        {

        }

        public DeviceLocatorWorkerResult(EODeviceList devices)
        {
            Devices = devices;
        }

        #endregion
    }
}
