/*
 * Authenticates a user against the capture web service and returns the user's location name. It
 * first calls the method that checks both the user and the application version. If the server
 * answers with a SOAP Client fault whose message ends with that method's name, it falls back to
 * the user-only check. Success needs a reply of exactly "OK" followed by a location lookup that
 * does not start with "ER - ". Any other reply is thrown as UserAuthenticationWorkerException
 * carrying the service's text, and other exceptions are wrapped with a generic message.
 */
using System;
using CybeTro.Capture.Core.Async.Worker;
using CybeTro.Capture.Core.Globalization;
using CybeTro.Capture.Services.Client;
using CybeTro.Capture.Core;
using System.Web.Services.Protocols;
using System.Security;

namespace CybeTro.Capture.Workers
{

    internal class UserAuthenticationWorkerResult : IWorkerResult
    {
        public String LocationName { get; private set; }

        public UserAuthenticationWorkerResult() : this(string.Empty)
        {
        }

        public UserAuthenticationWorkerResult(string locationName) : base()
        {
            LocationName = locationName;
        }
    }

    sealed class UserAuthenticationWorker : WorkerBase<WorkerSecureInputParams, string,
        UserAuthenticationWorkerResult>
    {
        public UserAuthenticationWorker(WorkerSecureInputParams inputParams) : base(inputParams)
        {
        }
        protected override UserAuthenticationWorkerResult DoWork(WorkerSecureInputParams inputParams)
        {
            string result = string.Empty;
            try
            {
                WorkerProgressSignal(Strings.GetString("Autenticando usuário"));
               
                using (RMWSCapture proxy = new RMWSCapture())
                {
                    proxy.Url = inputParams.Url;

                    try
                    {
                       result = proxy.ValidateUserAndVersion(inputParams.UserName, inputParams.UserPassword.ConvertToUnsecureString(), ApplicationInstance.Version);
                    }
                    catch (SoapException soapException)
                    {
                        // Any other SOAP fault, such as a Server fault or a Client fault about
                        // something else, is rethrown and then reported by the outer catch as the
                        // generic failure.
                        if (!soapException.Code.Name.Equals("Client", StringComparison.InvariantCultureIgnoreCase) ||
                            !soapException.Message.EndsWith("urn:RMWSCapture/ValidateUserAndVersion."))
                            throw;

                        // The server doesn't understand this call, so try a regular authentication call
                        WorkerProgressSignal(string.Format("{0}...", Strings.GetString("Autenticando usuário")));
                        result = proxy.ValidateUser(inputParams.UserName, inputParams.UserPassword.ConvertToUnsecureString());
                    }
                    
                    if (result.Equals("OK"))
                    {
                      // Successfull login, query user location name
                      result = proxy.GetLocationNameFromUser(inputParams.UserName, inputParams.UserPassword.ConvertToUnsecureString());
                      if (!result.StartsWith("ER - "))
                      {
                          return new UserAuthenticationWorkerResult(result);
                      }
                    }

                    //Failed
                    throw new UserAuthenticationWorkerException(result);
                }
            }
            catch (UserAuthenticationWorkerException )
            {
                // Re-throw the exception if it is alrealdy a UserAuthenticationWorkerException
                throw;
            }
            catch (Exception ex)
            {
                throw new UserAuthenticationWorkerException(Strings.GetString("Autenticação do usuário falhou"), ex);
            }
        }
    }
}
