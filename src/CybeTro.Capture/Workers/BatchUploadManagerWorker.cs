/*
 * Runs a per-user background loop that, every UploadInterval seconds, scans the user's image queue
 * folder for batch package XML files and pushes each one, oldest first, through a remote pipeline:
 * create the batch, upload its data file in blocks, put it on the production queue, then poll its
 * import status until it goes to Archive or Protocol. Each step method calls a web service,
 * updates the package's Batch.Id, StatusCode, SendAttempts and block flags, and saves the package.
 * DoWork then reads Step to decide which step runs next. A failure moves a package back to an
 * earlier step instead of dropping it, and repeated failures are throttled through SendAttempts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security;
using System.Text;
using CybeTro.Capture.Core;
using CybeTro.Capture.Core.Log;
using CybeTro.Capture.Core.Async.Worker;
using CybeTro.Capture.Core.Model;
using CybeTro.Capture.Data;
using CybeTro.Capture.Services.Client;
using CybeTro.Capture.Services.ClientUpload;




namespace CybeTro.Capture.Workers
{
    /// <summary>
    /// DoWork returns false when an interruption arrives during the wait between passes, and true
    /// when the outer loop ends because an interruption was seen elsewhere.
    /// </summary>
    internal sealed class BatchUploadManagerWorker : WorkerBase<BatchUploadManagerInputParams, string, bool>
    {
        public BatchUploadManagerWorker(BatchUploadManagerInputParams input)
            : base(input)
        {
        }

        protected override bool DoWork(BatchUploadManagerInputParams inputParams)
        {
            // Starting the clock at the current time means the first pass runs only after a full
            // UploadInterval has elapsed.
            var lastDateTime = DateTime.Now;

            // The profile supplies the queue folder and is passed to every package load, so all
            // packages handled by this worker belong to this one user.
            var userProfile = UserProfiles.GetUserProfile(inputParams.UserName);
            while (!InterruptionRequested)
            {
                
                // Look for pending local files (from shell copies: from scanner or file delivery)
                Log.WriteTrace(Instances.InstancesLoad.InstanceSelected.InstanceName, "BatchUploadService: Beginning wait thread (for user '" + userProfile.UserName + "')...");
                // Polls every half second instead of sleeping once, so an interruption request is
                // noticed within about 500 ms; with UploadInterval 60 the loop runs about 120
                // times before a pass starts.
                while (DateTime.Now.Subtract(lastDateTime).TotalSeconds < inputParams.UploadInterval)
                {
                    System.Threading.Thread.Sleep(500);
                    if (InterruptionRequested)
                        return false;
                }
                Log.WriteTrace(Instances.InstancesLoad.InstanceSelected.InstanceName, "BatchUploadService: Finished waiting (for user '" + userProfile.UserName + "').");

                // Any exception outside the per-file handlers, such as a missing or unreadable
                // queue folder, is logged and the worker waits for the next interval instead of
                // stopping.
                try
                {

                    WorkerProgressSignal("Verificando lotes pendentes (do usuário " + userProfile.UserName + "):");

                    var directory = new DirectoryInfo(userProfile.ImageQueueFolder);
                    // Only top-level XML package descriptors are picked up; each package's data
                    // file is reached later through GetPackagePath and GetPackageDataFileName.
                    var files = directory.GetFiles("*.xml", SearchOption.TopDirectoryOnly);
                    if (files.Count() > 0)
                    {

                        Log.WriteTrace(Instances.InstancesLoad.InstanceSelected.InstanceName, string.Format("BatchUploadService: Processing {0} files (for user '{1}'):", files.Count(), userProfile.UserName));

                        // Sorting by creation time sends the oldest batches first, so packages are
                        // processed in the order they were queued.
                        List<FileInfo> orderedFiles = files.OrderBy(f => f.CreationTime).ToList();
                        for (var i = 0; i < orderedFiles.Count; i++)
                        {
                            var fileInfo = orderedFiles[i];
                            BatchPackage package;

                            // If it was not possible to load the BatchPackage skip it
                            try
                            {
                                // Get the package from a file
                                package = BatchPackage.Load(fileInfo.FullName, userProfile);
                                // A null result means the XML could not be turned into a package,
                                // so a placeholder package marked InvalidBatchData is built from
                                // the file name and saved to the Error step.
                                if (package == null)
                                {
                                    
                                    // Move the file to the error folder
                                    Log.WriteTrace(Instances.InstancesLoad.InstanceSelected.InstanceName, "BatchUploadService: Failed to load package from file '" + fileInfo.FullName + "' (for user '" + userProfile.UserName + "')!");

                                    var batch = new EOBatch();
                                    // The key is the file name with '.xml' removed, so
                                    // 'ABC123.xml' becomes 'ABC123' and the placeholder matches
                                    // the failed file.
                                    batch.Key = fileInfo.Name.Replace(".xml", "");
                                    package = new BatchPackage(batch, userProfile)
                                                  {
                                                      StatusCode = BatchPackage.StatusCodes.InvalidBatchData,
                                                      Step = BatchPackage.StepInfo.Local
                                                  };
                                    
                                    package.Save(BatchPackage.StepInfo.Error);

                                    // Continue to next package
                                    continue;
                                }
                            }
                            catch (Exception ex)
                            {
                                // A load that throws is only logged; nothing moves the file, so it
                                // is tried again on the next pass.
                                Log.WriteError(
                                    Instances.InstancesLoad.InstanceSelected.InstanceName,
                                    "BatchUploadService: Exception while loading batch package '" + fileInfo + "' (for user '" + userProfile.UserName + "'): " + ex);
                                continue; // with next batch
                            }

                            try
                            {
                                // Packages that have failed MaxErrorCount times or more are
                                // retried at most every 6 hours unless a forced upload was
                                // requested. The Import step is exempt, so status polling
                                // continues. With MaxErrorCount 3 and SendAttempts 3, a last
                                // attempt 2 hours ago means the package is skipped; 7 hours ago
                                // means it is processed.
                                if (package.SendAttempts >= inputParams.MaxErrorCount
                                    && package.Step != BatchPackage.StepInfo.Import)
                                {
                                    if (DateTime.Now.Subtract(package.LastSendAttempt).TotalHours < 6
                                        && !inputParams.UploadPendingBatchesForcefully)
                                    {
                                        continue;   // with next batch in this directory
                                    }
                                }

                                // The step blocks below are separate ifs checked in order, so once
                                // a block has advanced the package's Step, the next block can act
                                // on it in the same pass. A failed step leaves Step unchanged and
                                // the package waits for a later pass.
                                if (package.Step == BatchPackage.StepInfo.Local)
                                {
                                    // An Id of 0 means the batch does not exist on the server yet.
                                    // CreateObject sets the Id from the server reply, and the
                                    // not-found paths reset it to 0 so the batch is created again.
                                    if (package.Batch.Id == 0)
                                    {
                                         // The creation trace is written only when this worker's
                                         // user is not the active profile.
                                         if (!UserProfiles.Instance.ActiveProfile.UserName.Equals(inputParams.UserName))
                                         {
                                              Log.WriteTrace(Instances.InstancesLoad.InstanceSelected.InstanceName, "BatchUploadService: Creating Object (for user '" + userProfile.UserName + "'):");                                             
                                         }

                                        // Create a batch on the ECM server 
                                        if (CreateObject(package, inputParams))
                                        {
                                               try
                                               {
                                                   // The logged size is that of the package data file.
                                                   // The lookup sits in its own try so that a failure
                                                   // while logging cannot keep the batch from moving to
                                                   // Upload.
                                                   var fi = new FileInfo(Path.Combine(package.GetPackagePath(), package.GetPackageDataFileName()));
                                                   Log.WriteInfo(Instances.InstancesLoad.InstanceSelected.InstanceName, "BatchUploadService: Batch created on remote server: Key=" + package.Batch.Key + "; ID=" + package.Batch.Id + "; Size=" + fi.Length + " (for user '" + userProfile.UserName + "').");
                                               }
                                               catch (Exception)
                                               {

                                                  Console.WriteLine("erro ");
                                               }

                                            // Move the batch to UPLOAD
                                            package.Save(BatchPackage.StepInfo.Upload);
                                        }
                                    }
                                    else
                                    {
                                        // Move the batch to next stage
                                        package.Save(BatchPackage.StepInfo.Queue);
                                    }
                                }

                                if (package.Step == BatchPackage.StepInfo.Upload)
                                {
                                    // Send the content of the batch
                                    if (UploadFile(package, inputParams))
                                    {
                                        package.Save(BatchPackage.StepInfo.Queue);
                                    }
                                }

                                if (package.Step == BatchPackage.StepInfo.Queue)
                                {
                                    // Put the batch into production queue
                                    if (PutOnQueue(package, inputParams))
                                    {
                                        package.Save(BatchPackage.StepInfo.Import);
                                    }
                                }

                                if (package.Step == BatchPackage.StepInfo.Import)
                                {

                                     // CheckStatus returns 1 when the batch is finished, -1 when
                                     // it was rejected or not found, and 0 while it is still in
                                     // progress. A 0 matches no case, so the package stays at
                                     // Import and is polled again on the next pass.
                                     int status = CheckStatus(package, inputParams);
                                     switch (status)
                                     {
                                         // A rejected batch goes back to Upload so its content is
                                         // sent and queued again; a missing one goes back to Local
                                         // so it is created again first.
                                         case -1: // Batch was rejected or not found
                                             // Forget the file transfer and reauthorize it - returns to the "upload" step, or to "local" when not found
                                             package.Blocks.ForEach(p => p.IsUploaded = false);
                                             // A BATCHNOTFOUND reply leaves StatusCode
                                             // BatchNotFound, so the Id becomes 0 and the package
                                             // goes to Local to be created again. An ImportFailed
                                             // rejection keeps the Id and goes to Upload. In both
                                             // cases every block is marked unsent, so the whole
                                             // file is sent again.
                                             if (package.StatusCode == BatchPackage.StatusCodes.BatchNotFound)
                                                 package.Batch.Id = 0;
                                             package.Save(package.Batch.Id == 0 ? BatchPackage.StepInfo.Local : BatchPackage.StepInfo.Upload);
                                             break;
                                         case 1: // Batch has finished production
                                             // Finished batches leave the pipeline: classes with a
                                             // delivery protocol go to the Protocol step, and all
                                             // others go straight to Archive.
                                             if (package.Batch.Class.HasDeliveryProtocol)
                                                 package.Save(BatchPackage.StepInfo.Protocol);
                                             else
                                                 package.Save(BatchPackage.StepInfo.Archive);
                                             break;
                                     }
                                }

                            }
                            catch (Exception ex)
                            {
                                Log.WriteError(Instances.InstancesLoad.InstanceSelected.InstanceName, "BatchUploadService: Exception while sending batch package '" + fileInfo + "' (for user '" + userProfile.UserName + "')", ex);
                                // GeneralError is recorded only when StatusCode is still None, so
                                // a more specific code set by a step method before the exception
                                // is kept.
                                if (package != null
                                    && package.StatusCode == BatchPackage.StatusCodes.None)
                                {
                                    package.StatusCode = BatchPackage.StatusCodes.GeneralError;
                                    package.Save();
                                }
                            }

                            // Leave thread
                            if (InterruptionRequested == true)
                            {
                                // Checked after each package, so a stop request ends the pass
                                // without starting the next package; the outer loop then exits and
                                // DoWork returns true.
                                break;
                            }

                        }
                        
                    }
                    else
                    {
                        // When the folder has no XML files, this pass only logs and reports
                        // progress; the outer loop still goes on to the next interval.
                        Log.WriteTrace(Instances.InstancesLoad.InstanceSelected.InstanceName, "BatchUploadService: No pendind files found on '" + userProfile.ImageQueueFolder + "' (for user '" + userProfile.UserName + "')! Terminating this thread");
                        WorkerProgressSignal("No Pending Files (for user " + userProfile.UserName + "):");
                    }
                    // A forced upload bypasses the six-hour throttle for one pass only. Clearing
                    // the flag here restores normal throttling. An exception earlier in the pass
                    // skips this reset, so the next pass is forced as well.
                    if (inputParams.UploadPendingBatchesForcefully)
                    {
                        inputParams.UploadPendingBatchesForcefully = false;
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteError(Instances.InstancesLoad.InstanceSelected.InstanceName, "BatchUploadService: An exception had occoured: ", ex);
                }
                finally
                {
                    System.Threading.Thread.Sleep(50);
                    // Resetting the timestamp after the pass makes the interval count from the end
                    // of the work, so a long pass is still followed by a full wait.
                    lastDateTime = DateTime.Now;
                }
            }

            return true;
        }

        #region Private Methods - Step 1

        /// <summary>
        /// Creates the batch on the server in one call and returns whether the package now has a
        /// positive Id. The descriptor string is '&gt;' followed by the key, user and 'yyyy-MM-dd
        /// HH:mm' date, separated by '|', plus an empty fourth field, then one '|code=value' per
        /// index; indexes A=1 and B=2 append '|A=1|B=2'.
        /// </summary>
        private bool CreateObject(BatchPackage package, BatchUploadManagerInputParams inputParams)
        {
            var strBuffer = new StringBuilder();
            long result;

            using (var service = new RMWSCapture())
            {
                service.Url = inputParams.Url;
                // BatchCreationTimeout is treated as seconds and scaled to milliseconds, so 120
                // becomes 120000.
                service.Timeout = inputParams.BatchCreationTimeout * 1000;
                strBuffer.AppendFormat(
                    ">|{0}|{1}|{2}|{3}",
                    package.Batch.Key,
                    package.Batch.User,
                    package.Batch.Date.ToString("yyyy-MM-dd HH:mm"),
                    string.Empty);
                package.Batch.Indexes.ForEach(p => strBuffer.AppendFormat("|{0}={1}", p.Code, p.Value));

                result = service.NewBatchAndObject(
                    inputParams.UserName,
                    inputParams.UserPassword.ConvertToUnsecureString(),
                    inputParams.StationId,
                    package.Batch.Class.Id,
                    strBuffer.ToString());
            }

            // A positive reply is the new batch Id. A zero or negative reply is an error code and
            // counts as a send attempt.
            if (result > 0)
            {
                package.Batch.Id = result;
                package.StatusCode = BatchPackage.StatusCodes.None;
            }
            else
            {
                package.SendAttempts++;
                // A reply of -3 becomes StatusCodes value -3 if the enum defines it, and
                // GeneralError otherwise. A reply outside the int range makes Convert.ToInt32
                // throw OverflowException, which DoWork's per-package handler logs.
                if (Enum.IsDefined(typeof(BatchPackage.StatusCodes), Convert.ToInt32(result)))
                {
                    package.StatusCode = (BatchPackage.StatusCodes)Convert.ToInt32(result);
                }
                else
                {
                    package.StatusCode = BatchPackage.StatusCodes.GeneralError;
                }
                Log.WriteError(Instances.InstancesLoad.InstanceSelected.InstanceName, string.Format("Criação do batch {0} no portal falhou: {1}", package.Batch.Key, result));
            }

            package.Save();

            // The result comes from the package's Id rather than from this call's reply, and the
            // package is saved first in both the success and the failure case.
            return (package.Batch.Id > 0);
        }

        #endregion


        #region Private Methods - Step 2

        /// <summary>
        /// Sends the package data file to the upload service in blocks, skipping blocks already
        /// marked uploaded, then asks the service to merge the pieces. Returns true only after a
        /// successful merge or when the package has no blocks. Any block left unsent makes it
        /// return false, so the next pass resends just the missing blocks.
        /// </summary>
        private bool UploadFile(BatchPackage package, BatchUploadManagerInputParams inputParams)
        {
            var file = string.Empty;
            var result = string.Empty;

            // With no blocks there is nothing to send or merge, so the package moves straight on
            // to Queue.
            if (package.Blocks.Count == 0)
                return true;

            using (var service = new RMFileUploadWS())
            {
                service.Url = inputParams.UploadUrl;

                //
                // Get the pieces (files) to send
                //
                file = Path.Combine(package.GetPackagePath(), package.GetPackageDataFileName());
                var blockList = package.Blocks
                    .Where(p => p.IsUploaded == false)
                    .ToList();

                if ((blockList != null) && (blockList.Count > 0))
                {
                    // Send each piece
                    using (var stream = File.OpenRead(file))
                    {
                        // Each piece is named from the Id and the block index derived from its
                        // offset: Id 42, Offset 2097152 and Size 1048576 give '42.0002'. Merge
                        // rebuilds the same names below, so both formats must match.
                        foreach (var block in blockList)
                        {
                            // Build file name: "[JobId].[Offset/Size]"
                            var fileName = string.Format("{0}.{1:0000}", package.Batch.Id, block.Offset / block.Size);

                            // Read the block from the datafile
                            var buffer = new byte[block.Size];
                            // Seeking to each block's own offset lets blocks be sent in any
                            // subset, such as only those left after an earlier failure.
                            stream.Seek(block.Offset, SeekOrigin.Begin);
                            var size = stream.Read(buffer, 0, block.Size);
                            // Read can return fewer bytes than block.Size, as it does for the last
                            // block of the file, so the buffer is shrunk to the bytes actually
                            // read; 300000 bytes left in a 1048576-byte block sends 300000 bytes.
                            Array.Resize(ref buffer, size);

                            // Send the block
                            result = service.Upload(fileName, buffer);
                            // Saving after each accepted block records progress, so an interrupted
                            // or failed transfer resumes with the remaining blocks.
                            if (result.Equals("OK"))
                            {
                                // Save the session - Keep the block as sent
                                block.IsUploaded = true;
                                Log.WriteTrace(Instances.InstancesLoad.InstanceSelected.InstanceName, string.Format("Sent offset {0} of size {1} ({2}) from block {3:0000}",
                                    block.Offset, buffer.Length, ProgramFileUtils.FormatFileSize(buffer.Length), block.Offset / block.Size));
                                package.Save();
                            }
                            else
                            {
                                // A rejected block is only logged and the loop goes on; the block
                                // stays unsent and is retried on a later pass.
                                Log.WriteWarning(Instances.InstancesLoad.InstanceSelected.InstanceName, string.Format("Falha no upload '{0}' [{1}]: {2}", file, block.Offset, result));
                            }

                            // Checked before the pause between pieces, so a stop request also
                            // skips the PieceDelta wait; PieceDelta is passed to Thread.Sleep and
                            // so is in milliseconds.
                            if (InterruptionRequested)
                                break;

                            // Wait some time before sending the next image
                            System.Threading.Thread.Sleep(inputParams.PieceDelta);
                        } // foreach image
                    }
                }

                //
                // Issue the service that completes the file assembling
                //
                if (package.Blocks.Where(p => p.IsUploaded == false).Any())
                    return false;

                // Reaching this point means every block is uploaded. The piece list covers all
                // blocks in list order, not only those sent in this call.
                var pieces = new string[package.Blocks.Count];
                for (var i = 0; i < package.Blocks.Count; i++)
                {
                    // Build file name: "[JobId].[Offset/Size]"
                    pieces[i] = string.Format("{0}.{1:0000}", package.Batch.Id, package.Blocks[i].Offset / package.Blocks[i].Size);
                }
                // The merged file is named from the Id and the data file's extension without its
                // dot, so a '.zip' data file for Id 42 gives '42.zip'.
                result = service.Merge(pieces, string.Format("{0}.{1}", package.Batch.Id,
                    Path.GetExtension(package.GetPackageDataFileName()).TrimStart(new[] { '.' })));

                if (result.Equals("OK"))
                    return true;

                // A failed merge counts as a send attempt and marks every block unsent, so the
                // next pass uploads the whole file again. The reply is logged without its first
                // three characters.
                Log.WriteWarning(Instances.InstancesLoad.InstanceSelected.InstanceName, result.Substring(3));
                package.SendAttempts++;
                package.Blocks.ForEach(p => p.IsUploaded = false);
                package.Save();

                return false;
            } // using (RMFileUploadWS)
        }

        #endregion

        #region Private Methods - Step 3

        /// <summary>
        /// Asks the server to queue the batch for production and maps the text reply onto
        /// StatusCode, SendAttempts and, for the not-found replies, Step. Both 'OK' and 'BK' count
        /// as queued.
        /// </summary>
        private bool PutOnQueue(BatchPackage package, BatchUploadManagerInputParams inputParams)
        {
            var sentStatus = false;

            using (var service = new RMWSCapture{Url = inputParams.Url})
            {
                var result = service.QueueBatch(inputParams.UserName, inputParams.UserPassword.ConvertToUnsecureString(), package.Batch.Id);
                // Evaluate results
                if (result.Equals("OK") || (result.Equals("BK")))
                {
                    package.StatusCode = BatchPackage.StatusCodes.None;
                    sentStatus = true;
                }
                else if (result.Equals("ER_BATCHNOTFOUND"))
                {
                    package.SendAttempts++;
                    // Forget the batch creation - returns to the "local" step
                    package.StatusCode = BatchPackage.StatusCodes.BatchNotFound;
                    package.Batch.Id = 0;
                    package.Blocks.ForEach(p => p.IsUploaded = false);
                    package.Step = BatchPackage.StepInfo.Local;
                    // For ER_BATCHNOTFOUND, Step is set to Local here rather than through DoWork,
                    // so the Import check does not match in this pass. The next pass creates the
                    // batch again and re-sends every block.
                    sentStatus = false;
                }
                else if (result.Equals("ER_FILENOTFOUND"))
                {
                    package.SendAttempts++;
                    // Forget the file transfer and reauthorize it - returns to the "upload" step
                    package.StatusCode = BatchPackage.StatusCodes.BatchFileNotFound;
                    package.Step = BatchPackage.StepInfo.Upload;
                    // For ER_FILENOTFOUND the blocks keep their uploaded flags, so the next
                    // UploadFile sends no blocks and only repeats the Merge call.
                    sentStatus = false;
                }
                else
                {
                    package.SendAttempts++;
                    package.StatusCode = BatchPackage.StatusCodes.GeneralError;
                    // Any other reply leaves Step at Queue, so queuing is retried on the next
                    // pass, subject to the SendAttempts throttle.
                    sentStatus = false;
                }

                package.Save();
            }

            
            return sentStatus;
        }

        #endregion

        #region Private Methods - Step 4

        /// <summary>
        /// Polls the server for the batch's import outcome and returns 1, -1 or 0 for DoWork's
        /// switch. Only the not-found and rejected replies count as send attempts.
        /// </summary>
        private int CheckStatus(BatchPackage package, BatchUploadManagerInputParams inputParams)
        {
            int statusResult = -1; //Falha

           
            using (var service = new RMWSCapture{ Url = inputParams.Url})
            {
                var result = service.CheckStatus(
                    inputParams.UserName, inputParams.UserPassword.ConvertToUnsecureString(), package.Batch.Id);
                if (result.Equals("OK"))
                {
                    package.StatusCode = BatchPackage.StatusCodes.None;
                    statusResult = 1;           // Terminado
                }
                else if (result.Equals("BATCHNOTFOUND"))
                {
                    package.SendAttempts++;
                    package.StatusCode = BatchPackage.StatusCodes.BatchNotFound;            // BTNOTFOUND
                    statusResult = -1;          // Falha de envio
                }
                else if (result.Equals("ER") || result.Equals("RN"))
                {
                    package.SendAttempts++;
                    package.StatusCode = BatchPackage.StatusCodes.ImportFailed;             // REJECTED
                    statusResult = -1;          // Falha de envio
                }
                else
                {
                    package.StatusCode = BatchPackage.StatusCodes.None;
                    // Any reply not matched above is treated as still in progress and clears
                    // StatusCode.
                    statusResult = 0;           // Em Andamento
                }
                package.Save();
            }
            return statusResult;
        }

        #endregion
    }
}
