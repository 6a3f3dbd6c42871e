/*
 * Holds one capture source as an id, a code and a name, and EOSourceList, which serializes a set
 * of sources under its own root element. Each setter calls the base class's NotifyPropertyChanged
 * only when the stored value really changes.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace CybeTro.Capture.Core.Model
{
    /// <summary>
    /// A capture source (where the documents come from), by id, code and name.
    /// </summary>
    [Serializable]
    [XmlRoot("Source")]
    public class EOSource : EntityObjectBase
    {
        /// <summary>
        /// The parameterless constructor sets these to 0 and empty strings, so an element missing
        /// from the XML leaves 0 or an empty string rather than null.
        /// </summary>
        private int _id;
        private string _code;
        private string _name;

        /// <summary>
        /// Used for XML deserialization.
        /// </summary>
        public EOSource()
            : this(0, string.Empty, string.Empty)
        {
        }

        public EOSource(int id, string code, string name)
        {
            _id = id;
            _code = code;
            _name = name;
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

        public string Code
        {
            get { return _code; }
            set
            {
                // The != test compares string contents, so assigning an equal string sends no
                // notification, but a change between null and an empty string does notify.
                if (_code != value)
                {
                    _code = value;
                    this.NotifyPropertyChanged("Code");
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
    }

    [Serializable]
    [XmlRoot("Sources")]
    public class EOSourceList : EntityObjectListBase<EOSource>
    {
        public EOSourceList()
        {
        }

        public EOSourceList(IList<EOSource> list)
            : base(list)
        {
        }
    }
}
