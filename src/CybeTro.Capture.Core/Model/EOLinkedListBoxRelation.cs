/*
 * Serializable entity, under the LinkedListBoxRelation XML root, made of four integers: ParentId,
 * ChildId, ParentItemId and ChildItemId. Setters compare by value and call NotifyPropertyChanged
 * with the property name only on a real change, so writing 5 over 5 does nothing.
 */
using System;
using System.Xml.Serialization;

namespace CybeTro.Capture.Core.Model
{
    [Serializable]
    [XmlRoot("LinkedListBoxRelation")]
    public class EOLinkedListBoxRelation : EntityObjectBase
    {
        private int _parentId;
        private int _childId;
        private int _parentItemId;
        private int _childItemId;

        /// <summary>
        /// All four ids default to zero; this parameterless form also serves XmlSerializer.
        /// </summary>
        public EOLinkedListBoxRelation()
            : this(0, 0, 0, 0)
        {
        }

        /// <summary>
        /// Values are stored unchecked, so zero, negative or repeated ids are accepted, and the
        /// constructor itself calls NotifyPropertyChanged for none of them.
        /// </summary>
        public EOLinkedListBoxRelation(int parentId, int childId, int parentItemId, int childItemId)
        {
            _parentId = parentId;
            _childId = childId;
            _parentItemId = parentItemId;
            _childItemId = childItemId;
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

        public int ChildId
        {
            get { return _childId; }
            set
            {
                if (_childId != value)
                {
                    _childId = value;
                    this.NotifyPropertyChanged("ChildId");
                }
            }
        }

        /// <summary>
        /// ParentItemId and ChildItemId are separate fields from ParentId and ChildId; each of the
        /// four has its own setter and notification name.
        /// </summary>
        public int ParentItemId
        {
            get { return _parentItemId; }
            set
            {
                if (_parentItemId != value)
                {
                    _parentItemId = value;
                    this.NotifyPropertyChanged("ParentItemId");
                }
            }
        }

        public int ChildItemId
        {
            get { return _childItemId; }
            set
            {
                if (_childItemId != value)
                {
                    _childItemId = value;
                    this.NotifyPropertyChanged("ChildItemId");
                }
            }
        }
    }
}
