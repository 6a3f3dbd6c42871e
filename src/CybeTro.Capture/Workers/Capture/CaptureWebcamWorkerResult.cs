using System.Collections.Generic;

namespace CybeTro.Capture.Workers.Capture
{
    /// <summary>
    /// Result of a <see cref="CaptureWebcamWorker"/> operation.
    /// </summary>
    internal class CaptureWebcamWorkerResult : IWorkerResult
    {
        #region Properties

        /// <summary>
        /// Gets or sets the acquired images.
        /// </summary>
        /// <value>
        /// The acquired images.
        /// </value>
        public List<string> AcquiredImages
        {
            get;
            set;
        }

        #endregion


        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="CaptureWebcamWorkerResult"/> class.
        /// </summary>
        public CaptureWebcamWorkerResult()
            : this(new List<string>())
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="CaptureWebcamWorkerResult"/> class.
        /// </summary>
        /// <param name="acquiredImages">The acquired images.</param>
        public CaptureWebcamWorkerResult(List<string> acquiredImages)
        {
            // The list is stored by reference, so later changes by the caller show up in this
            // result.
            AcquiredImages = acquiredImages;
        }

        #endregion
    }
}
