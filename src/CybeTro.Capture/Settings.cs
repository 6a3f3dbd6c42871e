/*
 * Holds the per-instance configuration of the capture client as one XML-serializable object graph,
 * and keeps one shared copy for the whole process. Instance loads the file of the instance
 * selected in Instances the first time it is read. Load can also be called directly, and it
 * replaces the shared copy. Load and Save both build the file path from ApplicationPath and the
 * instance name, so both must get the same name. The nested classes group the settings into
 * sections, and each section sets its own defaults, so elements missing from the file keep usable
 * values.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using CybeTro.Capture.Core.Model;
using CybeTro.Capture.Core.Serialization;

namespace CybeTro.Capture
{
    /// <summary>
    /// Configurações de uma instância (portal): endereços, estação, envio, regras e dispositivos.
    /// Gravadas em <c>&lt;ApplicationPath&gt;\&lt;instância&gt;_Settings.xml</c>, que o serviço de atualização também lê.
    /// </summary>
    [Serializable]
    [XmlRoot("Settings")]
    public sealed class Settings
    {
        /// <summary>
        /// This is the copy that Instance returns. It is volatile, so a thread that sees it as
        /// non-null outside the lock also sees the fully built object. Load writes it directly, so
        /// every later Load changes what all callers of Instance receive.
        /// </summary>
        private static volatile Settings _instance;
        private static readonly object _syncRoot = new object();

        /// <summary>
        /// XmlSerializer runs this constructor before it applies the file's elements. Any value set
        /// here therefore remains whenever the file leaves out the matching element, and a new
        /// Settings never has null sections.
        /// </summary>
        public Settings()
        {
            ClientAddress = string.Empty;
            ClientUploadAddress = string.Empty;
            Station = new StationSettings();
            Upload = new UploadSettings();
            Rules = new RulesSettings();
            FraudModule = new FraudModuleSettings();
            ExtensionsPermitted = new FileFormatExtensionSettings();
            Printers = new PrinterInfo();
            Devices = new EODeviceList();
        }

        /// <summary>
        /// Obtém as configurações da instância selecionada.
        /// </summary>
        public static Settings Instance
        {
            get
            {
                // The outer check skips the lock once the settings are loaded. The inner check
                // stops a thread that was waiting on the lock from reading the file a second time.
                if (_instance == null)
                {
                    lock (_syncRoot)
                    {
                        if (_instance == null)
                            Load(Instances.InstancesLoad.InstanceSelected.InstanceName);
                    }
                }
                return _instance;
            }
        }

        /// <summary>
        /// Obtém o caminho da pasta da aplicação.
        /// </summary>
        public static string ApplicationPath
        {
            get { return Instances.ApplicationPath; }
        }

        /// <summary>
        /// Carrega as configurações da instância, ou configurações novas quando o arquivo não existe.
        /// </summary>
        public static Settings Load(string instanceName)
        {
            // When the serializer returns null, a Settings with only constructor defaults is used
            // instead. Nothing is written to disk until Save is called.
            _instance = new XmlFileSerializer().Load<Settings>(GetFileName(instanceName)) ?? new Settings();
            return _instance;
        }

        /// <summary>
        /// Grava as configurações da instância.
        /// </summary>
        public bool Save(string instanceName)
        {
            // The folder is created first, so the write does not fail on a new installation, and
            // CreateDirectory does nothing if the folder already exists. The return value is the
            // serializer's success flag.
            Directory.CreateDirectory(ApplicationPath);
            return new XmlFileSerializer().Save(GetFileName(instanceName), this);
        }

        private static string GetFileName(string instanceName)
        {
            // The instance name becomes a prefix followed by an underscore. "Main" gives
            // "Main_Settings.xml", while a null or empty name gives plain "Settings.xml" in the
            // same folder.
            return Path.Combine(ApplicationPath, string.Format("{0}Settings.xml", string.IsNullOrEmpty(instanceName) ? string.Empty : instanceName + "_"));
        }

        /// <summary>
        /// Endereço do serviço de captura (RMWSCapture) do portal.
        /// </summary>
        public string ClientAddress { get; set; }

        /// <summary>
        /// Endereço do serviço de envio de arquivos (RMFileUploadWS) do portal.
        /// </summary>
        public string ClientUploadAddress { get; set; }

        public string ClientURL { get; set; }
        public string ClientUpdateAddress { get; set; }
        public string ClientUpdateRepositoryAddress { get; set; }
        public string OnlineNewsTipsAddress { get; set; }
        public string OnlineChatSAC { get; set; }
        public bool SSOEnabled { get; set; }
        public string SSOURL { get; set; }
        public string PlatformAuthURL { get; set; }
        public string PlatformAuthAud { get; set; }
        public string PlatformAuthISS { get; set; }
        public string PlatformAuthSub { get; set; }
        public string PlatformAuthTenantID { get; set; }

        public StationSettings Station { get; set; }
        public UploadSettings Upload { get; set; }
        public RulesSettings Rules { get; set; }
        public FraudModuleSettings FraudModule { get; set; }
        public FileFormatExtensionSettings ExtensionsPermitted { get; set; }
        public PrinterInfo Printers { get; set; }

        /// <summary>
        /// Dispositivos de captura encontrados nesta estação.
        /// </summary>
        public EODeviceList Devices { get; set; }

        /// <summary>
        /// Parâmetros de inicialização do programa.
        /// </summary>
        [XmlIgnore]
        internal CommandLineHandler Commands { get; set; }

        /// <summary>
        /// Estação registrada no portal.
        /// </summary>
        [Serializable]
        public class StationSettings
        {
            public StationSettings()
            {
                // Text fields start as empty strings rather than null, and Id starts at 0 until a
                // station is stored.
                LocationCode = string.Empty;
                LocationName = string.Empty;
                ScannerIP = string.Empty;
            }

            public long Id { get; set; }
            public string LocationCode { get; set; }
            public string LocationName { get; set; }
            public string ScannerIP { get; set; }
        }

        /// <summary>
        /// Envio dos lotes: intervalos em segundos, PieceDelta em milissegundos, PieceFactor (bloco) em KB,
        /// tamanhos de alerta em bytes.
        /// </summary>
        [Serializable]
        public class UploadSettings
        {
            public enum SizeAlertMode
            {
                Off,
                Warn,
                Block
            }

            public UploadSettings()
            {
                // Defaults in the units given above: an upload interval of 60 s, a batch creation
                // timeout of 120 s, 512 KB pieces with a delay of 0 ms, and size alerts set to
                // Off.
                UploadInterval = 60;
                BatchCreationTimeout = 120;
                PieceFactor = 512;
                PieceDelta = 0;
                MaxLocalCount = 100;
                MaxErrorCount = 5;
                AlertErrorThreshold = 5;
                DocumentSizeAlertMode = SizeAlertMode.Off;
                // 10 * 1024 * 1024 is 10,485,760 bytes per document, and 1024 * 1024 is 1,048,576
                // bytes per page.
                DocumentSizeAlertThreshold = 10 * 1024 * 1024;
                DocumentPageSizeAlertThreshold = 1024 * 1024;
            }

            public int UploadInterval { get; set; }
            public int BatchCreationTimeout { get; set; }
            public int PieceFactor { get; set; }
            public int PieceDelta { get; set; }
            public int MaxLocalCount { get; set; }
            public int MaxErrorCount { get; set; }
            public int AlertErrorThreshold { get; set; }
            public SizeAlertMode DocumentSizeAlertMode { get; set; }
            public long DocumentSizeAlertThreshold { get; set; }
            public long DocumentPageSizeAlertThreshold { get; set; }
            public bool PostProcessExternalImages { get; set; }
        }

        /// <summary>
        /// O que o portal permite ao usuário nesta instância.
        /// </summary>
        [Serializable]
        public class RulesSettings
        {
            /// <summary>
            /// No constructor sets these flags, so every rule the file leaves out stays false.
            /// </summary>
            public bool AllowMultipleLocations { get; set; }
            public bool AllowCustomPostDefinitions { get; set; }
            public bool AllowReportButton { get; set; }
            public bool AllowPortalButton { get; set; }
            public bool AllowBiometryButton { get; set; }
            public bool AllowHelpButton { get; set; }
            public bool AllowChatButton { get; set; }
            public bool AllowOptionButton { get; set; }
            public bool AllowAttachments { get; set; }
            public bool AllowColorScan { get; set; }
            public bool AllowBWScan { get; set; }
            public bool AllowGrayScan { get; set; }
            public bool AllowWebCam { get; set; }
            public bool AllowFingerprint { get; set; }
            public bool AllowStickyBetweenClasses { get; set; }
        }

        /// <summary>
        /// Acesso à API de biometria.
        /// </summary>
        [Serializable]
        public class FraudModuleSettings
        {
            /// <summary>
            /// No constructor runs here either, so elements missing from the file leave the strings
            /// null and TokenTimeToExpire at 0.
            /// </summary>
            public string ClientURL { get; set; }
            public string ApiKey { get; set; }
            public string XLogin { get; set; }
            public string XPassword { get; set; }
            public int TokenTimeToExpire { get; set; }
            public string APIVersion { get; set; }
            public string BioPrivateKey { get; set; }
        }

        /// <summary>
        /// Extensões de arquivo aceitas (Value verdadeiro), a partir do texto do portal
        /// "ext;ext=false;...".
        /// </summary>
        [Serializable]
        public class FileFormatExtensionSettings : List<FileFormatExtension>
        {
            public FileFormatExtensionSettings()
            {
            }

            /// <summary>
            /// Entries are split on ';' or ',', empty entries are dropped, and each entry is then
            /// split on '='. The key is trimmed, loses any leading dots and asterisks, and is
            /// lower-cased. A bare key counts as allowed. Otherwise the text after the first '='
            /// goes through bool.Parse, which throws FormatException on anything other than true or
            /// false. For example, "pdf; .TIF=False,*.jpg" gives pdf=true, tif=false, jpg=true, and
            /// a null string gives an empty list.
            /// </summary>
            public FileFormatExtensionSettings(string allowedExtensions)
            {
                foreach (string item in (allowedExtensions ?? string.Empty).Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string[] pair = item.Split('=');
                    Add(new FileFormatExtension(pair[0].Trim().TrimStart('.', '*').ToLowerInvariant(), pair.Length < 2 || bool.Parse(pair[1].Trim())));
                }
            }
        }

        [Serializable]
        public class FileFormatExtension
        {
            public FileFormatExtension()
            {
            }

            public FileFormatExtension(string key, bool value)
            {
                Key = key;
                Value = value;
            }

            /// <summary>
            /// Key and Value are written as attributes of each item element.
            /// </summary>
            [XmlAttribute]
            public string Key { get; set; }

            [XmlAttribute]
            public bool Value { get; set; }
        }

        /// <summary>
        /// Impressora virtual da qual os arquivos impressos são importados.
        /// </summary>
        [Serializable]
        public class PrinterInfo
        {
            public enum PrinterDeviceInfo
            {
                NovaPDF,
                ActMask
            }

            public PrinterInfo()
            {
                // The default folder is <ApplicationPath>/Printer/<current user name>, built with
                // the platform separator, so each user of the machine gets a separate folder. This
                // also runs during deserialization, and a FilesPath in the file then replaces it.
                FilesPath = Path.Combine(ApplicationPath, "Printer" + Path.DirectorySeparatorChar + Environment.UserName);
            }

            public string FilesPath { get; set; }
            public PrinterDeviceInfo Info { get; set; }
        }
    }
}
