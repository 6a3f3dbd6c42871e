/*
 * Keeps the list of known instances and which one is selected, as a lazily loaded process-wide
 * singleton stored in Instances.xml under the common application data folder. Selection goes
 * through InstanceSelectByInstanceName, or through ByClientAddress, which takes the name from the
 * first URL path segment. When the selection changes, Settings is reloaded for that name and given
 * the start-up Commands. Insert works the other way round: it derives the instance from
 * Settings.Instance.ClientAddress, creates or updates the entry, then saves both the list and that
 * instance's settings. Every public method swallows exceptions and reports success only as a bool,
 * and all of them act on InstancesLoad rather than on this.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CybeTro.Capture.Core;
using CybeTro.Capture.Core.Serialization;
using System.Xml.Serialization;

namespace CybeTro.Capture
{
    /// <summary>
    /// Classe para salvar serialização de instâncias.
    /// </summary>
    public sealed class Instances
    {
        #region Construtores

        /// <summary>
        /// Inicializa a classe <see cref="Instances"/>.
        /// </summary>
        private Instances()
        {
            // A new Instances starts with a blank selection and an empty list; Load falls back to
            // this when the serializer returns nothing.
            InstanceSelected = new Instance();
            InstanceList = new List<Instance>();
        }

        #endregion

        #region Propriedades estática

        /// <summary>
        /// Obtém o Singleton da Classe Instances.
        /// </summary>
        public static Instances InstancesLoad
        {
            get
            {
                // Double-checked locking: the outer test skips the lock once loaded, and the inner
                // test stops a thread that waited on the lock from loading the file a second time.
                if (_instances == null)
                {
                    lock (_syncRoot)
                    {
                        if (_instances == null)
                        {
                            // The first read anywhere triggers this file load, including reads
                            // made by path properties and log calls that use the selected instance
                            // name.
                            _instances = Instances.Load();
                        }
                    }
                }
                return _instances;
            }
        }
        #endregion

        #region Propriedades


        /// <summary>
        /// Instância selecionada
        /// </summary>
        [XmlIgnore]
        public Instance InstanceSelected { get; set; }

        /// <summary>
        /// Instâncias.
        /// </summary>
        [XmlElement(ElementName = "Instances")]
        public List<Instance> InstanceList { get; set; }


        /// <summary>
        /// Obtém o caminho da pasta da aplicação.
        /// </summary>
        [XmlIgnore]
        public static string ApplicationPath
        {
            get
            {
                // Machine-wide folder shared by all users: the common application data folder plus
                // a fixed vendor and product subfolder, where Instances.xml is kept.
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Northwind Labs" + Path.DirectorySeparatorChar + "CybeTro Capture");
            }
        }

        /// <summary>
        /// Obtém o caminho da pasta de serviço da aplicação.
        /// </summary>
        [XmlIgnore]
        public static string ApplicationProfilesPath
        {
            get
            {
                // Per-user roaming folder ending in the selected instance name; with nothing
                // selected the name is empty and the path stops at the product folder.
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Northwind Labs" + Path.DirectorySeparatorChar + "CybeTro Capture" + Path.DirectorySeparatorChar + InstancesLoad.InstanceSelected.InstanceName);
            }
        }

        /// <summary>
        /// Obtém o caminho da pasta de serviço da aplicação para armazenar arquivos de impressora.
        /// </summary>
        [XmlIgnore]
        [Obsolete("Usar a propriedade Settings.Instance.Printers.FilesPath")]
        public static string ApplicationPrinterFilesPath
        {
            get
            {
                return Path.Combine(Settings.ApplicationPath, "Printer" + Path.DirectorySeparatorChar + Environment.UserName);
            }
        }

        /// <summary>
        /// Obtém o caminho da pasta de arquivos do programa de atualização [LOCAL].
        /// </summary>
        [XmlIgnore]
        internal static string ApplicationUpdateLocalProgramPath
        {
            get
            {
                return Path.Combine(Settings.ApplicationPath, "UpdateUI");
            }
        }

        /// <summary>
        /// Obtém o caminho do arquivo de notificação de arquivos do programa de atualização [DAT].
        /// </summary>
        [XmlIgnore]
        public static string ApplicationUpdateNotificationFile
        {
            get
            {
                return Path.Combine(Settings.ApplicationPath, "Update.dat");
            }
        }


        /// <summary>
        ///  Seleciona a instancia corrente pelo endereço do cliente
        /// </summary>
        /// <param name="instanceClientAddress">Client Address</param>
        /// <returns>Retorna falso se não localizar a instancia</returns>
        public bool InstanceSelectByClientAddress(string instanceClientAddress)
        {
            bool response = false;

            try
            {
                Uri clientUri = null;
                // If the address is not absolute, TryCreate leaves clientUri null and the next
                // line throws, which the catch turns into false.
                Uri.TryCreate(instanceClientAddress, UriKind.Absolute, out clientUri);
                // Segments[1] is the first path segment with its slash: for path /alpha/login the
                // segments are /, alpha/ and login, so the name is alpha; an address with no path
                // segment throws and yields false.
                response = this.InstanceSelectByInstanceName(clientUri.Segments[1].TrimEnd('/'));
            }
            catch
            {
            }

            return response;
        }

        /// <summary>
        /// Seleciona a instancia corrente pelo nome da instancia
        /// </summary>
        /// <param name="instanceName">Nome da instância</param>
        /// <returns>Retorna falso se não localizar a instancia</returns>
        public bool InstanceSelectByInstanceName(string instanceName)
        {
            bool response = false;

            try
            {
                // When the name is already selected, it returns true without reloading Settings.
                if (InstancesLoad.InstanceSelected.InstanceName == instanceName)
                {
                    response = true;
                }
                else
                {
                    // The selection is blanked before the search, so an unknown name leaves an
                    // empty selection rather than the previous one.
                    InstancesLoad.InstanceSelected = new Instance();
                    Instance instance = InstancesLoad.InstanceList.FirstOrDefault(x => x.InstanceName == instanceName);
                    if (instance != null)
                    {
                        // Settings is then reloaded for this name, and only after that does
                        // Settings.Instance receive the start-up Commands, so they land on the
                        // settings object that is current after the reload.
                        InstancesLoad.InstanceSelected = instance;

                        // Refaz o load das configurações para tudo apontar para a nova instância
                        Settings.Load(InstancesLoad.InstanceSelected.InstanceName);


                        // Aponta os comandos de inicialização para a instância correta.
                        Settings.Instance.Commands = InstancesLoad.Commands;
                        response = true;
                    }
                }

            }
            catch
            {
            }
            // False covers both an unknown name and an exception during the settings reload; in
            // the latter case the new selection stays in place.
            return response;
        }

        /// <summary>
        /// Sobe as configurações para lista
        /// </summary>
        /// <returns>Retorna falso se não subir as configurações</returns>
        public bool Insert()
        {
            bool response = false;

            try
            {
                Uri clientUri = null;
                // The instance name comes from the first path segment of the configured client
                // address, as in InstanceSelectByClientAddress; a relative or path-less address
                // throws and Insert returns false.
                Uri.TryCreate(Settings.Instance.ClientAddress, UriKind.Absolute, out clientUri);
                string instanceName = clientUri.Segments[1].TrimEnd('/');

                bool incluir = false;
                // Looks up an existing entry by name; when none exists FirstOrDefault gives null,
                // which is replaced next by a blank Instance.
                InstancesLoad.InstanceSelected = InstancesLoad.InstanceList.FirstOrDefault(x => x.InstanceName == instanceName);
                if (InstancesLoad.InstanceSelected == null)
                {
                    InstancesLoad.InstanceSelected = new Instance();
                }

                // Only a blank Instance has an empty name, so this branch marks a new entry that
                // is added to the list below.
                if (InstancesLoad.InstanceSelected.InstanceName == "")
                {
                    incluir = true;
                    InstancesLoad.InstanceSelected.InstanceName = clientUri.Segments[1].TrimEnd('/');
                    // For an address without a query, removing AbsolutePath from AbsoluteUri
                    // leaves scheme, host and port, and /name is then appended, so a deeper page
                    // address is stored as the site root followed by the instance name.
                    InstancesLoad.InstanceSelected.ClientAddress = clientUri.AbsoluteUri.Replace(clientUri.AbsolutePath, "") + "/" + InstancesLoad.InstanceSelected.InstanceName;
                }

                // Dados da estação
                if (InstancesLoad.InstanceSelected.Station.Id != Settings.Instance.Station.Id)
                {
                    // Station data is copied only when the Id differs; a changed location or
                    // scanner IP under the same Id is not copied.
                    InstancesLoad.InstanceSelected.Station.Id = Settings.Instance.Station.Id;
                    InstancesLoad.InstanceSelected.Station.LocationCode = Settings.Instance.Station.LocationCode;
                    InstancesLoad.InstanceSelected.Station.LocationName = Settings.Instance.Station.LocationName;
                    InstancesLoad.InstanceSelected.Station.ScannerIP = Settings.Instance.Station.ScannerIP;
                }
                
                // Insiro dentro da lista do singleton
                if (incluir == true) InstancesLoad.InstanceList.Add(InstancesLoad.InstanceSelected);

                // Salvo as instâncias
                InstancesLoad.Save();

                // Salvo as configurações da instância
                Settings.Instance.Save(InstancesLoad.InstanceSelected.InstanceName);
                // Reached only when nothing above threw; an exception returns false and leaves any
                // in-memory changes made so far in place.
                response = true;
            }
            catch
            {

            }
            return response;
        }


        /// <summary>
        /// Salva os dados da Instância.
        /// </summary>
        public bool Save()
        {
            // Always writes the singleton, not this object, to Instances.xml in ApplicationPath,
            // and passes on the serializer's result.
            return new XmlFileSerializer().Save(Path.Combine(Instances.ApplicationPath, "Instances.xml"), Instances.InstancesLoad);
        }

        /// <summary>
        /// Carrega as instâncias.
        /// </summary>
        private static Instances Load()
        {
            // Carrega as instâncias
            var instances = new XmlFileSerializer().Load<Instances>(Path.Combine(Instances.ApplicationPath, "Instances.xml"));

            // Se carregou o arquivo de instâncias retorna, caso contrário cria uma instância.
            if (instances != null)
            {
                return instances;
            }
            else
            {
                // A null from the serializer gives an empty Instances with a blank selection,
                // which the next Save writes out.
                return new Instances();
            }
        }

        #endregion

        #region Campos

        /// <summary>
        /// Tratamento dos parametros de execução.
        /// </summary>
        [XmlIgnore]
        internal CommandLineHandler Commands { get; set; }

        /// <summary>
        /// Sincronização para usar o Singleton.
        /// </summary>
        private static object _syncRoot = new Object();

        /// <summary>
        /// Variável estática que mantem a instância.
        /// </summary>
        private static volatile Instances _instances;
        #endregion
    }
}
