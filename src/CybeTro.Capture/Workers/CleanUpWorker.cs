/*
 * Periodically trims the archive folder. Every 30 minutes it lists the top-level XML package
 * files, keeps the newest MaxLocalCount by creation time and deletes the rest, each together with
 * a ZIP data file of the same name. CleanUpWorkerInputParams fixes the interval and clamps the
 * count. CleanUpWorker loops until interrupted and logs failures per file, so one file that cannot
 * be deleted does not stop the rest.
 */
using System;
using System.IO;
using System.Linq;
using CybeTro.Capture.Core.Log;
using CybeTro.Capture.Core.Async.Worker;

namespace CybeTro.Capture.Workers
{
    internal class CleanUpWorkerInputParams : IWorkerInputParams
    {
        public int Interval { get; private set; }
        public string ArchiveFolder { get; private set; }
        public int MaxLocalCount { get; private set; }

        public CleanUpWorkerInputParams(string archiveFolder, int maxLocalCount)
        {
            // A negative count is clamped to 0, and a count of 0 keeps no archived files.
            if (maxLocalCount < 0)
            {
                maxLocalCount = 0;
            }
            // The interval is fixed at 1800 seconds, 30 minutes, and cannot be set through the
            // constructor.
            Interval = 1800;
            ArchiveFolder = archiveFolder;
            MaxLocalCount = maxLocalCount;
        }
    }

    internal sealed class CleanUpWorker : WorkerBase<CleanUpWorkerInputParams, string, bool>
    {
        public CleanUpWorker(CleanUpWorkerInputParams input)
            : base(input)
        {
        }

        protected override bool DoWork(CleanUpWorkerInputParams inputParams)
        {
            // Back-dating the start by Interval minus 60 seconds makes the first clean-up run
            // about a minute after start; an Interval of 1800 gives a 1740-second offset.
            // Intervals of 60 or less get no offset.
            var lastDateTime = DateTime.Now.Subtract(new TimeSpan(0, 0, inputParams.Interval > 60 ? inputParams.Interval - 60 : 0));
            while (!InterruptionRequested)
            {
                // Look for archived files to clean
                Log.WriteTrace(Instances.InstancesLoad.InstanceSelected.InstanceName, "Begin CleanupService wait thread");
                while (DateTime.Now.Subtract(lastDateTime).TotalSeconds < inputParams.Interval)
                {
                    System.Threading.Thread.Sleep(500);
                    // An interruption during the wait returns true, while an interruption during
                    // deletion returns false.
                    if (InterruptionRequested)
                        return true;
                }
                Log.WriteTrace(Instances.InstancesLoad.InstanceSelected.InstanceName, "End CleanupService wait thread");
                int fileCount = 0;
                try
                {
                    var directory = new DirectoryInfo(inputParams.ArchiveFolder);
                    var files = directory.GetFiles("*.xml", SearchOption.TopDirectoryOnly);
                    if (files.Length > 0)
                    {
                        Log.WriteTrace(Instances.InstancesLoad.InstanceSelected.InstanceName, string.Format("Cleaning archived files: {0}", files.Count()));
                        var orderedFiles = files.OrderByDescending(f => f.CreationTime).ToList();
                        // Starting at MaxLocalCount in the newest-first list skips the files to
                        // keep. With 130 files and MaxLocalCount 100, the 30 oldest are deleted;
                        // with 100 files or fewer, none are.
                        for (var i = inputParams.MaxLocalCount; i < orderedFiles.Count; i++)
                        {
                            var fileInfo = orderedFiles[i];
                            var packageFile = fileInfo.FullName;
                            var packageDataFile = Path.Combine(fileInfo.Directory.FullName, string.Format("{0}.zip", Path.GetFileNameWithoutExtension(fileInfo.Name)));
                            try
                            {
                                // The ZIP is removed first. If that throws, the XML is left in
                                // place and the pair is tried again on the next cycle.
                                if (File.Exists(packageDataFile))
                                {
                                    File.Delete(packageDataFile);
                                }
                                try
                                {
                                    if (File.Exists(packageFile))
                                    {
                                        File.Delete(packageFile);
                                    }
                                    // The count also includes files whose XML was already gone,
                                    // since it rises whenever the delete step does not throw.
                                    fileCount++;
                                }
                                catch (Exception exPackageFile)
                                {
                                    Log.WriteWarning(Instances.InstancesLoad.InstanceSelected.InstanceName, string.Format("Unable to clean up file {0}: {1}", packageFile, exPackageFile.Message));
                                }
                            }
                            catch (Exception exDataFile)
                            {
                                Log.WriteWarning(Instances.InstancesLoad.InstanceSelected.InstanceName, string.Format("Unable to clean up data file {0}: {1}", packageDataFile, exDataFile.Message));
                            }
                            if (InterruptionRequested)
                                return false;
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteError(Instances.InstancesLoad.InstanceSelected.InstanceName, "An error occurred on clean up thread", ex);
                }
                finally
                {
                    Log.WriteTrace(Instances.InstancesLoad.InstanceSelected.InstanceName, string.Format("{0} file(s) cleared", fileCount));
                    System.Threading.Thread.Sleep(50);
                    // The next interval is measured from the end of this pass.
                    lastDateTime = DateTime.Now;
                }

            }
            return true;
        }
    }
}
