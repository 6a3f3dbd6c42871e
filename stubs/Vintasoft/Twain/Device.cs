// Stand-in for Vintasoft.Twain.Device: a scanner whose sheets are the image files of its folder
// (CYBETRO_SCANNER_FOLDER/<product name>/, files .bmp .gif .jpg .jpeg .png .tif .tiff, taken in name order).
// A file whose name ends in "_back" (page1_back.jpg) is the back side of the file named without it (page1.jpg).
// The scanner has a flatbed, a document feeder and duplex:
// - flatbed (DocumentFeeder.Enabled false, the default): a scan returns the first front page;
// - feeder: it is loaded while the folder holds a front page (an empty folder is an empty feeder); a scan returns
//   every front page, and with DocumentFeeder.DuplexEnabled each is followed by its "_back" file when there is one;
// - no page to scan: AcquireModal answers Failed with ErrorString.
// Each page is turned into the pixel type set (RGB and Color: 24 bits, Gray: 8 bits, BW: 1 bit cut at mid grey)
// and stamped with the resolution set. States: Closed, Opened (open, idle), Open (an acquisition under way,
// between pages), Transferring (a page on its way). CancelTransfer, or Cancel in ImageAcquiring, ends an
// acquisition with TransferCanceled. The serial number is made from the product name (the same on every run);
// the device reports TWAIN version 2.0.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Vintasoft.Twain
{
    public sealed class Device : IDisposable
    {
        private static readonly PixelType[] SupportedPixelTypes = { PixelType.BW, PixelType.Gray, PixelType.RGB, PixelType.Color };
        private static readonly float[] SupportedResolutions = { 75, 100, 150, 200, 300, 400, 600 };
        private static readonly PageSize[] SupportedPageSizes = { PageSize.A4 };
        private static readonly ImageFileFormat[] SupportedImageFileFormats = { ImageFileFormat.Jpeg, ImageFileFormat.Tiff, ImageFileFormat.Pdf };
        private static readonly NoiseFilter[] SupportedNoiseFilters = { NoiseFilter.None };
        private static readonly string[] ImageExtensions = { ".bmp", ".gif", ".jpg", ".jpeg", ".png", ".tif", ".tiff" };

        private readonly DeviceManager _manager;
        private readonly string _folder;
        private PixelType _pixelType = PixelType.RGB;
        private Resolution _resolution = new Resolution(200, 200);
        private Queue<string> _pages;
        private AcquireModalState? _next;

        internal Device(DeviceManager manager, string folder)
        {
            _manager = manager;
            _folder = folder;
            Info = new DeviceInfo(Path.GetFileName(folder), "2.0");
            State = DeviceState.Closed;
            TransferMode = TransferMode.Native;
            DocumentFeeder = new DocumentFeeder(this);
            AcquiredImages = new AcquiredImageCollection();
            Capabilities = new DeviceCapabilityCollection(this);
            ErrorString = string.Empty;
            PageSize = PageSize.A4;
            ImageFileFormat = ImageFileFormat.Jpeg;
            NoiseFilter = NoiseFilter.None;
        }

        public event EventHandler<ImageAcquiringEventArgs> ImageAcquiring;

        public event EventHandler<DeviceStateChangedEventArgs> StateChanged;

        public DeviceInfo Info { get; private set; }

        public DeviceState State { get; private set; }

        public bool IsDisposed { get; private set; }

        public TransferMode TransferMode { get; set; }

        /// <summary>
        /// Kept but never read in this stub, so no scanner dialog or progress indicator appears; in
        /// the library, ShowUI true lets the TWAIN source show its own user interface during
        /// acquisition.
        /// </summary>
        public bool ShowUI { get; set; }

        public bool ShowIndicators { get; set; }

        public DocumentFeeder DocumentFeeder { get; private set; }

        /// <summary>
        /// FlatbedPresent and FeederPresent are fixed at true in this stub; the library answers
        /// both from what the TWAIN source reports.
        /// </summary>
        public bool FlatbedPresent
        {
            get { return true; }
        }

        public bool FeederPresent
        {
            get { return true; }
        }

        public DeviceCapabilityCollection Capabilities { get; private set; }

        public AcquiredImageCollection AcquiredImages { get; private set; }

        public string ErrorString { get; private set; }

        public PixelType PixelType
        {
            get { return _pixelType; }
            set
            {
                CheckIdle();
                if (Array.IndexOf(SupportedPixelTypes, value) < 0) throw new TwainDeviceCapabilityException(string.Format("Pixel type {0} is not supported.", value));
                _pixelType = value;
            }
        }

        public Resolution Resolution
        {
            get { return _resolution; }
            set
            {
                CheckIdle();
                if (Array.IndexOf(SupportedResolutions, value.Horizontal) < 0 || Array.IndexOf(SupportedResolutions, value.Vertical) < 0)
                    throw new TwainDeviceCapabilityException(string.Format("Resolution {0} is not supported.", value));
                _resolution = value;
            }
        }

        internal PageSize PageSize { get; private set; }

        internal ImageFileFormat ImageFileFormat { get; private set; }

        internal NoiseFilter NoiseFilter { get; private set; }

        /// <summary>A serial number made from the product name, the same on every run.</summary>
        internal string SerialNumber
        {
            get
            {
                using (MD5 md5 = MD5.Create())
                {
                    // The library reads the serial number from the TWAIN source; here it is the
                    // MD5 hash of the product name written as a GUID, so two folders with the same
                    // name give the same number.
                    return new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(Info.ProductName))).ToString().ToUpperInvariant();
                }
            }
        }

        public void Open()
        {
            if (IsDisposed) throw new ObjectDisposedException(Info.ProductName);
            if (!_manager.IsOpen) throw new TwainInvalidStateException("Device manager is not open.");
            if (State != DeviceState.Closed) throw new TwainInvalidStateException(string.Format("Device '{0}' is already open.", Info.ProductName));
            if (!Directory.Exists(_folder)) throw new TwainInvalidStateException(string.Format("Device '{0}' is not connected.", Info.ProductName));
            SetState(DeviceState.Opened);
        }

        public void Close()
        {
            if (State == DeviceState.Closed) return;
            _pages = null;
            _next = null;
            SetState(DeviceState.Closed);
        }

        public void Dispose()
        {
            if (IsDisposed) return;
            Close();
            AcquiredImages.Clear();
            IsDisposed = true;
        }

        public PixelType[] GetSupportedPixelTypes()
        {
            return (PixelType[])SupportedPixelTypes.Clone();
        }

        public PageSize[] GetSupportedPageSizes()
        {
            return (PageSize[])SupportedPageSizes.Clone();
        }

        public DeviceCapabilityValue GetSupportedHorizontalResolutions()
        {
            // A fixed list in this stub, the same for every device; the library returns the
            // resolutions the TWAIN source reports.
            return new DeviceCapabilityValue(SupportedResolutions.Clone());
        }

        public ImageFileFormat[] GetSupportedImageFileFormats()
        {
            return (ImageFileFormat[])SupportedImageFileFormats.Clone();
        }

        public NoiseFilter[] GetSupportedNoiseFilters()
        {
            return (NoiseFilter[])SupportedNoiseFilters.Clone();
        }

        /// <summary>
        /// Runs one step of an acquisition: the first call starts it, each call then brings one page
        /// (ImageAcquired, the page in AcquiredImages.Last), the call after the last page answers TransferCompleted
        /// and the next one None.
        /// </summary>
        public AcquireModalState AcquireModal()
        {
            if (State == DeviceState.Closed) throw new TwainInvalidStateException(string.Format("Device '{0}' is not open.", Info.ProductName));
            AcquireModalState result = NextAcquireModalState();
            TwainEnvironment.WriteDebug(string.Format("{0}: AcquireModal -> {1}", Info.ProductName, result));
            return result;
        }

        public void CancelTransfer()
        {
            if (_pages == null) return;
            EndAcquisition(AcquireModalState.TransferCanceled);
        }

        public void SaveSettings(Stream stream)
        {
            using (StreamWriter writer = new StreamWriter(stream, new UTF8Encoding(false), 1024, true))
            {
                writer.WriteLine("ProductName={0}", Info.ProductName);
                writer.WriteLine("PixelType={0}", PixelType);
                writer.WriteLine("Resolution={0}", Resolution);
                writer.WriteLine("PageSize={0}", PageSize);
                writer.WriteLine("ImageFileFormat={0}", ImageFileFormat);
                writer.WriteLine("NoiseFilter={0}", NoiseFilter);
                writer.WriteLine("TransferMode={0}", TransferMode);
                writer.WriteLine("FeederEnabled={0}", DocumentFeeder.Enabled);
                writer.WriteLine("DuplexEnabled={0}", DocumentFeeder.DuplexEnabled);
            }
        }

        internal void SetPageSize(PageSize value)
        {
            CheckIdle();
            if (Array.IndexOf(SupportedPageSizes, value) < 0) throw new TwainDeviceCapabilityException(string.Format("Page size {0} is not supported.", value));
            PageSize = value;
        }

        internal void SetImageFileFormat(ImageFileFormat value)
        {
            CheckIdle();
            if (Array.IndexOf(SupportedImageFileFormats, value) < 0) throw new TwainDeviceCapabilityException(string.Format("Image file format {0} is not supported.", value));
            ImageFileFormat = value;
        }

        internal void SetNoiseFilter(NoiseFilter value)
        {
            CheckIdle();
            if (Array.IndexOf(SupportedNoiseFilters, value) < 0) throw new TwainDeviceCapabilityException(string.Format("Noise filter {0} is not supported.", value));
            NoiseFilter = value;
        }

        /// <summary>Whether the folder holds a front page, i.e. whether paper is in the feeder.</summary>
        internal bool HasPaper()
        {
            return FrontPages(ImageFiles()).Any();
        }

        private AcquireModalState NextAcquireModalState()
        {
            if (_next.HasValue)
            {
                AcquireModalState next = _next.Value;
                _next = next == AcquireModalState.None ? (AcquireModalState?)null : AcquireModalState.None;
                return next;
            }

            if (_pages == null)
            {
                ErrorString = string.Empty;
                List<string> pages = PagesToScan();
                if (pages.Count == 0)
                {
                    ErrorString = DocumentFeeder.Enabled
                        ? string.Format("The document feeder of '{0}' is empty.", Info.ProductName)
                        : string.Format("There is no page on the flatbed of '{0}'.", Info.ProductName);
                    _next = AcquireModalState.None;
                    return AcquireModalState.Failed;
                }
                _pages = new Queue<string>(pages);
                SetState(DeviceState.Open);
            }

            if (_pages.Count == 0)
            {
                EndAcquisition(AcquireModalState.None);
                return AcquireModalState.TransferCompleted;
            }

            string fileName = _pages.Dequeue();
            SetState(DeviceState.Transferring);

            ImageAcquiringEventArgs acquiring = new ImageAcquiringEventArgs();
            if (ImageAcquiring != null) ImageAcquiring(this, acquiring);
            if (acquiring.Cancel)
            {
                EndAcquisition(AcquireModalState.None);
                return AcquireModalState.TransferCanceled;
            }

            Bitmap page;
            try
            {
                page = ReadPage(fileName);
            }
            catch (Exception ex)
            {
                ErrorString = string.Format("Unable to read page '{0}': {1}", fileName, ex.Message);
                EndAcquisition(AcquireModalState.None);
                return AcquireModalState.Failed;
            }
            AcquiredImages.Add(new AcquiredImage(AcquiredImages, page));
            SetState(DeviceState.Open);
            return AcquireModalState.ImageAcquired;
        }

        /// <summary>Ends the acquisition under way: the device goes back to Opened and the next call answers <paramref name="next"/>.</summary>
        private void EndAcquisition(AcquireModalState next)
        {
            _pages = null;
            _next = next;
            SetState(DeviceState.Opened);
        }

        private List<string> PagesToScan()
        {
            List<string> files = ImageFiles();
            List<string> fronts = FrontPages(files).ToList();
            if (!DocumentFeeder.Enabled) return fronts.Take(1).ToList();

            List<string> pages = new List<string>();
            foreach (string front in fronts)
            {
                pages.Add(front);
                if (DocumentFeeder.DuplexEnabled)
                {
                    string backName = Path.GetFileNameWithoutExtension(front) + "_back";
                    string back = files.FirstOrDefault(file => string.Equals(Path.GetFileNameWithoutExtension(file), backName, StringComparison.OrdinalIgnoreCase));
                    if (back != null) pages.Add(back);
                }
            }
            return pages;
        }

        private List<string> ImageFiles()
        {
            return Directory.GetFiles(_folder)
                .Where(file => ImageExtensions.Contains(Path.GetExtension(file).ToLowerInvariant()))
                .OrderBy(file => Path.GetFileName(file), StringComparer.OrdinalIgnoreCase)
                .ToList();
        }

        private static IEnumerable<string> FrontPages(IEnumerable<string> files)
        {
            return files.Where(file => !Path.GetFileNameWithoutExtension(file).EndsWith("_back", StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>Reads a page file as the scanner would deliver it: in the pixel type and resolution set.</summary>
        private Bitmap ReadPage(string fileName)
        {
            Bitmap page;
            using (MemoryStream stream = new MemoryStream(File.ReadAllBytes(fileName)))
            using (Image image = Image.FromStream(stream))
            using (Bitmap rgb = Pixels.ToRgb(image))
            {
                switch (_pixelType)
                {
                    case PixelType.Gray:
                        page = Pixels.ToIndexed(rgb, PixelFormat.Format8bppIndexed);
                        break;
                    case PixelType.BW:
                        page = Pixels.ToIndexed(rgb, PixelFormat.Format1bppIndexed);
                        break;
                    default:
                        page = (Bitmap)rgb.Clone();
                        break;
                }
            }
            page.SetResolution(_resolution.Horizontal, _resolution.Vertical);
            return page;
        }

        private void CheckIdle()
        {
            if (State != DeviceState.Opened) throw new TwainInvalidStateException(string.Format("Device '{0}' is {1}; settings need it opened and idle.", Info.ProductName, State));
        }

        private void SetState(DeviceState state)
        {
            DeviceState previous = State;
            if (previous == state) return;
            State = state;
            TwainEnvironment.WriteDebug(string.Format("{0}: {1} -> {2}", Info.ProductName, previous, state));
            if (StateChanged != null) StateChanged(this, new DeviceStateChangedEventArgs(previous, state));
        }
    }

    public sealed class DeviceInfo
    {
        internal DeviceInfo(string productName, string twainVersion)
        {
            ProductName = productName;
            TwainVersion = twainVersion;
        }

        public string ProductName { get; private set; }

        public string TwainVersion { get; private set; }
    }

    /// <summary>The feeder of a stand-in scanner: loaded while its folder holds a front page.</summary>
    public sealed class DocumentFeeder
    {
        private readonly Device _device;

        internal DocumentFeeder(Device device)
        {
            _device = device;
        }

        public bool Enabled { get; set; }

        public bool DuplexEnabled { get; set; }

        /// <summary>
        /// PaperDetectable and DuplexMode give fixed values in this stub (true, Duplex); the
        /// library takes them from the TWAIN source, which may lack paper detection or duplex.
        /// </summary>
        public bool PaperDetectable
        {
            get { return true; }
        }

        public bool Loaded
        {
            get { return _device.HasPaper(); }
        }

        public DocumentFeederDuplexMode DuplexMode
        {
            get { return DocumentFeederDuplexMode.Duplex; }
        }
    }

    public sealed class ImageAcquiringEventArgs : EventArgs
    {
        public bool Cancel { get; set; }
    }

    public sealed class DeviceStateChangedEventArgs : EventArgs
    {
        internal DeviceStateChangedEventArgs(DeviceState previousState, DeviceState state)
        {
            PreviousState = previousState;
            State = state;
        }

        public DeviceState PreviousState { get; private set; }

        public DeviceState State { get; private set; }
    }
}
