/*
 * Scans batch folders chosen by a flag filter and streams each batch found to the caller as a
 * progress report instead of collecting them into a result. DoWork tests the flags in a fixed
 * order (pending, protocoling, archived, failed) and calls ProcessFolder for each folder whose
 * flag is set. ProcessFolder loads every top-level XML file, oldest creation time first, into a
 * BatchPackage under the last logged user's profile. Files that fail to load still produce an
 * Unknown-status package keyed by file name, so the caller sees every file. An interruption stops
 * after the current file and makes DoWork return false; other exceptions are wrapped in
 * ReportDataWorkerException.
 */
using System;
using System.IO;
using System.Linq;
using CybeTro.Capture.Core.Async.Worker;
using CybeTro.Capture.Core.Globalization;
using CybeTro.Capture.Data;

namespace CybeTro.Capture.Workers
{
    /// <summary>
    /// Filter is a flags value, and each set flag selects one of the four folders below.
    /// </summary>
    internal class ReportDataInputParams : IWorkerInputParams
    {
        public ReportDataFilters Filter { get; set; }

        public string QueuedFolder { get; set; }

        public string ProtocolFolder { get; set; }

        public string ArchivedFolder { get; set; }

        public string FailedFolder { get; set; }

        public ReportDataInputParams(ReportDataFilters filter, string queuedFolder, string protocolFolder,
            string archivedFolder, string failedFolder)
        {
            Filter = filter;
            QueuedFolder = queuedFolder;
            ProtocolFolder = protocolFolder;
            ArchivedFolder = archivedFolder;
            FailedFolder = failedFolder;
        }
    }

    internal class ReportDataWorkerProgress : IWorkerProgress
    {
        private int _progress;

        private string _text;

        /// <summary>
        /// Left null by the shorter constructors, which make text-only reports.
        /// </summary>
        private BatchPackage _package;

        public ReportDataWorkerProgress() : this(0, string.Empty)
        {
        }

        public ReportDataWorkerProgress(int progress, string text) : this(progress, text, null)
        {
        }

        public ReportDataWorkerProgress(int progress, string text, BatchPackage package)
        {
            _progress = progress;
            _text = text;
            _package = package;
        }

        public BatchPackage BatchPackage
        {
            get { return _package; }
        }

        public string Text
        {
            get { return _text; }
        }

        public int Progress
        {
            get { return _progress; }
        }
    }

    internal sealed class ReportDataWorker : WorkerBase<ReportDataInputParams, ReportDataWorkerProgress, bool>
    {
        public ReportDataWorker(ReportDataInputParams inputParams) : base(inputParams)
        {
        }

        private bool ProcessFolder(string path, string progressMessage)
        {
            DirectoryInfo dirInfo = new DirectoryInfo(path);

            // Only the top level is searched; a missing folder makes GetFiles throw, and DoWork
            // wraps that in ReportDataWorkerException.
            FileInfo[] xmlFiles = dirInfo.GetFiles("*.xml", SearchOption.TopDirectoryOnly);

            // Load Logged UserProfile
            UserProfile profile = UserProfiles.GetUserProfile(UserProfiles.Instance.LastLoggedUser);

            if (xmlFiles.Count() > 0)
            {
                // Sorted by creation time rather than name. For example, files B, A and C created
                // in that order are reported as B, A, C.
                var fileList = (xmlFiles.OrderBy(f => f.CreationTime).ToList());

                for (int f = 0; f < fileList.Count; f++)
                {
                    // An exception while loading or signalling one file is reported as the same
                    // stub package, and the loop continues with the next one.
                    try
                    {
                        // Try to load BatchPackage (pending, protocoling and failed)
                        BatchPackage package = BatchPackage.Load(fileList[f].FullName, profile);
                        // A null from Load is handled like a failed load: the stub takes the file
                        // name as key and gets Unknown status.
                        if (package == null)
                        {
                            // if create a fake package to batchs with load problems (not archived)
                            package = new BatchPackage(new Core.Model.EOBatch() { Key = fileList[f].Name, }, profile);
                            package.StatusCode = BatchPackage.StatusCodes.Unknown;
                        }

                        // Worker progress
                        WorkerProgressSignal(new ReportDataWorkerProgress(0, progressMessage, package));
                    }
                    catch (Exception)
                    {
                        WorkerProgressSignal(new ReportDataWorkerProgress(0, progressMessage,
                            new BatchPackage(new Core.Model.EOBatch() { Key = fileList[f].Name, }, profile) { StatusCode = BatchPackage.StatusCodes.Unknown }));
                    }

                    // Iterruption requested
                    if (InterruptionRequested)
                        return false;
                }
            }


            return true;
        }

        protected override bool DoWork(ReportDataInputParams inputParams)
        {
            try
            {
                // Pending?
                if ((inputParams.Filter & ReportDataFilters.Pending) == ReportDataFilters.Pending)
                {
                    if (!ProcessFolder(inputParams.QueuedFolder, Strings.GetString("Pesquisando lotes...")))
                        return false;
                }

                // Protocoling?
                if ((inputParams.Filter & ReportDataFilters.Protocoling) == ReportDataFilters.Protocoling)
                {
                    if (!ProcessFolder(inputParams.ProtocolFolder,
                            Strings.GetString("Pesquisando lotes aguardando emissão de protocolo...")))
                        return false;
                }

                // Archived?
                if ((inputParams.Filter & ReportDataFilters.Archived) == ReportDataFilters.Archived)
                {
                    if (!ProcessFolder(inputParams.ArchivedFolder,
                            Strings.GetString("Pesquisando lotes arquivados...")))
                        return false;
                }

                // Failed?
                if ((inputParams.Filter & ReportDataFilters.Failed) == ReportDataFilters.Failed)
                {
                    if (!ProcessFolder(inputParams.FailedFolder,
                            Strings.GetString("Pesquisando lotes com erros...")))
                        return false;
                }

                // Success
                return true;
            }
            catch (ReportDataWorkerException)
            {
                // Re-throw the exception if it is alrealdy a ReportDataWorkerException
                throw;
            }
            catch (Exception ex)
            {
                throw new ReportDataWorkerException(
                    Strings.GetString("Obtenção dos dados do relatório"),
                    ex);
            }
        }
    }
}
