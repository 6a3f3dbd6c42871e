/*
 * An assembly-internal exception type that adds nothing beyond the three usual Exception
 * constructors.
 */
using System;

namespace CybeTro.Capture.Workers.Capture
{
    internal class CaptureScannerWorkerException : Exception
    {
        public CaptureScannerWorkerException() { }
        public CaptureScannerWorkerException(string message) : base(message) { }
        /// <summary>
        /// Keeps the underlying failure as InnerException, preserving its stack trace.
        /// </summary>
        public CaptureScannerWorkerException(string message, Exception innerException) : base(message, innerException) { }
    }
}
