/*
 * Immutable progress report for a scanner capture: a message and a progress value, both set by the
 * constructor and only readable afterwards.
 */
namespace CybeTro.Capture.Workers.Capture
{
 
    internal class CaptureScannerWorkerProgress : IWorkerProgress
    {
        #region Properties

        public string Text { get; private set; }

        public int Progress { get; private set; }

        #endregion

        #region Ctor

        public CaptureScannerWorkerProgress(string text, int progress)
        {
            Text = text;
            Progress = progress;
        }

        #endregion
    }
}
