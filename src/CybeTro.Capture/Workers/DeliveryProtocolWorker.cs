/*
 * Issues a delivery protocol for the captured batches of one class. DoWork reads the batch package
 * XML files in the protocol folder, oldest first. It keeps those of the requested class that have
 * a server id, a class with delivery protocol and no protocol yet, and sends their ids to the
 * capture web service in one call. The reply is either a new protocol number, which is stamped on
 * every collected batch, or a negative error code mapped to a status. Each package is then saved,
 * and an error status is raised only after all saves; every failure leaves as a
 * DeliveryProtocolWorkerException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using CybeTro.Capture.Core.Async.Worker;
using CybeTro.Capture.Core.Globalization;
using CybeTro.Capture.Core.Log;
using CybeTro.Capture.Core.Model;
using CybeTro.Capture.Data;
using CybeTro.Capture.Services.Client;
using CybeTro.Capture.Core;

namespace CybeTro.Capture.Workers
{
    internal sealed class DeliveryProtocolWorker : WorkerBase<DeliveryProtocolInputParams, string, DeliveryProtocolWorkerResult>
    {
        #region Construtores

        public DeliveryProtocolWorker(DeliveryProtocolInputParams input)
            : base(input)
        {
        }

        #endregion

        protected override DeliveryProtocolWorkerResult DoWork(DeliveryProtocolInputParams inputParams)
        {
            // These defaults are what the result carries when no batch qualifies: protocol number
            // 0, DateTime.MinValue as issue date and an empty batch list.
            IList<EOBatch> protocolBatches = new List<EOBatch>();
            long protocolNumber = 0;
            DateTime issueDate = DateTime.MinValue;
            // None means success; it changes only when the service returns one of the known error
            // codes.
            BatchPackage.StatusCodes statusCode = BatchPackage.StatusCodes.None;
            List<BatchPackage> batchPackageList = new List<BatchPackage>();
            // The profile is loaded before the try block, so a failure here reaches the caller
            // unwrapped. The same profile is used to load, create and save every package.
            UserProfile profile = UserProfiles.GetUserProfile(inputParams.UserName);

            try
            {
                WorkerProgressSignal(Strings.GetString("Identificando lotes..."));
                //create packages
                DirectoryInfo dir = new DirectoryInfo(inputParams.ProtocolFolder);
                // Only .xml files directly in the folder are read; subfolders are ignored.
                FileInfo[] files = dir.GetFiles("*.xml", SearchOption.TopDirectoryOnly);

                if (files.Count() > 0)
                {
                    Log.WriteTrace(Instances.InstancesLoad.InstanceSelected.InstanceName, 
                        string.Format("Processing DeliveProtocol: {0}",files.Count()));

                    // Sorting by creation time puts the batch ids into the service request in the
                    // order their files were created.
                    List<FileInfo> orderedFiles = files.OrderBy(f => f.CreationTime).ToList();
                    for (int i = 0; i < orderedFiles.Count; i++)
                    {
                        FileInfo file = orderedFiles[i];                        
                        BatchPackage package;
                        try
                        {
                            package = BatchPackage.Load(file.FullName, profile);
                            // When Load returns null, a placeholder package keyed by the file name
                            // with status Unknown takes its place, so the file still goes through
                            // the class check below.
                            if (package == null)
                            {
                                Log.WriteTrace(Instances.InstancesLoad.InstanceSelected.InstanceName, "DeliveryProtocolIssuer: Failed to load package from file '" + file.FullName +
                                    "' (for user '" + profile.UserName + "')!");
                                package = new BatchPackage(new EOBatch() { Key = file.Name }, profile);
                                package.StatusCode = BatchPackage.StatusCodes.Unknown;
                            }
                        }
                        catch (Exception ex)
                        {
                            // A file that throws while loading is logged and skipped; the
                            // remaining files are still processed.
                            Log.WriteError(Instances.InstancesLoad.InstanceSelected.InstanceName, String.Format("Unable to open batch package '{0}'", file.Name), ex);
                            continue;
                        }
                        
                        // Class codes are compared ignoring case, so "abc" and "ABC" select the
                        // same batches. Packages of other classes are left untouched.
                        if (package.Batch.Class.Code.Equals(inputParams.ClassCode, StringComparison.InvariantCultureIgnoreCase))
                        {

                            // A batch without a server id (0), or whose class issues no delivery
                            // protocol, can't go into the request and is skipped with a warning.
                            if (package.Batch.Id == 0 || !package.Batch.Class.HasDeliveryProtocol)
                            {
                                Log.WriteWarning(Instances.InstancesLoad.InstanceSelected.InstanceName, 
                                    string.Format("Batch Key:{0} has an invalid ID or does not have delivery protocol.",package.Batch.Key));
                                continue;
                            }
                            // A batch that already has a protocol is only saved to the archive
                            // step and kept out of the new request.
                            if (package.Batch.ProtocolId > 0)
                            {
                                package.Save(BatchPackage.StepInfo.Archive);
                                continue;
                            }
                            
                            batchPackageList.Add(package);
                        }
                        else
                        {
                            continue;
                        }                        
                    }
                }

                // With nothing collected, no service call is made and the default result is
                // returned.
                if (batchPackageList.Count > 0)
                {
                    List<string> batchIds = new List<string>();
                    // Ids are joined with commas for the service; for example, batches with ids 12
                    // and 15 give "12,15".
                    batchPackageList.ForEach(p => batchIds.Add(p.Batch.Id.ToString()));

                    WorkerProgressSignal(Strings.GetString("Emitindo protocolo de entrega..."));

                    using (RMWSCapture wsCapture = new RMWSCapture())
                    {
                        wsCapture.Url = inputParams.Url;
                        protocolNumber = wsCapture.NewDeliveryProtocol(inputParams.UserName, ExtensionMethods.ConvertToUnsecureString(inputParams.UserPassword), inputParams.StationId, string.Join(",", batchIds.ToArray()));
                        // Values -1 to -7 are error codes mapped to statuses. Any other value
                        // leaves the status None and is taken as the new protocol number.
                        switch (protocolNumber)
                        {
                            case -1:
                                statusCode = BatchPackage.StatusCodes.InvalidUser;
                                break;
                            case -2:
                                statusCode = BatchPackage.StatusCodes.InvalidPassword;
                                break;
                            case -3:
                                statusCode = BatchPackage.StatusCodes.InvalidBatches;
                                break;
                            case -4:
                                statusCode = BatchPackage.StatusCodes.InvalidLogin;
                                break;
                            case -5:
                                statusCode = BatchPackage.StatusCodes.InvalidStation;
                                break;
                            case -6:
                                statusCode = BatchPackage.StatusCodes.GeneralError;
                                break;
                            case -7:
                                statusCode = BatchPackage.StatusCodes.DeliveryProtocolFailed;
                                break;
                            default:
                                break;
                        }

                        // Only on success are the issue date and protocol number stamped; after an
                        // error code each batch keeps its earlier ProtocolId.
                        if (statusCode == BatchPackage.StatusCodes.None)
                        {
                            issueDate = System.DateTime.Now;
                            batchPackageList.ForEach(p => p.Batch.ProtocolId = protocolNumber);
                        }
                    }

                    WorkerProgressSignal(Strings.GetString("Finalizando emissão do protocolo de entrega..."));
                    // Every collected package is saved with the call's status code, success or
                    // error, so the outcome is stored with each batch.
                    foreach (BatchPackage package in batchPackageList)
                    {
                        // Each save is tried up to three times; an exception moves on to the next
                        // attempt. If all three fail, the error is logged and a batch that received
                        // this receipt is still listed in it.
                        for (int i = 0; i < 3; i++)
                        {
                            try
                            {
                                package.StatusCode = statusCode;
                                // A batch stamped with the new number is archived and listed in
                                // the result. A batch that wasn't stamped, as after an error code,
                                // is saved with plain Save() instead.
                                if (package.Batch.ProtocolId == protocolNumber)
                                {
                                    package.Save(BatchPackage.StepInfo.Archive);
                                    protocolBatches.Add(package.Batch);
                                }
                                else
                                {
                                    package.Save();
                                }
                                break;
                            }
                            catch (Exception ex)
                            {
                                if (i < 2)
                                    continue;
                                Log.WriteError(Instances.InstancesLoad.InstanceSelected.InstanceName, String.Format("Unable to save batch package '{0}'", package.Batch.Key), ex);
                                if (package.Batch.ProtocolId == protocolNumber)
                                    protocolBatches.Add(package.Batch);
                            }
                        }
                    }

                    //check after all batches are saved 
                    if (statusCode != BatchPackage.StatusCodes.None)
                    {
                        // Thrown only after every package has been saved, so error statuses are
                        // stored before the worker fails. The catch below wraps it again.
                        throw new DeliveryProtocolWorkerException(Strings.GetString(statusCode.ToString()));
                    }
                }


                // A negative number reaching here can only be one outside -1 to -7, and it is
                // reported as 0.
                return new DeliveryProtocolWorkerResult(protocolNumber < 0 ? 0 : protocolNumber, issueDate, inputParams.ClassCode, protocolBatches);
            }
            catch (Exception ex)
            {
                // Every exception inside the try, including the status exception above, becomes a
                // new DeliveryProtocolWorkerException with a generic message and the original as
                // inner exception.
                throw new DeliveryProtocolWorkerException(Strings.GetString("Não foi possível emitir protocolo de entrega"), ex);
            }
        }
    }
}
