/*
 * Describes a list box with id, name, its entries and an optional list of required entries,
 * XML-serialised under ListBox, plus the ListBoxes collection. Id and Name notify only on a real
 * change; both lists notify when a different list object is assigned.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace CybeTro.Capture.Core.Model
{
    /// <summary>
    /// A list box: the entries an index of type LB offers. ItemsRequired stays null when no entry is
    /// required.
    /// </summary>
    [Serializable]
    [XmlRoot("ListBox")]
    public class EOListBox : EntityObjectBase
    {
        private int _id;
        private string _name;
        private EOListBoxItemList _items;
        /// <summary>
        /// Never set by the constructors, so it starts null; reading code must check for null
        /// before enumerating.
        /// </summary>
        private EOListBoxItemRequiredList _itemsRequired;

        /// <summary>
        /// Used for XML deserialization.
        /// </summary>
        public EOListBox()
            : this(0, string.Empty)
        {
        }

        /// <summary>
        /// Creates the entry list but not the required list, so after construction Items is empty
        /// and ItemsRequired is null.
        /// </summary>
        public EOListBox(int id, string name)
        {
            _id = id;
            _name = name;
            _items = new EOListBoxItemList();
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

        public EOListBoxItemList Items
        {
            get { return _items; }
            set
            {
                // Reference comparison: a new list with the same entries still notifies, and edits
                // inside the current list raise nothing here.
                if (!ReferenceEquals(_items, value))
                {
                    _items = value;
                    this.NotifyPropertyChanged("Items");
                }
            }
        }

        public EOListBoxItemRequiredList ItemsRequired
        {
            get { return _itemsRequired; }
            set
            {
                // Assigning null over a list notifies, as does any other reference change.
                if (!ReferenceEquals(_itemsRequired, value))
                {
                    _itemsRequired = value;
                    this.NotifyPropertyChanged("ItemsRequired");
                }
            }
        }
    }

    [Serializable]
    [XmlRoot("ListBoxes")]
    public class EOListBoxList : EntityObjectListBase<EOListBox>
    {
        public EOListBoxList()
        {
        }

        public EOListBoxList(IList<EOListBox> list)
            : base(list)
        {
        }
    }
}
