/*
 * Talks to a biometry HTTP service using a token obtained once, at construction. The constructor
 * writes the supplied certificate bytes to a file under the common application data folder, passes
 * that path to the token request, then deletes the file. CreateProcess and GetSubjectInformation
 * each append a route to the base URL and go through SendRequest, which adds the API key and token
 * headers and parses the JSON reply into a dynamic object. Both public methods turn an exception
 * during the request into an error model instead of throwing it.
 */
using Newtonsoft.Json;
using CybeTro.Capture.Biometry.API.v3.Model;
using CybeTro.Capture.Core.Log;
using System;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;

namespace CybeTro.Capture.Biometry.API.v3
{
    public class BiometryService
    {
        private string _serviceURI = string.Empty;
        private string _apikey = string.Empty;
        private string _token = string.Empty;
        /// <summary>
        /// Static, so every instance in the process shares one file name and CertificateFile
        /// resolves to the same path for all of them.
        /// </summary>
        private static string _certId = Guid.NewGuid().ToString();
        private static string CertificatePath => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"Obrobex Digital\CybeTro Capture\Certificates");
        private static string CertificateFile => Path.Combine(CertificatePath, _certId);
        public BiometryService(string bioURL, string aud, string accountName, string apikey, byte[] contentCert, string tenantID)
        {
            try
            {
                _serviceURI = bioURL;
                _apikey = apikey;
                // A null certificate raises ArgumentException, which the outer catch logs and
                // rethrows, so construction fails before any token request.
                if (contentCert == null)
                {
                    throw new ArgumentException("Chave primária não pode ser vazia!");
                }
                else
                {
                    if (!Directory.Exists(CertificatePath))
                    {
                        Directory.CreateDirectory(CertificatePath);
                    }
                    // If a file already exists at this path, it is kept as it is and its contents
                    // are used for the token request instead of contentCert.
                    if (!File.Exists(CertificateFile))
                    {
                        File.WriteAllBytes(CertificateFile, contentCert);
                    }
                    try
                    {
                        _token = new Identity_Authenticator.Identity_Authenticator().GetToken(aud, CertificateFile, accountName, tenantID);
                    }
                    finally
                    {
                        // The certificate is removed once the token request ends, whatever its
                        // outcome, so it stays on disk only for that request.
                        if (File.Exists(CertificateFile))
                        {
                            File.Delete(CertificateFile);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure here, including a failed token request, is logged and then passed on
                // to the caller.
                Log.WriteError("Falha para criar serviço biométrico!", e);
                throw e;
            }
        }
        /// <summary>
        /// Posts a new selfie-only process for the subject and maps the reply's Id and Error into a
        /// ProcessResultModel.
        /// </summary>
        public ProcessResultModel CreateProcess(string code, string name, string gender, string base64)
        {
            // CreateProcessModel serialization runs outside the try, so a missing required
            // field throws to the caller instead of returning an error model.
            var uri = new Uri(_serviceURI + "/processes");
            var body = JsonConvert.SerializeObject(new CreateProcessModel
            {
                subject = new Subject
                {
                    Code = code,
                    Name = name,
                    Gender = gender
                },
                onlySelfie = true,
                imagebase64 = base64
            });
            try
            {
                var result = SendRequest(uri, HttpMethod.Post, body);
                // Error is set even on success, with a null Code and Description when the reply
                // has no Error member, so callers detect success by Error.Code rather than by
                // Error being null.
                return new ProcessResultModel()
                {
                    Id = result.Id,
                    Error = new ProcessResultError()
                    {
                        Code = result.Error?.Code,
                        Description = result.Error?.Description,
                    }
                };
            }
            catch (Exception e)
            {
                // An exception from the request becomes an error model with an empty Id, a fixed
                // code and the exception message.
                return new ProcessResultModel()
                {
                    Id = string.Empty,
                    Error = new ProcessResultError()
                    {
                        Code = "666.1",
                        Description = e.Message,
                    }
                };
            }
        }
        /// <summary>
        /// Fetches a subject by code; the returned Subject carries either the subject fields or
        /// ErrorCode and ErrorDescription, never both.
        /// </summary>
        public Subject GetSubjectInformation(string code)
        {
            var uri = new Uri(_serviceURI + "/subjects/" + code);
            try
            {
                var result = SendRequest(uri, HttpMethod.Get);
                // A reply without an Error member yields null here, and that reply is read as a
                // found subject.
                if (result.Error == null)
                {
                    return new Subject()
                    {
                        Code = result.Code,
                        Name = result.Name,
                        Gender = result.Gender
                    };
                }
                else
                {
                    return new Subject()
                    {
                        ErrorCode = result.Error.Code,
                        ErrorDescription = result.Error.Description,
                    };
                }
            }
            catch (Exception e)
            {
                return new Subject()
                {
                    ErrorCode = "666.2",
                    ErrorDescription = e.Message,
                };
            }
        }
        /// <summary>
        /// Sends one request, blocks until the reply arrives, and returns the parsed JSON as
        /// dynamic so that callers read its members by name.
        /// </summary>
        private dynamic SendRequest(Uri uri, HttpMethod httpMethod, string body = "")
        {
            using (var httpRequestMessage = new HttpRequestMessage(httpMethod, uri))
            {
                using (var httpClient = new HttpClient())
                {
                    httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                    httpRequestMessage.Headers.Add("APIKEY", _apikey);
                    // The token is sent exactly as returned at construction, with no scheme prefix
                    // added here.
                    httpRequestMessage.Headers.Add("Authorization", _token);
                    // GET calls use the default empty body, which leaves the request without
                    // content.
                    if (!string.IsNullOrEmpty(body))
                    {
                        httpRequestMessage.Content = new StringContent(body, Encoding.UTF8, "application/json");
                    }
                    using (var hResponse = httpClient.SendAsync(httpRequestMessage).Result)
                    {
                        // The body is parsed whatever the HTTP status code, so service errors
                        // reach the callers only as members of the JSON, such as Error.
                        return JsonConvert.DeserializeObject(hResponse.Content.ReadAsStringAsync().Result);
                    }
                }
            }
        }
    }
}
