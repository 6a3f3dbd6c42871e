using System;
using System.Xml.Serialization;

namespace CybeTro.Capture.Core.Model
{
    /// <summary>
    /// A capture device found on this station; the XmlInclude lets a device list hold every kind.
    /// </summary>
    [Serializable()]
    [XmlRoot("Device")]
    [XmlInclude(typeof(EODeviceScanner)), XmlInclude(typeof(EODeviceWebcam)), XmlInclude(typeof(EODeviceFingerprint))]
    public class EODevice : EntityObjectBase
    {
        private string _name;
        private string _serialNumber;
        private bool _loaded;

        public EODevice()
            : this(string.Empty)
        {
        }

        public EODevice(string name)
        {
            _name = name;
            _serialNumber = string.Empty;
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

        public string SerialNumber
        {
            get { return _serialNumber; }
            set
            {
                if (_serialNumber != value)
                {
                    _serialNumber = value;
                    this.NotifyPropertyChanged("SerialNumber");
                }
            }
        }

        /// <summary>
        /// True once the device manager has opened the device and read its capabilities.
        /// </summary>
        public bool Loaded
        {
            get { return _loaded; }
            set
            {
                if (_loaded != value)
                {
                    _loaded = value;
                    this.NotifyPropertyChanged("Loaded");
                }
            }
        }
    }
}
