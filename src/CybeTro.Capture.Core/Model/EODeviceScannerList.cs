/*
 * Typed collection of EODeviceScanner items with XML root ScannerDevices; the IList constructor
 * passes its argument straight to EntityObjectListBase.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace CybeTro.Capture.Core.Model
{
    [Serializable()]
    [XmlRoot("ScannerDevices")]
    public class EODeviceScannerList : EntityObjectListBase<EODeviceScanner>
    {
        public EODeviceScannerList()
        {
        }

        public EODeviceScannerList(IList<EODeviceScanner> list)
            : base(list)
        {
        }
    }
}
