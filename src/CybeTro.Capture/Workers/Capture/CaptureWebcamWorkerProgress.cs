using System;
using System.Drawing;

namespace CybeTro.Capture.Workers.Capture
{
    /// <summary>
    /// Contains progress information about <see cref="CaptureWebcamWorker"/> class.
    /// </summary>
    internal class CaptureWebcamWorkerProgress : IWorkerProgress
    {
        #region Properties

        /// <summary>
        /// Gets the status.
        /// </summary>
        /// <value>
        /// The status.
        /// </value>
        public string Text
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the progress in percents (0-100).
        /// </summary>
        /// <value>
        /// The progress in percents.
        /// </value>
        public int Progress
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the captured frame.
        /// </summary>
        /// <value>
        /// The captured frame.
        /// </value>
        public Bitmap Frame
        {
            get;
            private set;
        }

        #endregion


        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="CaptureWebcamWorkerProgress"/> class.
        /// </summary>
        /// <param name="text">The status.</param>
        /// <param name="progress">The progress in percents (0-100).</param>
        /// <param name="frame">The captured frame.</param>
        public CaptureWebcamWorkerProgress(string text, int progress, Bitmap frame)
        {
            // Frame is the bitmap passed in, stored without copying, so whoever disposes it must
            // make sure no progress consumer still uses it.
            Text = text;
            Progress = progress;
            Frame = frame;
        }

        #endregion
    }
}
