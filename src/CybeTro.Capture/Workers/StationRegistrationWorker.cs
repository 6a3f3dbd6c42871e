/*
 * Registers this workstation with the capture web service and returns the station ID, location
 * code, location name and scanner IP the service assigns. The station is identified by the
 * physical address of the first network interface and by the machine name. An empty error message
 * in the reply means success, and a non-empty one is thrown as StationRegistrationWorkerException.
 * Any other exception is wrapped in one with a generic message.
 */
using System;
using System.Net.NetworkInformation;
using CybeTro.Capture.Core.Async.Worker;
using CybeTro.Capture.Services.Client;
using CybeTro.Capture.Core.Globalization;
using CybeTro.Capture.Core;

namespace CybeTro.Capture.Workers
{
    internal class StationRegistrationWorkerResult : IWorkerResult
    {
        /// <summary>
        /// Получает или задает идентификатор станции.
        /// </summary>
        public long Id { get; private set; }
        public string LocationCode { get; set; }
        public string LocationName { get; set; }
        /// <summary>
        /// Filled from the reply's scanner IP; the shorter constructors leave it as an empty
        /// string.
        /// </summary>
        public string ScannerIp {get; set;}


        public StationRegistrationWorkerResult() : this(0)
        {
        }

        /// <summary>
        /// Инициализирует новый экземпляр класса.
        /// </summary>
        public StationRegistrationWorkerResult(long id) : this (id, string.Empty, string.Empty, string.Empty)
        {
        }

        public StationRegistrationWorkerResult(long id, string locationCode, string locationName, string scannerIp)
        {
            Id = id;
            LocationCode = locationCode;
            LocationName = locationName;
            ScannerIp = scannerIp;
        }
    }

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

                    // Uses whichever interface the system lists first; if the list is empty the
                    // index throws, and the outer catch turns that into the generic registration
                    // failure.
                    string physicalAddress = NetworkInterface.GetAllNetworkInterfaces()[0].GetPhysicalAddress().ToString();
                    string machineName = Environment.MachineName;
                    int model = 0; // Always 0

                    RMWSCaptureStationRegister result = proxy.RegisterStation(inputParams.UserName, inputParams.UserPassword.ConvertToUnsecureString(), physicalAddress, machineName, model);
                    // Success is judged only by an error message of length 0, not by the station
                    // ID; a null message throws and is reported as the generic failure.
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
