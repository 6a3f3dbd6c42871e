/*
 * Serializable binding list of devices whose XML root element is named Devices, created empty or
 * around an existing list.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace CybeTro.Capture.Core.Model {
    [Serializable]
    [XmlRoot("Devices")]
    public class EODeviceList : EntityObjectListBase<EODevice> {
        public EODeviceList() : base() { }
        public EODeviceList(IList<EODevice> list)
            : base(list)
        {
        }
    }
}
