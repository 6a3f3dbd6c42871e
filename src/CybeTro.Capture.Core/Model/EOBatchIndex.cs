/*
 * Holds one index value of a batch with id, code, name and value, XML-serialised under the
 * BatchIndex root. Every setter compares before storing and calls NotifyPropertyChanged only on a
 * real change, so assigning the current value again is silent.
 */
using System;
using System.Xml.Serialization;

namespace CybeTro.Capture.Core.Model
{
    /// <summary>
    /// The value of one index in a batch.
    /// </summary>
    [Serializable]
    [XmlRoot("BatchIndex")]
    public class EOBatchIndex : EntityObjectBase
    {
        private int _id;
        private string _code;
        private string _name;
        private string _value;

        /// <summary>
        /// Used for XML deserialization.
        /// </summary>
        public EOBatchIndex()
            : this(0, string.Empty, string.Empty, string.Empty)
        {
        }

        /// <summary>
        /// Stores the arguments as given without checks. The parameterless form passes id 0 and
        /// empty strings, so a fresh instance holds no null string until null is assigned.
        /// </summary>
        public EOBatchIndex(int id, string code, string name, string value)
        {
            _id = id;
            _code = code;
            _name = name;
            _value = value;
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

        /// <summary>
        /// Value is compared as a string, so changing only letter case still counts as a change and
        /// notifies.
        /// </summary>
        public string Value
        {
            get { return _value; }
            set
            {
                if (_value != value)
                {
                    _value = value;
                    this.NotifyPropertyChanged("Value");
                }
            }
        }
    }
}
