using System;

namespace CybeTro.Capture.Workers
{
    /// <summary>
    /// Exception thrown by <see cref="DefinitionDownloadWorker"/>.
    /// </summary>
    class DefinitionDownloadWorkerException : Exception
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DefinitionDownloadWorkerException"/> class.
        /// </summary>
        public DefinitionDownloadWorkerException()
            : base() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="DefinitionDownloadWorkerException"/> class with a specified error message.
        /// </summary>
        public DefinitionDownloadWorkerException(string message)
            : base(message) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="DefinitionDownloadWorkerException"/> class with a specified error message
        /// and a reference to the inner exception that is the cause of this exception.
        /// </summary>
        public DefinitionDownloadWorkerException(string message, Exception innerException)
            : base(message, innerException) { }

        #endregion

    }
}
