/*
 * Holds the file paths of images acquired by a scanner capture; the parameterless constructor
 * starts with an empty list rather than null.
 */
using System.Collections.Generic;
using Vintasoft.Twain;

namespace CybeTro.Capture.Workers.Capture
{
    internal class CaptureScannerWorkerResult : IWorkerResult
    {
        #region Properties

        public List<string> AcquiredImages { get; set; }

        #endregion

        #region Ctor

        public CaptureScannerWorkerResult() : this(new List<string>())
        {
        }

        public CaptureScannerWorkerResult(List<string> acquiredImages)
        {
            AcquiredImages = acquiredImages;
        }

        #endregion
    }
}
