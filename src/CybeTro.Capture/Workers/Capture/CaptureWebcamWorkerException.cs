using System;

namespace CybeTro.Capture.Workers.Capture
{
    /// <summary>
    /// Internal, so only this assembly can catch it by type.
    /// </summary>
    internal class CaptureWebcamWorkerException : Exception
    {
        public CaptureWebcamWorkerException()
        {
        }

        public CaptureWebcamWorkerException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Preserves the underlying capture failure as InnerException.
        /// </summary>
        public CaptureWebcamWorkerException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
