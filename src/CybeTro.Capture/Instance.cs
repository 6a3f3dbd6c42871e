/*
 * Holds one saved instance entry, made of its name, client address and station settings, as a
 * plain data object that Instances keeps in its list and serializes to XML.
 */
namespace CybeTro.Capture
{
    /// <summary>
    /// Classe que recebe dados para serem salvos de uma instância.
    /// </summary>
    public sealed class Instance
    {
        #region Construtores

        /// <summary>
        /// Inicializa a classe <see cref="Instance"/>.
        /// </summary>
        public Instance()
        {
            // Names start as empty strings rather than null, because Instances.Insert treats an
            // empty InstanceName as a new entry to fill in and add.
            InstanceName = string.Empty;
            ClientAddress = string.Empty;
            // Station is never null after construction, so Insert can compare Station.Id directly.
            Station = new Settings.StationSettings();            
        }

        #endregion

        #region Propriedades

        /// <summary>
        /// Obtém ou define o nome da instância.
        /// </summary>
        /// <value>
        /// O nome da instância.
        /// </value>
        public string InstanceName { get; set; }

        /// <summary>
        /// Obtém ou define o endereço cliente da instância.
        /// </summary>
        /// <value>
        /// O endereço cliente da instância.
        /// </value>
        public string ClientAddress { get; set; }

        /// <summary>
        /// Obtém ou define as configurações da estação conectada.
        /// </summary>
        public Settings.StationSettings Station { get; set; }
        #endregion

        #region Atributos

        /// <summary>
        /// Sincronização para usar o Singleton.
        /// </summary>
        private static object _syncRoot = new object();

        #endregion
    }
}
