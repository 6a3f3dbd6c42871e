/*
 * An internal exception type whose constructors pass an optional message and inner cause to the
 * base Exception.
 */
using System;

namespace CybeTro.Capture.Workers
{
    internal class BatchUploadManagerWorkerException : Exception
    {
        public BatchUploadManagerWorkerException()
        {
        }

        public BatchUploadManagerWorkerException(string message) : base(message)
        {
        }

        /// <summary>
        /// Keeps the underlying failure as InnerException so its stack trace is preserved.
        /// </summary>
        public BatchUploadManagerWorkerException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
