using Identity_Authenticator.OnboardingProcess;
using System;
using System.IO;

namespace Identity_Authenticator
{
    /// <summary>
    /// All retry state below is static, so every instance of this class shares one error counter
    /// and one back-off window.
    /// </summary>
    public class Identity_Authenticator
    {
        private static bool TryAgain = false;
        private static int ErrorCount = 0;
        /// <summary>
        /// Starts at load time, so the back-off check in Validate passes until a failure pushes
        /// NextCall forward.
        /// </summary>
        private static DateTime NextCall = DateTime.Now;
        private static int MinCallTime = 0;

        /// <summary>
        /// Método publico que obtém o token.
        /// </summary>
        /// <param name="aud">Enviar https://api.generic.id.acesso.io</param>
        /// <param name="privateKeyPath">Chave privada enviada pelo IdAcesso</param>
        /// <param name="serviceAccountName">Nome do Service Account</param>
        /// <param name="tenantID">Enviar ID do Tenant</param>
        /// <param name="scope">Enviar para realizar validação </param>
        /// <exception cref="Identity_AuthenticatorException"></exception>
        /// <returns>string</returns>
        public string GetToken(string aud, string privateKeyPath, string serviceAccountName, string tenantID, string scope = "*")
        {
            // Onboarding settings are static, so each call overwrites the values a previous call
            // left, including for other accounts.
            Onboarding.BasePath = aud;
            Onboarding.Scope = scope;
            Validate(aud, privateKeyPath, serviceAccountName, tenantID);
            return Request(aud, privateKeyPath, serviceAccountName, tenantID, scope);
        }

        /// <summary>
        /// Método publico que obtém o token.
        /// </summary>
        /// <param name="urlGalritec">URL que será consumida</param>
        /// <param name="privateKeyPath">Caminho do certificado fornecido pelo Identity.</param>
        /// <param name="serviceAccountName">Nome do ServiceAccount que será utilizado.</param>
        /// <param name="tenantID">TenantID criado no Acesso.io</param>
        /// <param name="customAUD">Url de autenticação.</param>
        /// <param name="scope">Escopo incluído no JWT.</param>
        /// <exception cref="Identity_AuthenticatorException"></exception>
        /// <returns>string</returns>
        public string GetToken(string urlGalritec, string privateKeyPath, string serviceAccountName, string tenantID, string customAUD, string scope = "*")
        {
            // CustomAud set here stays in effect for later calls made through the other overload,
            // because it is never reset.
            Onboarding.BasePath = urlGalritec;
            Onboarding.Scope = scope;
            Onboarding.CustomAud = customAUD;
            Validate(urlGalritec, privateKeyPath, serviceAccountName, tenantID);
            return Request(urlGalritec, privateKeyPath, serviceAccountName, tenantID, scope);
        }

        /// <summary>
        /// Método que valida parâmetros obrigatórios para as requisições
        /// e realiza a lógica para possíveis problemas com os retornos.
        /// </summary>
        /// <exception cref="Identity_AuthenticatorException"></exception>
        private static void Validate(string aud, string privateKeyPath, string serviceAccountName, string tenantID)
        {
            //Parâmetros
            if (!aud.ToLower().Contains("https://"))
            {
                throw new Identity_AuthenticatorException("Valor definido para 'aud' inválido!");
            }
            if (string.IsNullOrEmpty(privateKeyPath))
            {
                throw new Identity_AuthenticatorException("Valor definido para 'pathPrivateKey' inválido!");
            }
            if (!File.Exists(privateKeyPath))
            {
                throw new Identity_AuthenticatorException($"O arquivo ou caminho informado não existe! Verifique o caminho informado para pathPrivateKey = '{privateKeyPath}'.");
            }
            if (string.IsNullOrEmpty(serviceAccountName) || string.IsNullOrEmpty(tenantID))
            {
                throw new Identity_AuthenticatorException("Parâmetros 'serviceAccountName' e 'tenantID' são obrigatórios!");
            }
            //Validação para ocorrência de erros
            if (NextCall >= DateTime.Now.AddSeconds(10))
            {
                // Setting TryAgain makes the next call after the block expires skip the back-off
                // branch below and reach the service once.
                TryAgain = true;
                throw new Identity_AuthenticatorException($"Próxima requisição agendada para {NextCall:dd/MM/yyy HH:mm:ss}!");
            }
            // Back-off only starts after more than ten counted failures, and only
            // Identity_AuthenticatorException failures are counted.
            if (ErrorCount > 10 && !TryAgain)
            {
                // Minutes double from one up to a cap: 1, 2, 4, 8, 16, 32, then stay at 32.
                if (MinCallTime == 0)
                {
                    MinCallTime++;
                }
                else if (MinCallTime < 32)
                {
                    MinCallTime *= 2;
                }
                NextCall = DateTime.Now.AddMinutes(MinCallTime);
                // The first call after the window reaches the service once.
                TryAgain = true;
                throw new Identity_AuthenticatorException($"Ocorreram '{ErrorCount}' erros na requisição! Próxima tentativa ocorrerá em '{MinCallTime}' minuto(s).");
            }
        }

        /// <summary>
        /// Método que realiza busca do token de autenticação.
        /// </summary>
        /// <exception cref="Identity_AuthenticatorException"></exception>
        /// <exception cref="Exception"></exception>
        private static string Request(string aud, string privateKeyPath, string serviceAccountName, string tenantID, string scope = "*")
        {
            // Issuer is part of the cache key in Onboarding, so the same account and tenant in any
            // letter case share one cached token.
            Onboarding.PrivateKeyPath = privateKeyPath;
            Onboarding.Issuer = $"{serviceAccountName.ToLower()}@{tenantID.ToLower()}.iam.acesso.io";

            Onboarding request = new Onboarding();
            try
            {
                var token = request.GetAccessToken();

                //Limpando cache de requisições.
                ErrorCount = 0;
                MinCallTime = 0;
                TryAgain = false;

                return token;
            }
            catch (Identity_AuthenticatorException ex)
            {
                ErrorCount++;
                // A failed retry backs off again on the next call.
                TryAgain = false;
                Console.WriteLine("Ocorreu um erro na criação do Token!");
                throw ex;
            }
            catch (Exception ex)
            {
                // Other exceptions are rethrown without being counted, so they never trigger the
                // back-off.
                Console.WriteLine("Falha inesperada na aplicação!");
                throw ex;
            }
        }

    }
}
