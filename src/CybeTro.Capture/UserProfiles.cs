/*
 * Keeps the user profiles of the selected instance on disk and in memory. UserProfiles is a lazily
 * loaded singleton for the shared UserProfiles.xml. GetUserProfile caches one UserProfile per user
 * name and loads it, on first request, from that user's folder under
 * Instances.ApplicationProfilesPath. Each profile is stored as Profile.xml plus Definitions.xml,
 * and Save writes both. Reset drops the singleton and the cache; until it is called, both keep
 * serving objects read from the earlier path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using CybeTro.Capture.Core.Model;
using CybeTro.Capture.Core.Serialization;
using CybeTro.Capture.Data;

namespace CybeTro.Capture
{
    /// <summary>
    /// Perfis dos usuários da instância selecionada, em <see cref="Instances.ApplicationProfilesPath"/>:
    /// <c>UserProfiles.xml</c> guarda o último usuário, o idioma e o tema; cada usuário tem uma pasta
    /// com o seu perfil, as suas definições e as pastas de captura e de lotes.
    /// </summary>
    [Serializable]
    [XmlRoot("UserProfiles")]
    public sealed class UserProfiles
    {
        private static volatile UserProfiles _instance;
        private static readonly object _syncRoot = new object();
        /// <summary>
        /// The cache ignores case, so "Ana" and "ANA" return the same object. The spelling used on
        /// the first request decides the folder that Load reads. Access is guarded by _syncRoot.
        /// </summary>
        private static readonly Dictionary<string, UserProfile> _profiles = new Dictionary<string, UserProfile>(StringComparer.InvariantCultureIgnoreCase);

        public UserProfiles()
        {
            LastLoggedUser = string.Empty;
            Locale = "pt-BR";
            SkinTheme = string.Empty;
        }

        public static UserProfiles Instance
        {
            get
            {
                // This uses the same double-checked load as Settings.Instance.
                if (_instance == null)
                {
                    lock (_syncRoot)
                    {
                        if (_instance == null)
                            _instance = new XmlFileSerializer().Load<UserProfiles>(FileName) ?? new UserProfiles();
                    }
                }
                return _instance;
            }
        }

        /// <summary>
        /// Esquece os perfis carregados, para que sejam lidos da instância selecionada.
        /// </summary>
        public static void Reset()
        {
            lock (_syncRoot)
            {
                // Both are cleared under the lock that Instance and GetUserProfile also take. The
                // next access reads the files again, so unsaved changes in the dropped objects are
                // lost.
                _instance = null;
                _profiles.Clear();
            }
        }

        private static string FileName
        {
            get { return Path.Combine(Instances.ApplicationProfilesPath, "UserProfiles.xml"); }
        }

        public string LastLoggedUser { get; set; }
        public string Locale { get; set; }
        public string SkinTheme { get; set; }

        /// <summary>
        /// Perfil do último usuário que entrou.
        /// </summary>
        [XmlIgnore]
        public UserProfile ActiveProfile
        {
            // When LastLoggedUser is empty, the profile folder becomes the profiles folder itself.
            get { return GetUserProfile(LastLoggedUser); }
        }

        /// <summary>
        /// Obtém o perfil do usuário, criando as suas pastas na primeira vez.
        /// </summary>
        public static UserProfile GetUserProfile(string userName)
        {
            lock (_syncRoot)
            {
                UserProfile profile;
                // A user seen for the first time is loaded or created and then cached. Later calls
                // return that same object, so changes to it are visible to every caller. A null
                // userName makes the dictionary throw ArgumentNullException.
                if (!_profiles.TryGetValue(userName, out profile))
                {
                    profile = UserProfile.Load(userName);
                    _profiles[userName] = profile;
                }
                return profile;
            }
        }

        public bool Save()
        {
            Directory.CreateDirectory(Instances.ApplicationProfilesPath);
            return new XmlFileSerializer().Save(FileName, this);
        }
    }

    /// <summary>
    /// Perfil de um usuário: local, opções, definições baixadas e pastas.
    /// </summary>
    [Serializable]
    [XmlRoot("UserProfile")]
    public sealed class UserProfile
    {
        /// <summary>
        /// The lock is static, so one lock serializes the key counters of all profiles.
        /// </summary>
        private static readonly object _keyLock = new object();

        public UserProfile()
        {
            UserName = string.Empty;
            LocationCode = string.Empty;
            Options = new UserOptions();
            Definitions = new Definition();
        }

        public string UserName { get; set; }
        public string LocationCode { get; set; }

        /// <summary>
        /// Último número usado como chave de lote.
        /// </summary>
        public long KeyIdentity { get; set; }

        public UserOptions Options { get; set; }

        [XmlIgnore]
        public Definition Definitions { get; set; }

        [XmlIgnore]
        public string ProfileFolder
        {
            get { return Path.Combine(Instances.ApplicationProfilesPath, UserName); }
        }

        /// <summary>
        /// Each getter creates its directory on every read. For example, ImageQueueFolder for user
        /// "ana" gives &lt;ApplicationProfilesPath&gt;/ana/Queue.
        /// </summary>
        [XmlIgnore] public string ImageCaptureFolder { get { return Folder("Capture"); } }
        [XmlIgnore] public string ImagePickupFolder { get { return Folder("Pickup"); } }
        [XmlIgnore] public string ImagePrinterFolder { get { return Folder("Printer"); } }
        [XmlIgnore] public string ImageQueueFolder { get { return Folder("Queue"); } }
        [XmlIgnore] public string ImageProtocolFolder { get { return Folder("Protocol"); } }
        [XmlIgnore] public string ImageArchiveFolder { get { return Folder("Archive"); } }
        [XmlIgnore] public string ImageErrorFolder { get { return Folder("Error"); } }

        private string Folder(string name)
        {
            string folder = Path.Combine(ProfileFolder, name);
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// Próxima chave de lote do usuário; o contador é gravado a cada chamada.
        /// </summary>
        public long GetNextKeyIdentity()
        {
            lock (_keyLock)
            {
                // The increment and the save both happen inside the lock, so concurrent callers
                // get different values. If KeyIdentity is 41, this stores and returns 42. Save
                // also rewrites Definitions.xml.
                KeyIdentity++;
                Save();
                return KeyIdentity;
            }
        }

        public EODeviceScanner GetScannerDevice()
        {
            return GetDevice<EODeviceScanner>(Options.DefaultScannerDevice);
        }

        public EODeviceWebcam GetWebcamDevice()
        {
            return GetDevice<EODeviceWebcam>(Options.DefaultWebcamDevice);
        }

        public EODeviceFingerprint GetFingerprintDevice()
        {
            return GetDevice<EODeviceFingerprint>(Options.DefaultFingerprintDevice);
        }

        /// <summary>
        /// O dispositivo escolhido nas opções, ou o primeiro encontrado quando nenhum foi escolhido.
        /// </summary>
        private static T GetDevice<T>(string name) where T : EODevice
        {
            var devices = Settings.Instance.Devices.OfType<T>();
            // An empty name picks the first device of type T. A name that no device of that type
            // matches returns null, with no fallback.
            return string.IsNullOrEmpty(name) ? devices.FirstOrDefault() : devices.FirstOrDefault(d => d.Name == name);
        }

        internal static UserProfile Load(string userName)
        {
            string folder = Path.Combine(Instances.ApplicationProfilesPath, userName);
            var serializer = new XmlFileSerializer();
            // A missing Profile.xml gives a new profile with the requested name. An existing file
            // supplies its own UserName. Definitions is ignored in Profile.xml, so it comes from
            // its own file.
            var profile = serializer.Load<UserProfile>(Path.Combine(folder, "Profile.xml")) ?? new UserProfile { UserName = userName };
            profile.Definitions = serializer.Load<Definition>(Path.Combine(folder, "Definitions.xml")) ?? new Definition();
            return profile;
        }

        public bool Save()
        {
            Directory.CreateDirectory(ProfileFolder);
            var serializer = new XmlFileSerializer();
            // The && stops early: if Profile.xml is not written, Definitions.xml is not attempted
            // and the method returns false.
            return serializer.Save(Path.Combine(ProfileFolder, "Profile.xml"), this)
                && serializer.Save(Path.Combine(ProfileFolder, "Definitions.xml"), Definitions);
        }

        [Serializable]
        public class UserOptions
        {
            public UserOptions()
            {
                DefaultScannerDevice = string.Empty;
                DefaultWebcamDevice = string.Empty;
                DefaultFingerprintDevice = string.Empty;
                // Device names start empty, which GetDevice treats as a request for the first
                // device found.
                BatchScanPage = 1;
            }

            public string DefaultScannerDevice { get; set; }
            public string DefaultWebcamDevice { get; set; }
            public string DefaultFingerprintDevice { get; set; }
            public EODeviceSupportedFileTypes DocumentType { get; set; }
            public bool LoadDocumentImagesFromRemovableDrive { get; set; }
            public int BatchScanPage { get; set; }
        }
    }
}
