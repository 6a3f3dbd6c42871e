/*
 * Sends the station's scanner information to the capture web service and returns the location name
 * the service replies with. The input carries station ID, application version, serial number and
 * device name, plus the service URL and credentials; serial number and device name start as empty
 * strings and can be set later. A reply starting with "ER" is thrown as
 * StationInformationWorkerException. Any other failure is wrapped in one with a generic message.
 */
using System;
using System.Security;
using CybeTro.Capture.Core.Async.Worker;
using CybeTro.Capture.Services.Client;
using CybeTro.Capture.Core.Globalization;
using CybeTro.Capture.Core;


namespace CybeTro.Capture.Workers
{
    internal class StationInformationWorkerResult : IWorkerResult
    {
        public String LocationName { get; private set; }

        public StationInformationWorkerResult() : this(string.Empty)
        {
        }

        public StationInformationWorkerResult(string locationName) : base()
        {
            LocationName = locationName;
        }
    }

    internal class StationInformationWorkerInputParams : WorkerSecureInputParams
    {
        public long StationID { get; private set; }

        public string Version { get; private set; }

        /// <summary>
        /// Settable after construction, unlike ID and version; DoWork rejects null here but accepts
        /// an empty string.
        /// </summary>
        public string SerialNumber { get; set; }

        public string DeviceName { get; set; }
        public StationInformationWorkerInputParams(string url, string userName, SecureString userPassword,
            long stationID, string version) : base(url, userName, userPassword)
        {
            StationID = stationID;
            Version = version;
            SerialNumber = String.Empty;
            DeviceName = String.Empty;
        }
    }

    sealed class StationInformationWorker : WorkerBase<StationInformationWorkerInputParams, string,
        StationInformationWorkerResult>
    {
        public StationInformationWorker(StationInformationWorkerInputParams inputParams) : base(inputParams)
        { 
        }
        protected override StationInformationWorkerResult DoWork(StationInformationWorkerInputParams inputParams)
        {
            // Sent unchanged as an empty string in the last argument of the registration call.
            String serial = "";
            string locationName = string.Empty;
            try
            {
                WorkerProgressSignal(Strings.GetString("Salvando informações do scanner da estação."));

                using (RMWSCapture proxy = new RMWSCapture())
                {
                    proxy.Url = inputParams.Url;

                    // A null serial number or device name is reported as no scanner found, before
                    // any web call is made.
                    if (inputParams.SerialNumber == null || inputParams.DeviceName == null)
                        throw new StationInformationWorkerException(
                            Strings.GetString("Não foi encontrado nenhum scanner para realizar a digitalização."));
                    
                    // The reply serves as both result and error. For example, a reply starting
                    // "ER" is thrown with its own text, while any other reply becomes the location
                    // name.
                    if (!(locationName = proxy.RegisterStationInformation(inputParams.UserName,
                        inputParams.UserPassword.ConvertToUnsecureString(),
                        inputParams.StationID,
                        inputParams.SerialNumber,
                        inputParams.DeviceName,
                        inputParams.Version,
                        serial)).StartsWith("ER"))
                    {
                        return new StationInformationWorkerResult(locationName);
                    }
                    else
                    {
                        throw new StationInformationWorkerException(locationName);
                    }

                }
               
            }
            catch (StationInformationWorkerException)
            {
                // Re-throw the exception if it is alrealdy a StationInformationWorkerException
                throw;
            }
            catch (Exception ex)
            {
                throw new StationInformationWorkerException(Strings.GetString("Identificação do scanner falhou."), ex);
            }
        }
    }
}
