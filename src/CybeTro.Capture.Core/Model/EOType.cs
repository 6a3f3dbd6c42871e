/*
 * Describes a document type by id, code, name, a Required flag and an EOTypeMode, and EOTypeList,
 * which serializes a set of types under a Types root element. Every setter calls
 * NotifyPropertyChanged only when the value actually changes. The shared Empty instance is built
 * through the same three-argument constructor, so it is Manual and not required.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace CybeTro.Capture.Core.Model
{
    /// <summary>
    /// A document type of a batch. Required types must hold files when captured; Manual types are
    /// chosen by the user, Classifier types are filled by classification.
    /// </summary>
    [Serializable]
    [XmlRoot("Type")]
    public class EOType : EntityObjectBase
    {
        private int _id;
        private string _code;
        private string _name;
        private bool _required;
        private EOTypeMode _mode;

        /// <summary>
        /// Used for XML deserialization.
        /// </summary>
        public EOType()
            : this(0, string.Empty, string.Empty)
        {
        }

        /// <summary>
        /// Code and name are stored as given, null included; only the parameterless constructor
        /// guarantees empty strings.
        /// </summary>
        public EOType(int id, string code, string name)
        {
            _id = id;
            _code = code;
            _name = name;
            // Neither flag is a constructor argument. Every new type, including one being read
            // from XML before its elements are applied, starts optional and Manual, and only the
            // setters change that.
            _required = false;
            _mode = EOTypeMode.Manual;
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

        public bool Required
        {
            get { return _required; }
            set
            {
                if (_required != value)
                {
                    _required = value;
                    this.NotifyPropertyChanged("Required");
                }
            }
        }

        public EOTypeMode Mode
        {
            get { return _mode; }
            set
            {
                // Enum values compare directly, so setting Mode to its current value sends no
                // notification.
                if (_mode != value)
                {
                    _mode = value;
                    this.NotifyPropertyChanged("Mode");
                }
            }
        }

        /// <summary>
        /// The type of files not classified yet.
        /// </summary>
        public static readonly EOType Empty = new EOType(0, string.Empty, string.Empty);
    }

    [Serializable]
    [XmlRoot("Types")]
    public class EOTypeList : EntityObjectListBase<EOType>
    {
        public EOTypeList()
        {
        }

        /// <summary>
        /// Hands the given list straight to the EntityObjectListBase constructor, with no checks of
        /// its own.
        /// </summary>
        public EOTypeList(IList<EOType> list)
            : base(list)
        {
        }
    }
}
