/*
 * Defines the event arguments of a worker: one carries a progress value of any type, the other the
 * final result, exception and interrupted flag. All values are set once in the constructors; the
 * setters are private.
 */
using System;

namespace CybeTro.Capture.Core.Async.Events
{
    public class WorkerProgressEventArgs<TProgress> : EventArgs
    {
        public WorkerProgressEventArgs(TProgress progress)
        {
            Progress = progress;
        }

        public TProgress Progress { get; private set; }
    }

    /// <summary>
    /// The end of a worker: its result, or the exception that stopped it.
    /// </summary>
    public class WorkerDoneEventArgs<TResult> : EventArgs
    {
        /// <summary>
        /// No combination is checked: a result, an exception and the flag are stored exactly as
        /// passed.
        /// </summary>
        public WorkerDoneEventArgs(TResult result, Exception exception, bool interrupted)
        {
            Result = result;
            Exception = exception;
            Interrupted = interrupted;
        }

        public TResult Result { get; private set; }

        public Exception Exception { get; private set; }

        public bool Interrupted { get; private set; }
    }
}
