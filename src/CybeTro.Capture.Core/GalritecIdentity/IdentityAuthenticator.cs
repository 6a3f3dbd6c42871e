/*
 * Obtains an OAuth2 access token by signing a JWT assertion with an RSA private key read from a
 * PEM file and posting it to BasePath + "/oauth2/token" with the jwt-bearer grant. GetAccessToken
 * drives the flow: it normalizes BasePath, returns a cached token while ValidateAccessToken
 * accepts it, and otherwise calls CreateJwtToken, sends the request synchronously and caches the
 * returned access_token. The cache is static, so all instances with the same BasePath and Issuer
 * share one token. Failures reach callers as Identity_AuthenticatorException carrying a
 * user-facing message.
 */
using System;
using System.Collections.Generic;
using System.Security;
using Microsoft.IdentityModel.Tokens;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.IO;
using System.Net.Http;
using System.Net;
using System.Security.Claims;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.IdentityModel.Tokens.Jwt;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.OpenSsl;
using Org.BouncyCastle.Security;

namespace CybeTro.Capture.Core.GalritecIdentity
{
    public class IdentityAuthenticator
    {
        public string BasePath { get; set; }

        public string PrivateKeyPath { get; set; }
        public string Issuer { get; set; }
        public string Account { get; set; }
        public string Scope { get; set; }
        /// <summary>
        /// Shared by every instance; the key is BasePath without a trailing slash, a space, then
        /// Issuer, and the value is the last access_token received for that pair.
        /// </summary>
        private static Dictionary<string, string> Tokens = new Dictionary<string, string>();

        /// <summary>
        /// The account argument becomes Issuer, which is both the iss claim of the assertion and
        /// half of the cache key; Scope starts as "*".
        /// </summary>
        public IdentityAuthenticator(string url, string certPath, string account)
        {
            BasePath = url;
            PrivateKeyPath = certPath;
            Issuer = account;
            Scope = "*";
        }

        public string GetAccessToken()
        {
            string strResponse;

            // Drops one trailing slash so the cache key, the token URL and the aud claim match
            // with or without it; this rewrites the public BasePath before CreateJwtToken reads
            // it.
            if (BasePath.EndsWith("/"))
                BasePath = BasePath.Substring(0, BasePath.Length - 1);

            string token;
            // The cached token is reused only while it parses and has more than 10 minutes left;
            // otherwise a new assertion is built and the entry overwritten at the end.
            if (Tokens.TryGetValue(BasePath + " " + Issuer, out token) && ValidateAccessToken(token))
                return token;

            var encoded = CreateJwtToken(PrivateKeyPath);

            strResponse = "";
            using (HttpClient client = new HttpClient())
            {
                var request = new HttpRequestMessage()
                {
                    RequestUri = new Uri(BasePath + "/oauth2/token"),
                    Method = HttpMethod.Post
                };
                var formUrlEncodedContent = new FormUrlEncodedContent(new[]{
                    new KeyValuePair<string,string>("grant_type","urn:ietf:params:oauth:grant-type:jwt-bearer"),
                    new KeyValuePair<string,string>("assertion",encoded)
                });
                formUrlEncodedContent.Headers.Clear();
                formUrlEncodedContent.Headers.Add("Content-Type", "application/x-www-form-urlencoded");
                request.Content = formUrlEncodedContent;
                // This is a process-wide static setting, so it affects every later connection, not
                // just this request.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;


                // The continuation reads the body whatever the HTTP status, so an error reply is
                // not thrown here; it fails further down when access_token is missing.
                var task = client.SendAsync(request)
                        .ContinueWith((taskwithmsg) =>
                        {
                            var response = taskwithmsg.Result;
                            strResponse = response.Content.ReadAsStringAsync().Result;
                        });
                try
                {
                    // Wait wraps failures in AggregateException, and a fault at taskwithmsg.Result
                    // nests another one inside, which is why the handler flattens them.
                    task.Wait();
                }
                catch (AggregateException ex)
                {
                    // The first flattened inner exception of a known type decides the message,
                    // tested in this order.
                    foreach (var e in ex.Flatten().InnerExceptions)
                    {
                        if (e is UnauthorizedAccessException) throw new Identity_AuthenticatorException("Você não tem permissão para acessar este site. Entre em contato com seu adminstrador de rede!");
                        if (e is WebException) throw new Identity_AuthenticatorException("Não foi possível conectar com o servidor. Tente novamente mais tarde.", ex.InnerException);
                        if (e is HttpRequestException) throw new Identity_AuthenticatorException("Impossível conectar-se ao servidor remoto.", ex.InnerException);
                    }
                    if (ex.InnerExceptions.Count > 1) throw new Identity_AuthenticatorException("Ocorreu um ou mais erros.", ex.InnerException);

                    throw new Identity_AuthenticatorException("Ocorreu um erro inesperado na conexão com o servidor.", ex.InnerException);

                }
                catch (System.TimeoutException ex)
                {
                    throw new Identity_AuthenticatorException("O sistema demorou para responder. Tente novamente mais tarde.", ex);
                }
                catch (Exception ex)
                {
                    // Exceptions thrown from the AggregateException handler above are not caught
                    // by these later clauses, so they reach the caller unchanged.
                    throw new Identity_AuthenticatorException("Falha na requisição do AccessToken. ", ex);
                }

            }

            // Parsing is outside the try, so an empty or non-JSON body throws the JSON library's
            // exception, not Identity_AuthenticatorException.
            var json = JObject.Parse(strResponse);
            if ((string)json["access_token"] == null)
            {
                throw new Identity_AuthenticatorException("Não foi possível recuperar o access token do Identity. JSON: " + json);
            }

            // The assignment caches the token under the lookup key and returns it.
            return Tokens[BasePath + " " + Issuer] = (string)json["access_token"];
        }

        private string CreateJwtToken(string pathPrivateKey)
        {
            try
            {
                //Leitura (deserializacao) e obtecao do arquivo (certificado) que contem a chave privada que representa o cliente que está requisitando
                RSAParameters privKey;
                using (System.IO.StreamReader reader = new System.IO.StreamReader(pathPrivateKey)) // private_key.pem | non_encripted_key.pem
                {
                    var pemReader = new PemReader(reader);
                    var keyObject = pemReader.ReadObject();
                    // The cast requires the PEM object to be RSA private-key parameters; anything
                    // else raises InvalidCastException, which none of the catch clauses below
                    // translate.
                    privKey = DotNetUtilities.ToRSAParameters((RsaPrivateCrtKeyParameters)keyObject);
                }

                var crypto = new RSACryptoServiceProvider();
                crypto.ImportParameters(privKey);

                var key = new RsaSecurityKey(crypto);

                var scopes = new List<Claim> { new Claim("scope", Scope) };
                var claimsIdentity = new ClaimsIdentity(scopes, "Custom");

                //Assinatura e criacao do JWT a ser submetido
                var tokenDescriptor = new SecurityTokenDescriptor
                {
                    Audience = BasePath,
                    Issuer = Issuer,
                    Subject = claimsIdentity,

                    Expires = DateTime.UtcNow.AddDays(10),
                    IssuedAt = System.DateTime.UtcNow,

                    SigningCredentials = new SigningCredentials(key, "http://www.w3.org/2001/04/xmldsig-more#rsa-sha256", "http://www.w3.org/2001/04/xmlenc#sha256")
                };
                //https://stackoverflow.com/questions/34920415/jwt-thinks-my-tokens-are-issued-in-the-future

                var tokenHandler = new JwtSecurityTokenHandler();
                // Stops the handler adding its own default time claims, so only the descriptor's
                // IssuedAt and Expires are written and no nbf claim appears.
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
                throw new Identity_AuthenticatorException("Não foi possivel localizar o arquivo '" + PrivateKeyPath + "'.", ex);
            }
            catch (DirectoryNotFoundException ex)
            {
                throw new Identity_AuthenticatorException("O arquivo ou parte do caminho '" + PrivateKeyPath + "' não foi localizado!", ex);
            }
            catch (IOException ex)
            {
                // FileNotFoundException and DirectoryNotFoundException derive from IOException and
                // are caught first; any other IOException gets the file-in-use message.
                throw new Identity_AuthenticatorException("Não foi acessar o arquivo '" + PrivateKeyPath + "' pois o mesmo está em uso por outra aplicação.", ex);
            }

        }

        /// <summary>
        /// Decodes the token only to read its expiry. Example: ValidTo 12:00 UTC is accepted at
        /// 11:49 and rejected from 11:50 on; empty or unparseable tokens also return false, and any
        /// false makes GetAccessToken request a new token.
        /// </summary>
        private bool ValidateAccessToken(string token)
        {
            try
            {
                if (token == "") return false;

                var handler = new JwtSecurityTokenHandler();
                var securityToken = handler.ReadToken(token);

                // Any token failing here would also fail the 10-minute test; the separate check
                // only prints a different message.
                if (System.DateTime.UtcNow >= securityToken.ValidTo) //verifica se o token ja expirou
                {
                    Console.WriteLine("Access Token expirado! Gerando novo Acces Token.");
                    return false;
                }

                if (System.DateTime.UtcNow >= securityToken.ValidTo.AddMinutes(-10)) //verifica se o token tem validade menor que 10min
                {
                    Console.WriteLine("Access Token próximo de expirar! Gerando novo Acces Token.");
                    return false;
                }

                return true;
            }
            catch(Exception e)
            {
                Console.WriteLine("Access Token inválido. Erro: " + e.ToString());
                return false;
            }


        }




    }
}
