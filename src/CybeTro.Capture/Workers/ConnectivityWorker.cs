/*
 * Checks once that the capture web service at the configured URL answers a test call. It returns
 * true on success and turns every failure into a ConnectivityWorkerException with a localized
 * message.
 */
using CybeTro.Capture.Core.Async.Worker;
using CybeTro.Capture.Core.Globalization;
using CybeTro.Capture.Core.Log;
using CybeTro.Capture.Services.Client;





namespace CybeTro.Capture.Workers
{
    internal sealed class ConnectivityWorker : WorkerBase<WorkerInputParams, string, bool>
    {
        public ConnectivityWorker(WorkerInputParams input)
            : base(input)
        {
        }

        protected override bool DoWork(WorkerInputParams inputParams)
        {
            try
            {
                Log.WriteTrace(Instances.InstancesLoad.InstanceSelected.InstanceName, string.Format("ConnectivityWorker = {0}", System.Threading.Thread.CurrentThread.CurrentUICulture.ToString()));
                WorkerProgressSignal(Strings.GetString("Verificando conexão com o portal"));

                using (var service = new RMWSCapture())
                {
                    service.Url = inputParams.Url;
                    // The test call's reply is not examined; only whether the call throws decides
                    // the outcome.
                    service.ConnectivityTest("DUMMY");

                    return true;
                }

            }
            catch (ConnectivityWorkerException)
            {
                // Rethrown unchanged so that a ConnectivityWorkerException raised inside the try
                // is not wrapped again. It must be caught before System.Exception, which would
                // also match it.
                throw;
            }
            catch (System.Net.Sockets.SocketException)
            {
                throw new ConnectivityWorkerException(Strings.GetString("Problemas com as configurações de rede"));
            }
            catch (System.UriFormatException)
            {
                throw new ConnectivityWorkerException(Strings.GetString("Endereço do portal inválido"));
            }
            catch (System.Exception ex)
            {
                throw new ConnectivityWorkerException(Strings.GetString("Não foi possível estabelecer conexão com o portal"), ex);
            }
        }
    }
}
