/*
 * Runs a worker and brings its progress and its end back to the thread that built the manager. The
 * constructor captures that thread's synchronization context and links itself to the worker, so
 * the worker's progress signals arrive at OnWorkerProgress. StartWorker runs Run inline or on a
 * background thread; Run executes the worker, then raises WorkerDone, and Raise sends each event
 * through the captured context.
 */
using System;
using System.Globalization;
using System.Threading;
using CybeTro.Capture.Core.Async.Events;
using CybeTro.Capture.Core.Async.Worker;

namespace CybeTro.Capture.Core.Async
{
    /// <summary>
    /// Runs a worker with the given cultures and raises its progress and its end on the thread that
    /// created the manager (the UI thread), waiting for each progress handler to return.
    /// </summary>
    public class AsyncManager<TProgress, TResult>
    {
        private readonly SynchronizationContext _context;
        private readonly int _contextThreadId;
        private readonly CultureInfo _culture;
        private readonly CultureInfo _uiCulture;

        public AsyncManager(string name, IWorker worker, CultureInfo culture, CultureInfo uiCulture)
        {
            Name = name;
            Worker = worker;
            _culture = culture;
            _uiCulture = uiCulture;
            // Captured here, so the manager must be built on the thread that should receive the
            // events.
            _context = SynchronizationContext.Current;
            _contextThreadId = Thread.CurrentThread.ManagedThreadId;
            // Must precede StartWorker; the worker finds this manager only when its TProgress and
            // TResult match.
            worker.AsyncManagerObject = this;
        }

        public string Name { get; private set; }

        public IWorker Worker { get; private set; }

        public event EventHandler<WorkerProgressEventArgs<TProgress>> WorkerProgress;

        public event EventHandler<WorkerDoneEventArgs<TResult>> WorkerDone;

        /// <summary>
        /// Runs the worker on the calling thread when synchronous, else on a background thread.
        /// </summary>
        public void StartWorker(bool synchronous)
        {
            if (synchronous)
            {
                Run();
            }
            else
            {
                // The cultures are applied only on this path; a synchronous run keeps the caller's
                // cultures.
                new Thread(Run) { IsBackground = true, Name = Name, CurrentCulture = _culture, CurrentUICulture = _uiCulture }.Start();
            }
        }

        public void StopWorker()
        {
            Worker.StopWorker();
        }

        internal void OnWorkerProgress(TProgress progress)
        {
            Raise(() => { if (WorkerProgress != null) WorkerProgress(this, new WorkerProgressEventArgs<TProgress>(progress)); });
        }

        private void Run()
        {
            Worker.StartWorkerSynchronous();
            // A null or mismatched ResultObject becomes default(TResult), so a failed run still
            // reports its WorkerException.
            var e = new WorkerDoneEventArgs<TResult>(Worker.ResultObject is TResult ? (TResult)Worker.ResultObject : default(TResult), Worker.WorkerException, Worker.InterruptionRequested);
            Raise(() => { if (WorkerDone != null) WorkerDone(this, e); });
        }

        private void Raise(Action action)
        {
            // With no context, or already on the creating thread, handlers run directly on the
            // current thread.
            if (_context == null || Thread.CurrentThread.ManagedThreadId == _contextThreadId)
                action();
            else
                _context.Send(_ => action(), null);
        }
    }
}
