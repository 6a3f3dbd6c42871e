/*
 * Describes a capture class: identity, flags, index codes, resolution and quality numbers, device
 * pixel, file and source types, and the list of its indexes. It is XML-serialised under the Class
 * root, with EOClassList as the Classes collection. Every scalar setter stores and calls
 * NotifyPropertyChanged only when the value differs; Indexes compares by reference instead. The
 * constructor takes every scalar but not the indexes, which start as an empty list to be filled
 * afterwards.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace CybeTro.Capture.Core.Model
{
    /// <summary>
    /// A capture class: how its documents are captured (resolution, quality, pixel, file and source
    /// types) and the indexes a batch of it carries.
    /// </summary>
    [Serializable]
    [XmlRoot("Class")]
    public class EOClass : EntityObjectBase
    {
        private int _id;
        private string _code;
        private string _name;
        private bool _hasImage;
        private bool _requiresPhoto;
        private bool _hasDeliveryProtocol;
        private string _sourceIndexCode;
        private string _typeIndexCode;
        /// <summary>
        /// The four resolution and quality numbers and the barcode resolution are plain ints with
        /// no range check; the parameterless constructor sets all of them to 0.
        /// </summary>
        private int _documentResolution;
        private int _documentImageResolution;
        private int _documentQuality;
        private int _documentImageQuality;
        private int _barcodePDFResolution;
        /// <summary>
        /// The parameterless constructor sets these to Color, JPG and Auto.
        /// </summary>
        private EODeviceSupportedPixelTypes _documentPixelType;
        private EODeviceSupportedFileTypes _documentType;
        private EODeviceSupportedSourceTypes _documentSource;
        private bool _batchScan;
        /// <summary>
        /// Created empty by the constructor, so Indexes is non-null on a new instance until null is
        /// assigned.
        /// </summary>
        private EOIndexList _indexes;

        /// <summary>
        /// Used for XML deserialization.
        /// </summary>
        public EOClass()
            : this(0, string.Empty, string.Empty, false, false, false, string.Empty, string.Empty, 0, 0, 0, 0, 0, EODeviceSupportedPixelTypes.Color, EODeviceSupportedFileTypes.JPG, EODeviceSupportedSourceTypes.Auto, false)
        {
        }

        /// <summary>
        /// Assigns every argument unchecked and always creates a fresh empty EOIndexList. Indexes
        /// are not a parameter, so callers add them through Indexes after construction.
        /// </summary>
        public EOClass(int id, string code, string name, bool hasImage, bool requiresPhoto, bool hasDeliveryProtocol, string sourceIndexCode, string typeIndexCode, int documentResolution, int documentImageResolution, int documentQuality, int documentImageQuality, int barcodePDFResolution, EODeviceSupportedPixelTypes documentPixelType, EODeviceSupportedFileTypes documentType, EODeviceSupportedSourceTypes documentSource, bool batchScan)
        {
            _id = id;
            _code = code;
            _name = name;
            _hasImage = hasImage;
            _requiresPhoto = requiresPhoto;
            _hasDeliveryProtocol = hasDeliveryProtocol;
            _sourceIndexCode = sourceIndexCode;
            _typeIndexCode = typeIndexCode;
            _documentResolution = documentResolution;
            _documentImageResolution = documentImageResolution;
            _documentQuality = documentQuality;
            _documentImageQuality = documentImageQuality;
            _barcodePDFResolution = barcodePDFResolution;
            _documentPixelType = documentPixelType;
            _documentType = documentType;
            _documentSource = documentSource;
            _batchScan = batchScan;
            _indexes = new EOIndexList();
        }

        /// <summary>
        /// Setting Id to its current value skips NotifyPropertyChanged. The same
        /// compare-then-notify pattern guards every property below, each passing its own name as a
        /// string, so a rename must change that string too to keep the reported name in step.
        /// </summary>
        public int Id
        {
            get { return _id; }
            set
            {
                if (_id != value)
                {
                    _id = value;
                    this.NotifyPropertyChanged("Id");
                }
            }
        }

        /// <summary>
        /// Code and Name compare as strings by value, so null and empty are distinct and swapping
        /// one for the other notifies.
        /// </summary>
        public string Code
        {
            get { return _code; }
            set
            {
                if (_code != value)
                {
                    _code = value;
                    this.NotifyPropertyChanged("Code");
                }
            }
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

        /// <summary>
        /// HasImage, RequiresPhoto and HasDeliveryProtocol are independent flags; the class itself
        /// enforces no relation between them.
        /// </summary>
        public bool HasImage
        {
            get { return _hasImage; }
            set
            {
                if (_hasImage != value)
                {
                    _hasImage = value;
                    this.NotifyPropertyChanged("HasImage");
                }
            }
        }

        public bool RequiresPhoto
        {
            get { return _requiresPhoto; }
            set
            {
                if (_requiresPhoto != value)
                {
                    _requiresPhoto = value;
                    this.NotifyPropertyChanged("RequiresPhoto");
                }
            }
        }

        public bool HasDeliveryProtocol
        {
            get { return _hasDeliveryProtocol; }
            set
            {
                if (_hasDeliveryProtocol != value)
                {
                    _hasDeliveryProtocol = value;
                    this.NotifyPropertyChanged("HasDeliveryProtocol");
                }
            }
        }

        /// <summary>
        /// SourceIndexCode and TypeIndexCode are stored as free strings; nothing here checks that
        /// they match the Code of an entry in Indexes.
        /// </summary>
        public string SourceIndexCode
        {
            get { return _sourceIndexCode; }
            set
            {
                if (_sourceIndexCode != value)
                {
                    _sourceIndexCode = value;
                    this.NotifyPropertyChanged("SourceIndexCode");
                }
            }
        }

        public string TypeIndexCode
        {
            get { return _typeIndexCode; }
            set
            {
                if (_typeIndexCode != value)
                {
                    _typeIndexCode = value;
                    this.NotifyPropertyChanged("TypeIndexCode");
                }
            }
        }

        /// <summary>
        /// DocumentResolution and DocumentImageResolution are separate values, each notifying only
        /// under its own name, so a listener to one sees no event when the other changes.
        /// </summary>
        public int DocumentResolution
        {
            get { return _documentResolution; }
            set
            {
                if (_documentResolution != value)
                {
                    _documentResolution = value;
                    this.NotifyPropertyChanged("DocumentResolution");
                }
            }
        }

        public int DocumentImageResolution
        {
            get { return _documentImageResolution; }
            set
            {
                if (_documentImageResolution != value)
                {
                    _documentImageResolution = value;
                    this.NotifyPropertyChanged("DocumentImageResolution");
                }
            }
        }

        /// <summary>
        /// Any int is accepted, including 0 and negatives; the default constructor leaves it at 0.
        /// </summary>
        public int DocumentQuality
        {
            get { return _documentQuality; }
            set
            {
                if (_documentQuality != value)
                {
                    _documentQuality = value;
                    this.NotifyPropertyChanged("DocumentQuality");
                }
            }
        }

        public int DocumentImageQuality
        {
            get { return _documentImageQuality; }
            set
            {
                if (_documentImageQuality != value)
                {
                    _documentImageQuality = value;
                    this.NotifyPropertyChanged("DocumentImageQuality");
                }
            }
        }

        /// <summary>
        /// BarcodePDFResolution is independent of the document resolutions and defaults to 0 as
        /// well.
        /// </summary>
        public int BarcodePDFResolution
        {
            get { return _barcodePDFResolution; }
            set
            {
                if (_barcodePDFResolution != value)
                {
                    _barcodePDFResolution = value;
                    this.NotifyPropertyChanged("BarcodePDFResolution");
                }
            }
        }

        /// <summary>
        /// Enum values compare by their underlying number, so any value cast to the enum type is
        /// stored, even one outside its named members.
        /// </summary>
        public EODeviceSupportedPixelTypes DocumentPixelType
        {
            get { return _documentPixelType; }
            set
            {
                if (_documentPixelType != value)
                {
                    _documentPixelType = value;
                    this.NotifyPropertyChanged("DocumentPixelType");
                }
            }
        }

        public EODeviceSupportedFileTypes DocumentType
        {
            get { return _documentType; }
            set
            {
                if (_documentType != value)
                {
                    _documentType = value;
                    this.NotifyPropertyChanged("DocumentType");
                }
            }
        }

        public EODeviceSupportedSourceTypes DocumentSource
        {
            get { return _documentSource; }
            set
            {
                if (_documentSource != value)
                {
                    _documentSource = value;
                    this.NotifyPropertyChanged("DocumentSource");
                }
            }
        }

        /// <summary>
        /// BatchScan defaults to false from the parameterless constructor.
        /// </summary>
        public bool BatchScan
        {
            get { return _batchScan; }
            set
            {
                if (_batchScan != value)
                {
                    _batchScan = value;
                    this.NotifyPropertyChanged("BatchScan");
                }
            }
        }

        /// <summary>
        /// Assigning a different list object notifies even if it holds the same indexes. Adding to
        /// or removing from the current list never passes through this setter and so raises nothing
        /// here.
        /// </summary>
        public EOIndexList Indexes
        {
            get { return _indexes; }
            set
            {
                if (!ReferenceEquals(_indexes, value))
                {
                    _indexes = value;
                    this.NotifyPropertyChanged("Indexes");
                }
            }
        }
    }

    /// <summary>
    /// The collection of classes. The list constructor hands its argument to the base class; the
    /// parameterless one adds nothing.
    /// </summary>
    [Serializable]
    [XmlRoot("Classes")]
    public class EOClassList : EntityObjectListBase<EOClass>
    {
        public EOClassList()
        {
        }

        public EOClassList(IList<EOClass> list)
            : base(list)
        {
        }
    }
}
