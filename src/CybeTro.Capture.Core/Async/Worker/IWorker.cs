/*
 * Contract for work that runs synchronously or asynchronously, can be stopped, and exposes its
 * result or exception.
 */
using System;

namespace CybeTro.Capture.Core.Async.Worker
{
    public interface IWorker
    {
        object AsyncManagerObject { get; set; }
        bool InterruptionRequested { get; }
        object ResultObject { get; }
        Exception WorkerException { get; }
        void StartWorkerAsynchronous();
        void StartWorkerSynchronous();
        void StopWorker();
    }
}
