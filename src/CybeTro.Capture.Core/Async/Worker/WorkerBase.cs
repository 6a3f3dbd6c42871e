using System;
using System.Threading;

namespace CybeTro.Capture.Core.Async.Worker
{
    /// <summary>
    /// Base of the workers: DoWork runs on the caller's thread or on a thread of its own, its result
    /// or exception is kept, and progress reaches the AsyncManager that runs the worker before
    /// WorkerProgressSignal returns.
    /// </summary>
    public abstract class WorkerBase<TInput, TProgress, TResult> : IWorker
    {
        private readonly TInput _inputParams;
        private volatile bool _interruptionRequested;
        private Thread _thread;

        protected WorkerBase(TInput inputParams)
        {
            _inputParams = inputParams;
        }

        public object AsyncManagerObject { get; set; }

        public bool InterruptionRequested
        {
            get { return _interruptionRequested; }
        }

        public TResult Result { get; private set; }

        public object ResultObject
        {
            get { return Result; }
        }

        public Exception WorkerException { get; private set; }

        /// <summary>
        /// Raised with each progress when no AsyncManager runs the worker.
        /// </summary>
        public event Action<TProgress> Progress;

        protected abstract TResult DoWork(TInput inputParams);

        protected void WorkerProgressSignal(TProgress progress)
        {
            AsyncManager<TProgress, TResult> manager = AsyncManagerObject as AsyncManager<TProgress, TResult>;
            if (manager != null)
                manager.OnWorkerProgress(progress);
            else if (Progress != null)
                Progress(progress);
        }

        public void StartWorkerSynchronous()
        {
            _interruptionRequested = false;
            Result = default(TResult);
            WorkerException = null;
            try
            {
                Result = DoWork(_inputParams);
            }
            catch (Exception ex)
            {
                WorkerException = ex;
            }
        }

        public void StartWorkerAsynchronous()
        {
            _thread = new Thread(StartWorkerSynchronous) { IsBackground = true, Name = GetType().Name };
            _thread.Start();
        }

        public void StopWorker()
        {
            _interruptionRequested = true;
        }
    }
}
