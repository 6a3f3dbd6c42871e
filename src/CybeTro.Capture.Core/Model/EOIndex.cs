/*
 * Describes an index of a capture class and the collection of such indexes, XML-serialised under
 * the Index and Indexes roots. The constructor fixes the definition: code, type, mask, order,
 * size, flags and list box links. Mode and Value are not parameters and always start as
 * EOIndexMode.Default and an empty string. Every setter stores and calls NotifyPropertyChanged
 * with its property name only when the new value differs.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace CybeTro.Capture.Core.Model
{
    /// <summary>
    /// An index (field) of a capture class. DataType is one of the EOIndexDataType codes; Mode
    /// tells how the index is filled; Value holds what the user typed.
    /// </summary>
    [Serializable]
    [XmlRoot("Index")]
    public class EOIndex : EntityObjectBase
    {
        private int _id;
        private string _code;
        private string _name;
        /// <summary>
        /// Data type and format mask are free strings; nothing here checks them against a list of
        /// codes or validates the mask.
        /// </summary>
        private string _dataType;
        private string _formatMask;
        /// <summary>
        /// Order and size are plain ints without range checks; the parameterless constructor sets
        /// both to 0.
        /// </summary>
        private int _order;
        private int _size;
        private bool _isHidden;
        private bool _isRequired;
        private bool _isSticky;
        /// <summary>
        /// Ids of the list box and linked list box the index refers to. The parameterless
        /// constructor stores 0, and nothing here checks that such a list exists.
        /// </summary>
        private int _listBoxId;
        private int _linkedListBoxId;
        private bool _isEditableCapture;
        private EOIndexMode _mode;
        private string _value;

        /// <summary>
        /// Used for XML deserialization.
        /// </summary>
        public EOIndex()
            : this(0, string.Empty, string.Empty, string.Empty, string.Empty, 0, 0, false, false, false, 0, 0, false)
        {
        }

        /// <summary>
        /// Takes the thirteen definition values unchecked. Set Mode and Value afterwards through
        /// their properties if they must differ from Default and empty.
        /// </summary>
        public EOIndex(int id, string code, string name, string dataType, string formatMask, int order, int size, bool isHidden, bool isRequired, bool isSticky, int listBoxId, int linkedListBoxId, bool isEditableCapture)
        {
            _id = id;
            _code = code;
            _name = name;
            _dataType = dataType;
            _formatMask = formatMask;
            _order = order;
            _size = size;
            _isHidden = isHidden;
            _isRequired = isRequired;
            _isSticky = isSticky;
            _listBoxId = listBoxId;
            _linkedListBoxId = linkedListBoxId;
            _isEditableCapture = isEditableCapture;
            _mode = EOIndexMode.Default;
            _value = string.Empty;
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
        /// The stored string is compared by value, so a change of case alone counts as a change and
        /// notifies.
        /// </summary>
        public string DataType
        {
            get { return _dataType; }
            set
            {
                if (_dataType != value)
                {
                    _dataType = value;
                    this.NotifyPropertyChanged("DataType");
                }
            }
        }

        public string FormatMask
        {
            get { return _formatMask; }
            set
            {
                if (_formatMask != value)
                {
                    _formatMask = value;
                    this.NotifyPropertyChanged("FormatMask");
                }
            }
        }

        /// <summary>
        /// Order is stored only; nothing here sorts the indexes by it or keeps it unique within a
        /// class.
        /// </summary>
        public int Order
        {
            get { return _order; }
            set
            {
                if (_order != value)
                {
                    _order = value;
                    this.NotifyPropertyChanged("Order");
                }
            }
        }

        public int Size
        {
            get { return _size; }
            set
            {
                if (_size != value)
                {
                    _size = value;
                    this.NotifyPropertyChanged("Size");
                }
            }
        }

        /// <summary>
        /// IsHidden, IsRequired and IsSticky are independent flags; no rule here stops an index
        /// from being both hidden and required.
        /// </summary>
        public bool IsHidden
        {
            get { return _isHidden; }
            set
            {
                if (_isHidden != value)
                {
                    _isHidden = value;
                    this.NotifyPropertyChanged("IsHidden");
                }
            }
        }

        public bool IsRequired
        {
            get { return _isRequired; }
            set
            {
                if (_isRequired != value)
                {
                    _isRequired = value;
                    this.NotifyPropertyChanged("IsRequired");
                }
            }
        }

        public bool IsSticky
        {
            get { return _isSticky; }
            set
            {
                if (_isSticky != value)
                {
                    _isSticky = value;
                    this.NotifyPropertyChanged("IsSticky");
                }
            }
        }

        /// <summary>
        /// ListBoxId and LinkedListBoxId are stored independently; setting one never clears the
        /// other.
        /// </summary>
        public int ListBoxId
        {
            get { return _listBoxId; }
            set
            {
                if (_listBoxId != value)
                {
                    _listBoxId = value;
                    this.NotifyPropertyChanged("ListBoxId");
                }
            }
        }

        public int LinkedListBoxId
        {
            get { return _linkedListBoxId; }
            set
            {
                if (_linkedListBoxId != value)
                {
                    _linkedListBoxId = value;
                    this.NotifyPropertyChanged("LinkedListBoxId");
                }
            }
        }

        /// <summary>
        /// IsEditableCapture is one more independent flag, false from the parameterless
        /// constructor.
        /// </summary>
        public bool IsEditableCapture
        {
            get { return _isEditableCapture; }
            set
            {
                if (_isEditableCapture != value)
                {
                    _isEditableCapture = value;
                    this.NotifyPropertyChanged("IsEditableCapture");
                }
            }
        }

        /// <summary>
        /// Compared as enum values, so reassigning the current mode raises nothing.
        /// </summary>
        public EOIndexMode Mode
        {
            get { return _mode; }
            set
            {
                if (_mode != value)
                {
                    _mode = value;
                    this.NotifyPropertyChanged("Mode");
                }
            }
        }

        /// <summary>
        /// Value stays a string whatever DataType says. Null and empty are distinct here, so
        /// replacing one with the other notifies.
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

    /// <summary>
    /// The Indexes collection that EOClass holds; the list constructor passes its argument to the
    /// base class.
    /// </summary>
    [Serializable]
    [XmlRoot("Indexes")]
    public class EOIndexList : EntityObjectListBase<EOIndex>
    {
        public EOIndexList()
        {
        }

        public EOIndexList(IList<EOIndex> list)
            : base(list)
        {
        }
    }
}
