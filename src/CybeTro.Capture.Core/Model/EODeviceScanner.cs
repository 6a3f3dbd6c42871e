/*
 * Scanner device entity, serialized under the ScannerDevice root, that records a TWAIN version
 * string, five lists of text options and seven capability flags. Its constructors chain from fewer
 * arguments to the full one, filling in empty lists and false flags, and the full constructor
 * stores each argument as given. Every property except TwainVersion calls NotifyPropertyChanged
 * with its own name, and only when the new value differs from the stored one.
 */
using System;
using System.Xml.Serialization;

namespace CybeTro.Capture.Core.Model
{
    [Serializable()]
    [XmlRoot("ScannerDevice")]
    public class EODeviceScanner : EODevice
    {
        /// <summary>
        /// Changed only through the constructor or the plain TwainVersion setter, so version
        /// changes are never reported the way the other properties are.
        /// </summary>
        private string _twainVersion;
        private EOTextList _pageSizes;
        private EOTextList _resolutions;
        private EOTextList _pixelTypes;
        private EOTextList _fileFormats;
        private EOTextList _noiseFilters;

        private bool _hasAutoDeskew;
        private bool _hasAutoBorderDetection;
        private bool _hasAutoRotate;
        private bool _hasAutoSize;
        /// <summary>
        /// The next three flags have no constructor parameter, so every new instance starts with
        /// them false and only their setters change them.
        /// </summary>
        private bool _hasFlatbed;
        private bool _hasFeeder;
        private bool _hasDuplex;

        /// <summary>
        /// XmlSerializer needs this parameterless form; it passes an empty name and the literal
        /// version string "1.9", and the chain leaves all five lists empty and every flag false.
        /// </summary>
        public EODeviceScanner()
            : this(string.Empty, "1.9")
        {
        }

        public EODeviceScanner(string name, string twainVersion)
            : this(name, twainVersion, new EOTextList(), new EOTextList(), new EOTextList(), new EOTextList())
        {
        }

        /// <summary>
        /// Supplies a new empty noise filter list and false for all four auto flags, so callers
        /// that only know the main option lists still get a non-null NoiseFilters.
        /// </summary>
        public EODeviceScanner(
            string name,
            string twainVersion,
            EOTextList pageSizes,
            EOTextList resolutions,
            EOTextList pixelTypes,
            EOTextList fileFormats)
            : this(
                name,
                twainVersion,
                pageSizes,
                resolutions,
                pixelTypes,
                fileFormats,
                new EOTextList(),
                false,
                false,
                false,
                false)
        {
        }

        /// <summary>
        /// The lists are kept by reference, not copied, so later changes the caller makes to the
        /// same list objects show through these properties; no argument is checked for null.
        /// </summary>
        public EODeviceScanner(
            string name,
            string twainVersion,
            EOTextList pageSizes,
            EOTextList resolutions,
            EOTextList pixelTypes,
            EOTextList fileFormats,
            EOTextList noiseFilters,
            bool hasAutoDeskew,
            bool hasAutoBorderDetection,
            bool hasAutoRotate,
            bool hasAutoSize)
            : base(name)
        {
            // Fields are assigned directly rather than through the properties, so construction
            // calls NotifyPropertyChanged for none of them.
            _twainVersion = twainVersion;
            _pageSizes = pageSizes;
            _resolutions = resolutions;
            _pixelTypes = pixelTypes;
            _fileFormats = fileFormats;
            _noiseFilters = noiseFilters;
            _hasAutoDeskew = hasAutoDeskew;
            _hasAutoBorderDetection = hasAutoBorderDetection;
            _hasAutoRotate = hasAutoRotate;
            _hasAutoSize = hasAutoSize;
        }

        /// <summary>
        /// The setter is public so that XML serialization keeps the version. It raises no change
        /// notification.
        /// </summary>
        public string TwainVersion
        {
            get { return _twainVersion; }
            set { _twainVersion = value; }
        }

        public EOTextList PageSizes
        {
            get { return _pageSizes; }
            set
            {
                // Comparison is by reference: assigning a different list with identical items
                // still notifies, while adding or removing items inside the held list passes
                // through no setter here and triggers nothing from this class; assigning null over
                // null does nothing.
                if (!ReferenceEquals(_pageSizes, value))
                {
                    _pageSizes = value;
                    this.NotifyPropertyChanged("PageSizes");
                }
            }
        }

        public EOTextList Resolutions
        {
            get { return _resolutions; }
            set
            {
                if (!ReferenceEquals(_resolutions, value))
                {
                    _resolutions = value;
                    this.NotifyPropertyChanged("Resolutions");
                }
            }
        }

        public EOTextList PixelTypes
        {
            get { return _pixelTypes; }
            set
            {
                if (!ReferenceEquals(_pixelTypes, value))
                {
                    _pixelTypes = value;
                    this.NotifyPropertyChanged("PixelTypes");
                }
            }
        }

        public EOTextList FileFormats
        {
            get { return _fileFormats; }
            set
            {
                if (!ReferenceEquals(_fileFormats, value))
                {
                    _fileFormats = value;
                    this.NotifyPropertyChanged("FileFormats");
                }
            }
        }

        public EOTextList NoiseFilters
        {
            get { return _noiseFilters; }
            set
            {
                if (!ReferenceEquals(_noiseFilters, value))
                {
                    _noiseFilters = value;
                    this.NotifyPropertyChanged("NoiseFilters");
                }
            }
        }

        public bool HasAutoDeskew
        {
            get { return _hasAutoDeskew; }
            set
            {
                // Value comparison, so setting the flag to its current value, for example true
                // over true, calls NotifyPropertyChanged zero times.
                if (_hasAutoDeskew != value)
                {
                    _hasAutoDeskew = value;
                    this.NotifyPropertyChanged("HasAutoDeskew");
                }
            }
        }

        public bool HasAutoBorderDetection
        {
            get { return _hasAutoBorderDetection; }
            set
            {
                if (_hasAutoBorderDetection != value)
                {
                    _hasAutoBorderDetection = value;
                    this.NotifyPropertyChanged("HasAutoBorderDetection");
                }
            }
        }

        public bool HasAutoRotate
        {
            get { return _hasAutoRotate; }
            set
            {
                if (_hasAutoRotate != value)
                {
                    _hasAutoRotate = value;
                    this.NotifyPropertyChanged("HasAutoRotate");
                }
            }
        }

        public bool HasAutoSize
        {
            get { return _hasAutoSize; }
            set
            {
                if (_hasAutoSize != value)
                {
                    _hasAutoSize = value;
                    this.NotifyPropertyChanged("HasAutoSize");
                }
            }
        }

        /// <summary>
        /// HasFlatbed, HasFeeder and HasDuplex use the same change check, but since no constructor
        /// sets them, a scanner built from constructor arguments alone reports all three false.
        /// </summary>
        public bool HasFlatbed
        {
            get { return _hasFlatbed; }
            set
            {
                if (_hasFlatbed != value)
                {
                    _hasFlatbed = value;
                    this.NotifyPropertyChanged("HasFlatbed");
                }
            }
        }

        public bool HasFeeder
        {
            get { return _hasFeeder; }
            set
            {
                if (_hasFeeder != value)
                {
                    _hasFeeder = value;
                    this.NotifyPropertyChanged("HasFeeder");
                }
            }
        }

        public bool HasDuplex
        {
            get { return _hasDuplex; }
            set
            {
                if (_hasDuplex != value)
                {
                    _hasDuplex = value;
                    this.NotifyPropertyChanged("HasDuplex");
                }
            }
        }
    }
}
