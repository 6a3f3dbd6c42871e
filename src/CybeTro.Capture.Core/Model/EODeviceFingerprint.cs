/*
 * Fingerprint device entity, written to XML under the FingerprintDevice root, adding to EODevice
 * only constructors that pass a name through.
 */
using System;
using System.Xml.Serialization;

namespace CybeTro.Capture.Core.Model
{
    [Serializable()]
    [XmlRoot("FingerprintDevice")]
    public class EODeviceFingerprint : EODevice
    {
        public EODeviceFingerprint()
            : this(string.Empty)
        {
        }

        public EODeviceFingerprint(string name)
            : base(name)
        {
        }
    }
}
