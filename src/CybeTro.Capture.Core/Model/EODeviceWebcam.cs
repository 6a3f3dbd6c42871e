/*
 * Webcam device entity serialized under WebcamDevice, holding a moniker string and two text lists
 * for resolutions and snapshot resolutions. Constructors chain toward the four-argument one,
 * defaulting to empty strings and new empty lists, and each setter calls NotifyPropertyChanged
 * only when the value changes.
 */
using System;
using System.Xml.Serialization;

namespace CybeTro.Capture.Core.Model
{
    [Serializable()]
    [XmlRoot("WebcamDevice")]
    public class EODeviceWebcam : EODevice
    {
        private string _monikerString;
        private EOTextList _resolutions;
        private EOTextList _snapshotResolutions;

        public EODeviceWebcam()
            : this(string.Empty)
        {
        }

        public EODeviceWebcam(string name)
            : this(name, string.Empty)
        {
        }

        public EODeviceWebcam(string name, string monikerString)
            : this(name, monikerString, new EOTextList(), new EOTextList())
        {
        }

        /// <summary>
        /// Arguments are stored as given, lists by reference, with no null checks and no change
        /// notification.
        /// </summary>
        public EODeviceWebcam(string name, string monikerString, EOTextList resolutions, EOTextList snapshotResolutions)
            : base(name)
        {
            _monikerString = monikerString;
            _resolutions = resolutions;
            _snapshotResolutions = snapshotResolutions;
        }

        public string MonikerString
        {
            get { return _monikerString; }
            set
            {
                // String inequality compares contents, so assigning an equal but separate string
                // does not notify.
                if (_monikerString != value)
                {
                    _monikerString = value;
                    this.NotifyPropertyChanged("MonikerString");
                }
            }
        }

        public EOTextList Resolutions
        {
            get { return _resolutions; }
            set
            {
                // Lists compare by reference, so edits inside the held list raise nothing here,
                // while a new list with identical items does notify.
                if (!ReferenceEquals(_resolutions, value))
                {
                    _resolutions = value;
                    this.NotifyPropertyChanged("Resolutions");
                }
            }
        }

        public EOTextList SnapshotResolutions
        {
            get { return _snapshotResolutions; }
            set
            {
                if (!ReferenceEquals(_snapshotResolutions, value))
                {
                    _snapshotResolutions = value;
                    this.NotifyPropertyChanged("SnapshotResolutions");
                }
            }
        }
    }
}
