/*
 * Polls three batch folders in a loop until interrupted and reports the number of top-level XML
 * files in each as a progress update. Each round waits until at least 10 seconds have passed since
 * the previous round ended, checking for interruption every 500 ms, and then counts the files; a
 * missing folder counts as 0. Counting errors are logged and the loop continues. An interruption
 * seen during the wait returns false, while one seen at the top of the loop returns true.
 */
using System;
using System.IO;
using System.Threading;
using CybeTro.Capture.Core.Async.Worker;
using CybeTro.Capture.Core.Log;

namespace CybeTro.Capture.Workers
{
    internal class StatisticsInputParams : IWorkerInputParams
    {
        public StatisticsInputParams(string queueFolder, string protocolFolder, string errorFolder)
        {
            QueueFolder = queueFolder;
            ProtocolFolder = protocolFolder;
            ErrorFolder = errorFolder;
        }
        public string QueueFolder { get; set; }

        public string ErrorFolder { get; set; }

        public string ProtocolFolder { get; set; }
    }

    internal class StatisticsWorkerProgress : IWorkerProgress
    {
        public StatisticsWorkerProgress() : this(0, 0, 0)
        {
        }

        public StatisticsWorkerProgress(int pending, int protocoling, int failed)
        {
            Pending = pending;
            Protocoling = protocoling;
            Failed = failed;
        }

        public int Pending { get; private set; }

        public int Protocoling { get; private set; }

        public int Failed { get; private set; }

        /// <summary>
        /// The protocoling count is left out. For example, counts 3, 1 and 2 give the text "(3;2)".
        /// </summary>
        public string Text { get { return string.Format("({0};{1})", Pending, Failed); } }

        /// <summary>
        /// This worker has no percentage, so the value is fixed at 0.
        /// </summary>
        public int Progress { get { return 0; } }
    }

    internal sealed class StatisticsWorker : WorkerBase<StatisticsInputParams, StatisticsWorkerProgress, bool>
    {
        public StatisticsWorker(StatisticsInputParams input) : base(input)
        {
        }

        protected override bool DoWork(StatisticsInputParams inputParams)
        {
            // Starts at the current time, so the first scan also waits about 10 seconds.
            DateTime lastRun = System.DateTime.Now;

            while (!InterruptionRequested)
            {
                Log.WriteTrace(Instances.InstancesLoad.InstanceSelected.InstanceName, "Begin StatisticsService wait thread");
                // Wait for 10 seconds to Scan the Directories
                while (System.DateTime.Now.Subtract(lastRun).TotalSeconds < 10.0000)
                {
                        Thread.Sleep(500);

                        // Stop execution
                        if (InterruptionRequested)
                            return false;
                }
                Log.WriteTrace(Instances.InstancesLoad.InstanceSelected.InstanceName, "End StatisticsService wait thread");

                try
                {
                    int pending = 0;
                    int protocoling = 0;
                    int failed = 0;


                    // Pending 
                    if (System.IO.Directory.Exists(inputParams.QueueFolder))
                        pending = System
                            .IO.Directory.GetFiles(inputParams.QueueFolder, "*.xml",
                                SearchOption.TopDirectoryOnly).Length;

                    // Protocoling
                    if (System.IO.Directory.Exists(inputParams.ProtocolFolder))
                        protocoling = System.IO.Directory.GetFiles(inputParams.ProtocolFolder, "*.xml", SearchOption.TopDirectoryOnly).Length;

                    // Failed 
                    if (System.IO.Directory.Exists(inputParams.ErrorFolder))
                        failed = System
                            .IO.Directory.GetFiles(inputParams.ErrorFolder, "*.xml",
                                SearchOption.TopDirectoryOnly).Length;



                    // Success, updated statistics.
                    WorkerProgressSignal(new StatisticsWorkerProgress(pending, protocoling, failed));
                }
                catch (Exception ex)
                {
                    Log.WriteError(Instances.InstancesLoad.InstanceSelected.InstanceName, "Statistics update failed", ex);
                }
                finally
                {
                    System.Threading.Thread.Sleep(50);
                    // Reset after every round, whether it succeeded or failed, so the 10-second
                    // gap is measured from the end of the last scan.
                    lastRun = System.DateTime.Now;
                }
            }

            return true;
        }
    }
}
