/*
 * Serializable binding list of delivery protocol items, created empty or around an existing list
 * through the shared entity list base.
 */
using System;
using System.Collections.Generic;

namespace CybeTro.Capture.Core.Model {
    [Serializable]
    public class EODeliveryProtocolItemList : EntityObjectListBase<EODeliveryProtocolItem> {
        public EODeliveryProtocolItemList() : base() { }
        public EODeliveryProtocolItemList(IList<EODeliveryProtocolItem> list)
            : base(list) {
        }
    }
}
