using System;
using System.Net.NetworkInformation;
using CybeTro.Capture.Core.Async.Worker;
using CybeTro.Capture.Services.Client;
using CybeTro.Capture.Core.Globalization;
using CybeTro.Capture.Core;

namespace CybeTro.Capture.Workers
{
    /// <summary>
    /// Registers this machine with the server and returns the station ID, location and scanner IP.
    /// </summary>
    sealed class StationRegistrationWorker : WorkerBase<WorkerSecureInputParams, string,
       StationRegistrationWorkerResult>
    {
        public StationRegistrationWorker(WorkerSecureInputParams inputParams) : base(inputParams)
        {
        }
        protected override StationRegistrationWorkerResult DoWork(WorkerSecureInputParams inputParams)
        {
            try
            {
                WorkerProgressSignal(Strings.GetString("Registrando estação"));

                using (RMWSCapture proxy = new RMWSCapture())
                {
                    proxy.Url = inputParams.Url;

                    // Uses the MAC of the first interface the OS lists. That may be a virtual or
                    // disabled adapter, and if no interface is listed the indexing throws, which
                    // surfaces as the generic registration failure.
                    string physicalAddress = NetworkInterface.GetAllNetworkInterfaces()[0].GetPhysicalAddress().ToString();
                    string machineName = Environment.MachineName;
                    int model = 0; // Always 0

                    RMWSCaptureStationRegister result = proxy.RegisterStation(inputParams.UserName, inputParams.UserPassword.ConvertToUnsecureString(), physicalAddress, machineName, model);
                    // An empty ErrorMessage means success. Any other text is shown to the user as
                    // the failure reason.
                    if (result.ErrorMessage.Length.Equals(0))
                    {
                            return new StationRegistrationWorkerResult(result.StationID,
                            result.LocationCode, result.LocationName, result.ScannerIP);
                    }
                    else
                    {
                        throw new StationRegistrationWorkerException(result.ErrorMessage);
                    }
                }
            }
            catch (StationRegistrationWorkerException)
            {
                // Re-throw the exception if it is alrealdy a StationRegistrationWorkerException
                throw;
            }
            catch (Exception ex)
            {
                throw new StationRegistrationWorkerException(Strings.GetString("Registro da estação falhou"), ex);
            }
        }
    }
}
