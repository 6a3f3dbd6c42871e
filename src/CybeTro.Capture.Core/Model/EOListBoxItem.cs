/*
 * Describes one list box entry with its text and order number, notifying only on real changes,
 * plus the collection of such entries.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace CybeTro.Capture.Core.Model
{
    /// <summary>
    /// An entry of a list box, shown in Order.
    /// </summary>
    [Serializable]
    [XmlRoot("ListBoxItem")]
    public class EOListBoxItem : EntityObjectBase
    {
        private string _text;
        private int _order;

        /// <summary>
        /// Used for XML deserialization.
        /// </summary>
        public EOListBoxItem()
            : this(string.Empty, 0)
        {
        }

        /// <summary>
        /// Stores text and order unchecked; the parameterless form gives empty text and order 0.
        /// </summary>
        public EOListBoxItem(string text, int order)
        {
            _text = text;
            _order = order;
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

        /// <summary>
        /// Order is stored only; nothing here sorts entries by it or keeps it unique, so two
        /// entries may share a number.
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
    }

    /// <summary>
    /// Has no XmlRoot of its own, unlike the other lists here.
    /// </summary>
    [Serializable]
    public class EOListBoxItemList : EntityObjectListBase<EOListBoxItem>
    {
        public EOListBoxItemList()
        {
        }

        public EOListBoxItemList(IList<EOListBoxItem> list)
            : base(list)
        {
        }
    }
}
