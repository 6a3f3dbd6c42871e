using System;
using System.Linq;
using CybeTro.Capture.Core;
using CybeTro.Capture.Data;
using CybeTro.Capture.Core.Log;
using Newtonsoft.Json;
using System.Web;


namespace CybeTro.Capture
{
    /// <summary>
    /// Classe que trata os parametros de inicialização do programa.
    /// </summary>
    internal class CommandLineHandler : CommandLine
    {
        #region Construtores

        /// <summary>
        /// Inicializa a classe <see cref="CommandLineHandler"/> a partir de uma string única.
        /// <example><term>Exemplo</term>: <c>CommandLine.Initialize("\program.exe parameter -flag:argument");</c></example>
        /// </summary>
        /// <param name="commandLine">Informações de inicialização do programa.</param>
        public CommandLineHandler(string commandLine) : base(commandLine)
        {
            // Runs after the base constructor, so Flags and Arguments are already filled when the
            // helpers read them.
            CommandLineHandlerInitialize();
        }

        /// <summary>
        /// Inicializa a classe <see cref="CommandLineHandler"/> a partir de um array.
        /// <example><term>Exemplo</term>: <c>CommandLine.Initialize(new []{"program.exe", "parameter", "-flag:argument"});</c></example>
        /// </summary>
        /// <param name="commands">Argumentos de inicialização.</param>
        public CommandLineHandler(string[] commands)
            : base(commands)
        {
            CommandLineHandlerInitialize();
        }

        /// <summary>
        /// Inicializa a classe.
        /// </summary>
        private void CommandLineHandlerInitialize()
        {
            // Only HandlerProtocols and HandlerAutomaticUpdate do work here (argument scanning,
            // possible logging, a file read); HandlerOptions just keeps the reference and parses
            // on each property read.
            Options = new HandlerOptions(this);
            Protocols = new HandlerProtocols(this);
            AutoUpdate = new HandlerAutomaticUpdate(this);
        }

        #endregion

        #region Propriedades

        /// <summary>
        /// All three are assigned only in CommandLineHandlerInitialize, so they are non-null after
        /// either constructor.
        /// </summary>
        public HandlerOptions Options { get; private set; }
        public HandlerProtocols Protocols { get; private set; }
        public HandlerAutomaticUpdate AutoUpdate { get; private set; }

        #endregion

        #region Classes Internas

        /// <summary>
        /// Tratamento manual dos parametros de opção.
        /// </summary>
        internal class HandlerOptions
        {
            #region Campos

            /// <summary>
            /// Flags is read again from this parser on every LogSeverity and
            /// ActiveBackgroundServices access, so nothing is cached for those two.
            /// </summary>
            private CommandLine _commandLine;
            /// <summary>
            /// Tri-state cache for UploadPendingBatchesForcefully: null means not yet derived from
            /// the flags; otherwise it holds the derived or explicitly set value.
            /// </summary>
            private bool? _uploadPendingBatches;

            #endregion

            #region Construtores

            /// <summary>
            /// Inicializa a classe <see cref="HandlerOptions"/>.
            /// </summary>
            /// <param name="commandLine">Tratamento de argumentos recebidos na inicialização.</param>
            public HandlerOptions(CommandLine commandLine)
            {
                _commandLine = commandLine;
                _uploadPendingBatches = null;
            }

            #endregion

            #region Propriedades

            /// <summary>
            /// Obtém a severidade do LOG a partir das configurações.
            /// </summary>
            public LogSeverity LogSeverity
            {
                get
                {
                    // Warning is returned when the flag is absent or repeated, or when its
                    // argument names no LogSeverity member.
                    var severity = LogSeverity.Warning;
                    try
                    {
                        // The short form l matches case-sensitively and the long form log in any
                        // case; SingleOrDefault throws when more than one matching flag is given,
                        // and the catch turns that into the default.
                        var flag = _commandLine.Flags.SingleOrDefault(p => p.Flag.Equals("l") || p.Flag.Equals("log", StringComparison.InvariantCultureIgnoreCase));
                        if (flag != null)
                        {
                            // Parsing ignores case, so -l:WARNING and -l:warning both give
                            // Warning; Enum.Parse also accepts a numeric string.
                            severity = (LogSeverity)Enum.Parse(typeof(LogSeverity), flag.Argument, true);
                        }
                    }
                    catch (Exception)
                    {
                    }
                    return severity;
                }
            }

            /// <summary>
            /// Obtém o serviços de back-ground que poderão ser inicializados a partir das configurações.
            /// </summary>
            public BackgroundServices ActiveBackgroundServices
            {
                get
                {
                    // Default enables all four services (value 15) when no bs flag is given or its
                    // argument cannot be parsed.
                    var services = BackgroundServices.Default;
                    try
                    {
                        // Same matching rule as the log flag: bs is case-sensitive,
                        // backgroundServices is not, and a repeated flag falls back to Default.
                        var flag = _commandLine.Flags.SingleOrDefault(p => p.Flag.Equals("bs") || p.Flag.Equals("backgroundServices", StringComparison.InvariantCultureIgnoreCase));
                        if (flag != null)
                        {
                            // Because the enum is marked Flags, a comma list combines bits:
                            // -bs:Upload,Cleanup gives 1|2 = 3, and -bs:None switches every
                            // service off.
                            services = (BackgroundServices)Enum.Parse(typeof(BackgroundServices), flag.Argument, true);
                        }
                    }
                    catch
                    { }
                    return services;
                }
            }

            /// <summary>
            /// Obtém um valor de comando para estabelecer se devem ser recuperados lotes pendentes de envio.
            /// </summary>
            public bool UploadPendingBatchesForcefully
            {
                get
                {
                    try
                    {
                        // The flag scan runs at most once after success; later reads, and any
                        // value stored through the setter, reuse the cached result.
                        if (!_uploadPendingBatches.HasValue)
                        {
                            // Only the presence of push counts, whatever argument it carries.
                            _uploadPendingBatches = _commandLine.Flags.Exists(p => p.Flag.Equals("push", StringComparison.InvariantCultureIgnoreCase));
                        }
                    }
                    catch
                    { }
                    // If the scan threw, the cache stays null, false is returned, and the next
                    // read scans again.
                    return _uploadPendingBatches == true;
                }
                
                set
                {
                    // A value set here, including false, overrides the push flag from then on.
                    _uploadPendingBatches = value;
                }
            }

            #endregion

            #region Emumeradores

            /// <summary>
            /// Each member is its own bit so services can be combined and tested with bitwise
            /// operators; Default is 1+2+4+8 = 15.
            /// </summary>
            [Flags]
            public enum BackgroundServices
            {
                None = 0,
                Upload = 1 << 0,
                Cleanup = 1 << 1,
                Statistics = 1 << 2,
                Information = 1 << 3,
                Default = Upload | Cleanup | Statistics | Information
            }
            #endregion
        }

        /// <summary>
        /// Tratamento manual dos parametros de protocolo.
        /// </summary>
        internal class HandlerProtocols
        {
            #region Campos

            /// <summary>
            /// Base of both protocol commands matched below; the comparisons against it ignore
            /// case.
            /// </summary>
            private const string PROTOCOL_HANDLER_IDENTIFIER = "cybetro://capture";

            #endregion

            #region Construtores
            /// <summary>
            /// Inicializa a classe <see cref="HandlerProtocols"/>.
            /// </summary>
            /// <param name="commandLine">Tratamento de argumentos recebidos na inicialização.</param>
            public HandlerProtocols(CommandLine commandLine)
            {
                // Both values are computed once here and never refreshed from the arguments
                // afterwards.
                Printer = GetPrinterInfo(commandLine);
                Post = GetPostInfo(commandLine);
            }
            #endregion

            #region Propriedades

            /// <summary>
            /// Obtém se os protocolos recebidos na inicialização contém algum parametro de identificação da impressora.
            /// </summary>
            public bool Printer { get; private set; }
            
            /// <summary>
            /// Obtém se o protocolo informado na inicialização tratou as informações do print realizado.
            /// </summary>
            /// <param name="commandLine">Tratamento dos argumentos recebidos na inicialização.</param>
            private bool GetPrinterInfo(CommandLine commandLine)
            {
                var printerProtocolCommand = String.Format("{0}/printer", PROTOCOL_HANDLER_IDENTIFIER);
                try
                {
                    // An argument matches after its trailing slashes are removed, so one ending in
                    // /printer/ or /printer// also counts, in any letter case; a single match is
                    // enough.
                    return commandLine.Arguments.Where(p => p.TrimEnd('/').Equals(printerProtocolCommand, StringComparison.InvariantCultureIgnoreCase)).Any();
                }
                catch (Exception ex)
                {
                    // Tagging the warning with the selected instance name reads
                    // Instances.InstancesLoad, which loads Instances.xml if that has not happened
                    // yet.
                    Log.WriteWarning(Instances.InstancesLoad.InstanceSelected.InstanceName, String.Format("Received invalid printer data. Error: {0}", ex.Message));
                }
                return false;
            }

            /// <summary>
            /// Obtém o parametro POST para autenticar o usuário.
            /// </summary>
            public PostDefinition Post { get; private set; }

            /// <summary>
            /// Obtém os parametros para o Logon de um usuário.
            /// </summary>
            /// <param name="commandLine">Tratamento dos argumentos recebidos na inicialização.</param>
            /// <returns>Dados do POST.</returns>
            private PostDefinition GetPostInfo(CommandLine commandLine)
            {
                try
                {
                    // The payload starts right after the r= query key; nothing else in the query
                    // string is parsed.
                    var postProtocolCommand = String.Format("{0}/post/?r=", PROTOCOL_HANDLER_IDENTIFIER);
                    // Only the first matching argument is used; any later post commands are
                    // ignored.
                    var postArgument = commandLine.Arguments.Where(p => p.StartsWith(postProtocolCommand, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();
                    if (postArgument != null && postArgument.Length > 0)
                    {
                        postArgument = postArgument.Substring(postProtocolCommand.Length);
                        // URL decoding must come before Base64 decoding because the payload
                        // arrives percent-encoded; UrlDecode also turns a literal + into a space,
                        // so a + in the Base64 text has to arrive as %2B.
                        postArgument = HttpUtility.UrlDecode(postArgument);
                        // FromBase64String yields the JSON text, which Json.NET maps onto
                        // PostDefinition; malformed Base64 or JSON throws into the catch below.
                        return JsonConvert.DeserializeObject<PostDefinition>(postArgument.FromBase64String());
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteWarning(Instances.InstancesLoad.InstanceSelected.InstanceName,String.Format("Received invalid post data. Error: {0}", ex.Message));
                }
                // Post is null both when no post command was given and when it could not be
                // decoded.
                return null;
            }
            #endregion
        }

        /// <summary>
        /// Tratamento dos parametros para atualização automática
        /// </summary>
        internal class HandlerAutomaticUpdate
        {
            #region Campos

            private CommandLine _commandLine;

            #endregion

            #region Construtores
            /// <summary>
            /// Inicializa a classe <see cref="HandlerAutomaticUpdate"/>.
            /// </summary>
            /// <param name="commandLine">Tratamento dos argumentos recebidos na inicialização.</param>
            public HandlerAutomaticUpdate(CommandLine commandLine)
            {
                _commandLine = commandLine;
                try
                {
                    // O serviço de atualização grava a versão na primeira linha e as alterações nas seguintes.
                    var file = Instances.ApplicationUpdateNotificationFile;
                    // Without the file, all three properties keep their defaults: false, null and
                    // null.
                    if (System.IO.File.Exists(file))
                    {
                        var lines = System.IO.File.ReadAllLines(file);
                        // An empty file still means no update, with Version null and Changes an
                        // empty string.
                        IsNewVersionAvailable = lines.Length > 0;
                        Version = lines.FirstOrDefault();
                        // Example: lines v, a, b give Version v and Changes a and b joined by
                        // Environment.NewLine.
                        Changes = String.Join(Environment.NewLine, lines.Skip(1));
                    }
                }
                catch (Exception ex)
                {
                    // Logged with an empty instance name, so this path does not read the selected
                    // instance.
                    Log.WriteWarning(String.Empty, String.Format("Unable to read the update notification. Error: {0}", ex.Message));
                }
            }

            /// <summary>
            /// Inicializa a classe <see cref="HandlerAutomaticUpdate"/>.
            /// </summary>
            /// <param name="updateAvailable">Informa se tem atualização disponível.</param>
            /// <param name="updateVersion">Versão do arquivos que serão atualizados.</param>
            /// <param name="updateChanges">Alterações que ocorreram.</param>
            public HandlerAutomaticUpdate(bool updateAvailable, string updateVersion, string updateChanges)
            {
                // Takes the update state as given, without reading the notification file or any
                // arguments.
                IsNewVersionAvailable = updateAvailable;
                Version = updateVersion;
                Changes = updateChanges;
            }
            #endregion

            #region Propriedades
            /// <summary>
            /// All three are publicly settable, and nothing here keeps them consistent with one
            /// another.
            /// </summary>
            public bool IsNewVersionAvailable { get; set; }
            public string Version { get; set; }
            public string Changes { get; set; }
            #endregion
        }
        #endregion
    }
}
