/*
 * Records one allowed combination of a source id, a class id and a type id, and
 * EOSourceClassTypeList, which serializes a set of them under a Combinations root element. Each
 * setter calls NotifyPropertyChanged on the base class only when the id actually changes.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace CybeTro.Capture.Core.Model
{
    /// <summary>
    /// Allows a type for a class captured from a source.
    /// </summary>
    [Serializable]
    [XmlRoot("SourceClassType")]
    public class EOSourceClassType : EntityObjectBase
    {
        /// <summary>
        /// These hold plain integers, and no check here ties them to an existing source, class or
        /// type; the parameterless constructor leaves all three at 0.
        /// </summary>
        private int _sourceId;
        private int _classId;
        private int _typeId;

        /// <summary>
        /// Used for XML deserialization.
        /// </summary>
        public EOSourceClassType()
            : this(0, 0, 0)
        {
        }

        public EOSourceClassType(int sourceId, int classId, int typeId)
        {
            _sourceId = sourceId;
            _classId = classId;
            _typeId = typeId;
        }

        public int SourceId
        {
            get { return _sourceId; }
            set
            {
                // Notification is skipped when the new id equals the old one, so assigning the
                // same value again triggers nothing.
                if (_sourceId != value)
                {
                    _sourceId = value;
                    this.NotifyPropertyChanged("SourceId");
                }
            }
        }

        public int ClassId
        {
            get { return _classId; }
            set
            {
                if (_classId != value)
                {
                    _classId = value;
                    this.NotifyPropertyChanged("ClassId");
                }
            }
        }

        public int TypeId
        {
            get { return _typeId; }
            set
            {
                if (_typeId != value)
                {
                    _typeId = value;
                    this.NotifyPropertyChanged("TypeId");
                }
            }
        }
    }

    [Serializable]
    [XmlRoot("Combinations")]
    public class EOSourceClassTypeList : EntityObjectListBase<EOSourceClassType>
    {
        public EOSourceClassTypeList()
        {
        }

        public EOSourceClassTypeList(IList<EOSourceClassType> list)
            : base(list)
        {
        }
    }
}
