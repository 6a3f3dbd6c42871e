/*
 * Typed collection of fingerprint devices with XML root FingerprintDevices; the IList constructor
 * hands its argument straight to EntityObjectListBase.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace CybeTro.Capture.Core.Model
{
    [Serializable()]
    [XmlRoot("FingerprintDevices")]
    public class EODeviceFingerprintList : EntityObjectListBase<EODeviceFingerprint>
    {
        public EODeviceFingerprintList()
        {
        }

        public EODeviceFingerprintList(IList<EODeviceFingerprint> list)
            : base(list)
        {
        }
    }
}
