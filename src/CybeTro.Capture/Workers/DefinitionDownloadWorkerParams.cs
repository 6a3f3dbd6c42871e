using System;
using System.Security;
using System.Xml.Serialization;
using CybeTro.Capture.Core.Async.Worker;
using CybeTro.Capture.Core.Globalization;
using CybeTro.Capture.Core.Log;
using CybeTro.Capture.Core.Model;
using CybeTro.Capture.Data;

namespace CybeTro.Capture.Workers
{
    /// <summary>
    /// Input parameters for the <see cref="DefinitionDownloadWorker"/>.
    /// </summary>
    internal class DefinitionDownloadWorkerInputParams : WorkerSecureInputParams
    {

        /// <summary>
        /// Gets or sets the download previously downloaded definition status module settings folder.
        /// </summary>
        /// <value>
        /// The download previously downloaded definition status module settings folder.
        /// </value>
        public String SettingsFolder { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="DefinitionDownloadWorkerInputParams"/> class.
        /// </summary>
        /// <param name="url">The base URL for the forms service in format <b>scheme://domain:port</b>.</param>
        /// <param name="settingsFolder">The download previously downloaded definition status module settings folder.</param>
        public DefinitionDownloadWorkerInputParams(String url, String settingsFolder)
            : this(url, String.Empty, new SecureString(), settingsFolder)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DefinitionDownloadWorkerInputParams"/> class.
        /// </summary>
        /// <param name="url">The base URL for the forms service in format <b>scheme://domain:port</b>.</param>
        /// <param name="userName">Name of the BASIC authentication <b>user</b>.</param>
        /// <param name="userPassword">BASIC authentication <b>user</b> password.</param>
        /// <param name="settingsFolder">The download previously downloaded definition status module settings folder.</param>
        public DefinitionDownloadWorkerInputParams(String url, String userName, SecureString userPassword, String settingsFolder)
            : base(url)
        {
            // The short constructor supplies an empty user name and an empty SecureString, so
            // callers without credentials still get non-null values.
            this.UserName = userName;
            this.UserPassword = userPassword;
            this.SettingsFolder = settingsFolder;
        }
    }

    /// <summary>
    /// Result of the <see cref="DefinitionDownloadWorker"/>.
    /// </summary>
    internal class DefinitionDownloadWorkerResult : IWorkerResult
    {
        /// <summary>
        /// Gets the definitions.
        /// </summary>
        /// <value>
        /// The definitions.
        /// </value>
        public CybeTro.Capture.Data.Definition Definitions
        {
            // The definitions are set only through the constructors.
            get;
            private set;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DefinitionDownloadWorkerResult"/> class.
        /// </summary>
        public DefinitionDownloadWorkerResult()
            : this(new CybeTro.Capture.Data.Definition())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DefinitionDownloadWorkerResult"/> class.
        /// </summary>
        /// <param name="definitions">List of downloaded definitions.</param>
        public DefinitionDownloadWorkerResult(CybeTro.Capture.Data.Definition definitions)
        {
            this.Definitions = definitions;
        }
    }

    /* -------------------------------------- */
    // Temporales para mentener la compatibilidad hacia atrás
    /* -------------------------------------- */

    /// <summary>
    /// Represents a delivery protocols.
    /// </summary>
    [XmlRoot("DeliveryProtocol"), Serializable]
    public class DefinitionDownloadDeliveryProtocolTemp
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DefinitionDownloadDeliveryProtocolTemp"/> class.
        /// </summary>
        public DefinitionDownloadDeliveryProtocolTemp()
        {
            // The list is created in the constructor, so a document with no Classes element
            // deserializes to an empty list.
            this.Classes = new EODeliveryProtocolList();
        }

        /// <summary>
        /// Gets or sets the protocols in the request.
        /// </summary>
        /// <value>
        /// The protocols.
        /// </value>
        [XmlArray("Classes")]
        [XmlArrayItem("Class", typeof(EODeliveryProtocol))]
        public EODeliveryProtocolList Classes
        {
            get;
            set;
        }
    }
}
