/*
 * Describes one level of a linked list box chain with its id, name, hierarchy number and entries,
 * XML-serialised under LinkedListBox, plus the LinkedListBoxes collection. Scalar setters notify
 * only on a real change; Items compares by reference.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace CybeTro.Capture.Core.Model
{
    /// <summary>
    /// A linked list box: a level (Hierarchy) of a chain of lists whose entries depend on the entry
    /// picked in the parent list.
    /// </summary>
    [Serializable]
    [XmlRoot("LinkedListBox")]
    public class EOLinkedListBox : EntityObjectBase
    {
        private int _id;
        private string _name;
        /// <summary>
        /// Hierarchy is a plain int; nothing here checks its range or that the levels of one chain
        /// are unique or contiguous.
        /// </summary>
        private int _hierarchy;
        private EOLinkedListBoxItemList _items;

        /// <summary>
        /// Used for XML deserialization.
        /// </summary>
        public EOLinkedListBox()
            : this(0, string.Empty, 0)
        {
        }

        /// <summary>
        /// Stores id, name and hierarchy unchecked and always creates an empty item list, so Items
        /// starts non-null. The parameterless form uses 0 and an empty name.
        /// </summary>
        public EOLinkedListBox(int id, string name, int hierarchy)
        {
            _id = id;
            _name = name;
            _hierarchy = hierarchy;
            _items = new EOLinkedListBoxItemList();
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

        public int Hierarchy
        {
            get { return _hierarchy; }
            set
            {
                if (_hierarchy != value)
                {
                    _hierarchy = value;
                    this.NotifyPropertyChanged("Hierarchy");
                }
            }
        }

        public EOLinkedListBoxItemList Items
        {
            get { return _items; }
            set
            {
                // A different list object notifies even with equal entries, while changes inside
                // the current list never reach this setter.
                if (!ReferenceEquals(_items, value))
                {
                    _items = value;
                    this.NotifyPropertyChanged("Items");
                }
            }
        }
    }

    /// <summary>
    /// Collection of levels; nothing here orders them by Hierarchy.
    /// </summary>
    [Serializable]
    [XmlRoot("LinkedListBoxes")]
    public class EOLinkedListBoxList : EntityObjectListBase<EOLinkedListBox>
    {
        public EOLinkedListBoxList()
        {
        }

        public EOLinkedListBoxList(IList<EOLinkedListBox> list)
            : base(list)
        {
        }
    }
}
