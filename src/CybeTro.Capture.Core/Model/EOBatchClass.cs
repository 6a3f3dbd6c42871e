/*
 * Batch class lookup entity with an id, a code, a name and a flag for whether a delivery protocol
 * applies; change notification comes from the base entity.
 */
namespace CybeTro.Capture.Core.Model {
    public class EOBatchClass : EOBatchEntity {
        private bool _hasDeliveryProtocol;

        public EOBatchClass() : this(0, string.Empty, string.Empty, false) {}
        public EOBatchClass(int id, string code, string name, bool hasDeliveryProtocol) {
            Id = id;
            Code = code;
            Name = name;
            HasDeliveryProtocol = hasDeliveryProtocol;
        }

        public bool HasDeliveryProtocol {
            get { return _hasDeliveryProtocol; }
            set {
                // Notifies only on a real change, so assigning the current value again raises
                // nothing.
                if(!_hasDeliveryProtocol.Equals(value)) {
                    _hasDeliveryProtocol = value;
                    NotifyPropertyChanged("HasDeliveryProtocol");
                }
            }
        }
    }
}
