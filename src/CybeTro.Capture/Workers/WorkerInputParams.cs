using System.Security;

namespace CybeTro.Capture.Workers
{
    /// <summary>
    /// Basic worker input parameters
    /// </summary>
    internal class WorkerInputParams : IWorkerInputParams
    {
        /// <summary>
        /// Url
        /// </summary>
        public string Url { get; protected set; }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="WorkerInputParams" /> class.
        /// </summary>
        /// <param name="url">URL.</param>
        public WorkerInputParams(string url)
        {
            Url = url;
        }
    }

    /// <summary>
    /// Worker input parameters for secure webmethods calls
    /// </summary>
    internal class WorkerSecureInputParams : WorkerInputParams
    {
        /// <summary>
        /// Nome de usuário
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// Senha do usuário
        /// </summary>
        public SecureString UserPassword { get; set; }

        /// <summary>
        /// Inicializa uma nova instância da classe <see cref="WorkerSecureInputParams" />. 
        /// </summary>
        /// <param name="url">O url.</param>
        public WorkerSecureInputParams(string url) : this(url, string.Empty, new SecureString())
        {
        }

        /// <summary>
        /// Inicializa uma nova instância da classe <see cref="WorkerSecureInputParams" />.
        /// </summary>
        /// <param name="url">O url.</param>
        /// <param name="userName">O nome de usuário.</param>
        /// <param name="userPassword">A senha do usuário</param>
        public WorkerSecureInputParams(string url, string userName, SecureString userPassword) : base(url)
        {
            // The password is stored by reference, not copied. Disposing the SecureString
            // elsewhere affects every worker that holds it.
            UserName = userName;
            UserPassword = userPassword;
        }
    }
}
