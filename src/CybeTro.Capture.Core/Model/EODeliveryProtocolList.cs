/*
 * Binding list of delivery protocols, created empty or around an existing list through the shared
 * entity list base.
 */
using System.Collections.Generic;

namespace CybeTro.Capture.Core.Model {
    public class EODeliveryProtocolList : EntityObjectListBase<EODeliveryProtocol> {
        public EODeliveryProtocolList() : base() { }
        public EODeliveryProtocolList(IList<EODeliveryProtocol> list)
            : base(list) {
        }
    }
}
