/*
 * Serializable entity, under the LinkedListBoxItem XML root, holding an integer Id, a ParentId,
 * display Text and an Order number. Each setter stores the value and calls NotifyPropertyChanged
 * with the property name only when the value actually changes.
 */
using System;
using System.Xml.Serialization;

namespace CybeTro.Capture.Core.Model
{
    [Serializable]
    [XmlRoot("LinkedListBoxItem")]
    public class EOLinkedListBoxItem : EntityObjectBase
    {
        private int _id;
        private int _parentId;
        private string _text;
        private int _order;

        /// <summary>
        /// Default instance has zero for Id, ParentId and Order and an empty Text, which also gives
        /// XmlSerializer its required parameterless constructor.
        /// </summary>
        public EOLinkedListBoxItem()
            : this(0, 0, string.Empty, 0)
        {
        }

        /// <summary>
        /// No validation: nothing here checks that ids are positive or unique, or that ParentId
        /// matches any other item's Id.
        /// </summary>
        public EOLinkedListBoxItem(int id, int parentId, string text, int order)
        {
            _id = id;
            _parentId = parentId;
            _text = text;
            _order = order;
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

        public int ParentId
        {
            get { return _parentId; }
            set
            {
                if (_parentId != value)
                {
                    _parentId = value;
                    this.NotifyPropertyChanged("ParentId");
                }
            }
        }

        public string Text
        {
            get { return _text; }
            set
            {
                if (_text != value)
                {
                    _text = value;
                    this.NotifyPropertyChanged("Text");
                }
            }
        }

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
    }
}
