/*
 * Describes the delivery-protocol layout of a class and its columns, both notifying through
 * NotifyPropertyChanged only on real changes. For XML, the protocol uses the Class root with its
 * code as an attribute, and each column as an Item element under Items.
 */
using System;
using System.Xml.Serialization;

namespace CybeTro.Capture.Core.Model {
    /// <summary>
    /// The delivery-protocol layout of one class (by its code): the columns its report prints.
    /// </summary>
    [Serializable]
    [XmlRoot("Class")]
    public class EODeliveryProtocol : EntityObjectBase {
        private string _code;
        private EODeliveryProtocolItemList _items;

        /// <summary>
        /// The parameterless constructor passes an empty code; either way Items starts as a new
        /// empty list.
        /// </summary>
        public EODeliveryProtocol() : this(string.Empty) { }
        public EODeliveryProtocol(string code) {
            _code = code;
            _items = new EODeliveryProtocolItemList();
        }

        /// <summary>
        /// Written as a Code attribute on the element rather than as a child element, so the XML
        /// shape depends on this attribute.
        /// </summary>
        [XmlAttribute("Code")]
        public string Code {
            get { return _code; }
            set {
                if(_code != value) {
                    _code = value;
                    NotifyPropertyChanged("Code");
                }
            }
        }

        [XmlArrayItem("Item", typeof(EODeliveryProtocolItem))]
        public EODeliveryProtocolItemList Items {
            get { return _items; }
            set {
                // Compared by reference: a new list with equal content still notifies, and edits
                // to the current list pass no setter.
                if(!ReferenceEquals(_items, value)) {
                    _items = value;
                    NotifyPropertyChanged("Items");
                }
            }
        }
    }

    /// <summary>
    /// One column of a delivery protocol: an index code (or @BATCH, @DATE), its title and its width.
    /// </summary>
    [Serializable]
    [XmlRoot("Item")]
    public class EODeliveryProtocolItem : EntityObjectBase {
        private string _code;
        private string _name;
        private long _columnSize;

        public EODeliveryProtocolItem() : this(string.Empty, string.Empty, 0) { }
        /// <summary>
        /// Stores the column values unchecked. ColumnSize is a long, and the parameterless form
        /// uses 0 with an empty code and name.
        /// </summary>
        public EODeliveryProtocolItem(string code, string name, long columnSize) {
            _code = code;
            _name = name;
            _columnSize = columnSize;
        }

        public string Code {
            get { return _code; }
            set {
                if(_code != value) {
                    _code = value;
                    NotifyPropertyChanged("Code");
                }
            }
        }

        public string Name {
            get { return _name; }
            set {
                if(_name != value) {
                    _name = value;
                    NotifyPropertyChanged("Name");
                }
            }
        }

        public long ColumnSize {
            get { return _columnSize; }
            set {
                if(_columnSize != value) {
                    _columnSize = value;
                    NotifyPropertyChanged("ColumnSize");
                }
            }
        }
    }
}
