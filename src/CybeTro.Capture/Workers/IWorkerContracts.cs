namespace CybeTro.Capture.Workers
{
    /// <summary>
    /// Marks the input parameters of a worker.
    /// </summary>
    internal interface IWorkerInputParams
    {
    }

    /// <summary>
    /// A progress report of a worker: its text and its percentage.
    /// </summary>
    internal interface IWorkerProgress
    {
        string Text { get; }
        int Progress { get; }
    }

    /// <summary>
    /// Marks the result of a worker.
    /// </summary>
    internal interface IWorkerResult
    {
    }
}
