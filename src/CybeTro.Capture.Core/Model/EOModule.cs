/*
 * Describes a module by id, name and url, XML-serialised under Module, with EOModuleList as the
 * Modules collection. Each setter calls NotifyPropertyChanged only when the value changes.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace CybeTro.Capture.Core.Model
{
    /// <summary>
    /// A portal module the user may open, by name and address.
    /// </summary>
    [Serializable]
    [XmlRoot("Module")]
    public class EOModule : EntityObjectBase
    {
        private int _id;
        private string _name;
        /// <summary>
        /// The url is held as a plain string; nothing here parses or validates it.
        /// </summary>
        private string _url;

        /// <summary>
        /// Used for XML deserialization.
        /// </summary>
        public EOModule()
            : this(0, string.Empty, string.Empty)
        {
        }

        /// <summary>
        /// Stores all three values unchecked; the parameterless form uses 0 and empty strings.
        /// </summary>
        public EOModule(int id, string name, string url)
        {
            _id = id;
            _name = name;
            _url = url;
        }

        public int Id
        {
            get { return _id; }
            set
            {
                if (_id != value)
                {
                    _id = value;
                    this.NotifyPropertyChanged("Id");
                }
            }
        }

        public string Name
        {
            get { return _name; }
            set
            {
                if (_name != value)
                {
                    _name = value;
                    this.NotifyPropertyChanged("Name");
                }
            }
        }

        public string Url
        {
            get { return _url; }
            set
            {
                // String comparison by value, so null and empty differ and replacing one with the
                // other notifies.
                if (_url != value)
                {
                    _url = value;
                    this.NotifyPropertyChanged("Url");
                }
            }
        }
    }

    [Serializable]
    [XmlRoot("Modules")]
    public class EOModuleList : EntityObjectListBase<EOModule>
    {
        public EOModuleList()
        {
        }

        /// <summary>
        /// Passes the given list to the base class constructor.
        /// </summary>
        public EOModuleList(IList<EOModule> list)
            : base(list)
        {
        }
    }
}
