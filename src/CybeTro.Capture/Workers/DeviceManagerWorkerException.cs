using System;
using System.Windows.Forms;
using AForge.Video.DirectShow;
using CybeTro.Capture.Core.Async.Worker;
using CybeTro.Capture.Core.Globalization;

namespace CybeTro.Capture.Workers
{
    /// <summary>
    /// Excessao que ocorre quando a thread de atualizacao dos device ocorrer
    /// </summary>
    class DeviceManagerWorkerException : Exception
    {
        /// <summary>
        /// Thrown by the device manager worker. The three constructors match Exception's standard
        /// set, so a failure can be wrapped with its inner exception.
        /// </summary>
        public DeviceManagerWorkerException() : base() { }
        public DeviceManagerWorkerException(String message) : base(message) { }
        public DeviceManagerWorkerException(String message, Exception innerException) : base(message, innerException) { }
    }
}
