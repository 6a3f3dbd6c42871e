/*
 * Serializable entity under the ListBoxItemRequired XML root holding an Order and a ClassId, each
 * defaulting to zero through chained constructors. Setters call NotifyPropertyChanged only when
 * the new integer differs from the stored one.
 */
using System;
using System.Xml.Serialization;

namespace CybeTro.Capture.Core.Model
{
    [Serializable]
    [XmlRoot("ListBoxItemRequired")]
    public class EOListBoxItemRequired : EntityObjectBase
    {
        private int _order;
        private int _classId;

        public EOListBoxItemRequired()
            : this(0)
        {
        }

        /// <summary>
        /// Supplying only the order leaves ClassId at zero; for example new
        /// EOListBoxItemRequired(3) gives Order 3 and ClassId 0.
        /// </summary>
        public EOListBoxItemRequired(int order)
            : this(order, 0)
        {
        }

        public EOListBoxItemRequired(int order, int classId)
        {
            _order = order;
            _classId = classId;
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
    }
}
