/*
 * Exchanges a signed JWT assertion for an OAuth2 access token and caches the returned token.
 * Callers first set the static properties, which act as the configuration. GetAccessToken then
 * trims BasePath, builds a cache key and returns a cached token that ValidateAccessToken still
 * accepts. Otherwise it has CreateJwtToken sign an RS256 assertion with the PEM key and posts it
 * to BasePath + "/oauth2/token" with the jwt-bearer grant. Failures are turned into
 * Identity_AuthenticatorException. Configuration and cache are static, so every instance shares
 * them.
 */
using Microsoft.IdentityModel.Tokens;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.IdentityModel.Tokens.Jwt;
using System.Net;
using System.Net.Http;
using System.Security.Claims;
using System.Threading.Tasks;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.OpenSsl;
using System.Security.Cryptography;

namespace Identity_Authenticator.OnboardingProcess
{
    internal class Onboarding
    {
        public static string BasePath { get; set; }
        public static string PrivateKeyPath { get; set; }
        public static string Issuer { get; set; }
        public static string Scope { get; set; }
        /// <summary>
        /// When non-empty, this replaces BasePath as the JWT audience. It keeps its last assigned
        /// value between calls and is part of the cache key.
        /// </summary>
        public static string CustomAud { get; set; }
        /// <summary>
        /// Token cache keyed by Issuer, audience and scope, holding the raw access token returned
        /// by the service.
        /// </summary>
        private static Dictionary<string, string> Tokens = new Dictionary<string, string>();

        /// <summary>
        /// Método que realiza requisição para obter o token.
        /// </summary>
        /// <exception cref="Identity_AuthenticatorException"></exception>
        /// <exception cref="Exception"></exception>
        /// <returns>string</returns>
        public string GetAccessToken()
        {
            //Verificando 'aud'
            if (BasePath.EndsWith("/"))
            {
                BasePath = BasePath.Substring(0, BasePath.Length - 1);
            }
            var tokenKey = $"{Issuer} {BasePath} {CustomAud} {Scope}";
            //Verificando se já temos token para utilização.
            if (Tokens.TryGetValue(tokenKey, out var token))
            {
                // A cached token is reused only while its expiry is more than ten minutes away;
                // otherwise it is dropped and a new one is requested below.
                if (ValidateAccessToken(token))
                {
                    return token;
                }
                else
                {
                    //Remoção do token inválido.
                    Tokens.Remove(tokenKey);
                }
            }

            // A new assertion is signed for every fetch, so the key file is read again each time
            // the cache misses.
            var jwt = CreateJwtToken(PrivateKeyPath);

            var response = "";
            
            using (var client = new HttpClient())
            {
                HttpRequestMessage request = new HttpRequestMessage
                {
                    RequestUri = new Uri(BasePath + "/oauth2/token"),
                    Method = HttpMethod.Post
                };
                
                FormUrlEncodedContent content = new FormUrlEncodedContent(new[]
                {
                    new KeyValuePair<string, string>("grant_type", "urn:ietf:params:oauth:grant-type:jwt-bearer"),
                    new KeyValuePair<string, string>("assertion", jwt),
                });
                
                // The headers are cleared first so the request carries exactly this one
                // Content-Type value.
                content.Headers.Clear();
                content.Headers.Add("Content-Type", "application/x-www-form-urlencoded");
                request.Content = content;
                
                // This sets the process-wide protocol used by ServicePointManager connections, not
                // only this request.
                System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                
                // The body is read whatever the HTTP status, so error responses also reach the
                // JSON check below. If sending fails, reading Result inside the continuation
                // throws, and Wait then raises a nested AggregateException.
                Task responseTask = client.SendAsync(request).ContinueWith(taskwithmsg =>
                {
                    response = taskwithmsg.Result.Content.ReadAsStringAsync().Result;
                });
                try
                {
                    responseTask.Wait();
                }
                catch (AggregateException e)
                {
                    // Flatten unwraps the nested AggregateException. The first recognised
                    // exception type decides the message; other types fall through to the
                    // count-based messages.
                    foreach (var ex in e.Flatten().InnerExceptions)
                    {
                        if (ex is UnauthorizedAccessException)
                        {
                            throw new Identity_AuthenticatorException("Você não tem permissão para acessar este site. Entre em contato com seu adminstrador de rede!");
                        }
                        else if (ex is WebException)
                        {
                            throw new Identity_AuthenticatorException("Não foi possível conectar com o servidor. Tente novamente mais tarde.", e.InnerException);
                        }
                        else if (ex is HttpRequestException)
                        {
                            throw new Identity_AuthenticatorException("Impossível conectar-se ao servidor remoto.", e.InnerException);
                        }
                    }
                    if (e.InnerExceptions.Count > 1)
                    {
                        throw new Identity_AuthenticatorException("Ocorreu um ou mais erros.", e.InnerException);
                    }
                    else
                    {
                        throw new Identity_AuthenticatorException("Ocorreu um erro inesperado na conexão com o servidor.", e.InnerException);
                    }
                }
                catch (TimeoutException ex)
                {
                    throw new Identity_AuthenticatorException("O sistema demorou para responder. Tente novamente mais tarde.", ex);
                }
                catch (Exception ex)
                {
                    throw new Identity_AuthenticatorException("Falha na requisição do AccessToken. ", ex);
                }
            }

            // A JSON error body without "access_token" reaches the check below and is embedded in
            // the exception message.
            JObject jsresponse = JObject.Parse(response);
            
            if ((string)jsresponse["access_token"] == null) 
            {
                throw new Identity_AuthenticatorException($"Não foi possível recuperar o access token do Identity. JSON: '{jsresponse}'");
            }
            // Add throws if the key already exists, which can happen when two callers for the same
            // key miss the cache together.
            Tokens.Add(tokenKey, (string)jsresponse["access_token"]);
            return (string)jsresponse["access_token"];
        }

        /// <summary>
        /// Método que cria o JWT.
        /// </summary>
        /// <exception cref="Identity_AuthenticatorException"></exception>
        private string CreateJwtToken(string pathPrivateKey)
        {            
            try
            {
                var aud = BasePath;
                
                if (!string.IsNullOrEmpty(CustomAud))
                {                    
                    aud = CustomAud;
                }

                object privateKeyObject;
                using (StreamReader reader = new StreamReader(pathPrivateKey))
                {
                    PemReader pem = new PemReader(reader);
                    privateKeyObject = pem.ReadObject();
                }

                if (privateKeyObject == null)
                {
                    throw new Identity_AuthenticatorException($"Certificado/Chave '{pathPrivateKey}' inválido(a).");
                }

                // The PEM object must be an RsaPrivateCrtKeyParameters. Any other object type
                // fails this cast and ends up in the final generic catch.
                RSAParameters rsaParams = DotNetUtilities.ToRSAParameters((RsaPrivateCrtKeyParameters)privateKeyObject);

                var rsa = new RSACryptoServiceProvider();
                rsa.ImportParameters(rsaParams);

                var privateKey = new RsaSecurityKey(rsa);

                // The scope becomes a "scope" claim. A null Scope makes the Claim constructor
                // throw ArgumentNullException, which is mapped below.
                var claimsIdentity = new ClaimsIdentity(new List<Claim>{
                    new Claim("scope", Scope)
                }, "Custom");


                // The assertion expires ten days after signing; for example, signed at 10:00 UTC,
                // it carries exp ten days later at 10:00 UTC.
                var tokenDescriptor = new SecurityTokenDescriptor
                {                    
                    Audience = aud,
                    Issuer = Issuer,
                    Subject = claimsIdentity,
                    Expires = DateTime.UtcNow.AddDays(10),
                    IssuedAt = DateTime.UtcNow,
                    SigningCredentials = new SigningCredentials(
                    privateKey,
                    SecurityAlgorithms.RsaSha256Signature,
                    SecurityAlgorithms.Sha256Digest)
                };

                var tokenHandler = new JwtSecurityTokenHandler();
                // Without this, the handler would add its own default times; with it, only the
                // descriptor's Expires and IssuedAt are written.
                tokenHandler.SetDefaultTimesOnTokenCreation = false;
                var token = tokenHandler.CreateToken(tokenDescriptor);
                
                return tokenHandler.WriteToken(token);
            }
            catch (ArgumentNullException ex)
            {
                throw new Identity_AuthenticatorException("Argumento inválido ou inexistente.", ex);
            }
            catch (FormatException ex)
            {
                throw new Identity_AuthenticatorException("Formatação inválida.", ex);
            }
            catch (TimeoutException ex)
            {
                throw new Identity_AuthenticatorException("O sistema demorou para responder. Tente novamente mais tarde.", ex);
            }
            catch (FileNotFoundException ex)
            {
                throw new Identity_AuthenticatorException($"Não foi possivel localizar o arquivo '{PrivateKeyPath}'.", ex);
            }
            catch (DirectoryNotFoundException ex)
            {
                throw new Identity_AuthenticatorException($"O arquivo ou parte do caminho '{PrivateKeyPath}' não foi localizado!", ex);
            }
            catch (IOException ex)
            {
                // FileNotFoundException and DirectoryNotFoundException derive from IOException, so
                // they are caught above and only other I/O errors reach this message.
                throw new Identity_AuthenticatorException($"Não foi acessar o arquivo '{PrivateKeyPath}' pois o mesmo está em uso por outra aplicação.", ex);
            }
            catch (Identity_AuthenticatorException)
            {
                // Rethrowing here keeps the invalid-key message intact instead of letting the
                // generic catch wrap it.
                throw;
            }
            catch(Exception ex)
            {
                throw new Identity_AuthenticatorException("Ocorreu um erro inesperado.", ex);
            }
        }

        /// <summary>
        /// Verifica validade do JWT.
        /// </summary>
        private bool ValidateAccessToken(string token)
        {
            try
            {
                if (string.IsNullOrEmpty(token))
                {
                    return false;
                }
                var jwtSecurityTokenHandler = new JwtSecurityTokenHandler();
                // ReadToken throws for a string that is not a JWT. The catch below then returns
                // false, so such a token is always replaced by a new request.
                var jwt = jwtSecurityTokenHandler.ReadToken(token);
                if (DateTime.UtcNow >= jwt.ValidTo)
                {
                    Console.WriteLine("Access Token expirado! Gerando novo Acces Token.");
                    return false;
                }
                else if (DateTime.UtcNow >= jwt.ValidTo.AddMinutes(-10))
                {
                    Console.WriteLine("Access Token próximo de expirar! Gerando novo Acces Token.");
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine($"Access Token inválido. Erro: {ex}");
                return false;
            }
        }
    }
}
