// Stand-in for the VintaSoft TWAIN .NET SDK (Vintasoft.Twain): its enumerations and the Resolution value, with the
// members the callers name (see Device for what the stand-in scanner does with them).
using System.Globalization;

namespace Vintasoft.Twain
{
    /// <summary>
    /// Closed; Opened: open and idle; Open: an acquisition under way, between pages; Transferring: a page on its
    /// way. The stand-in scanner hands each page over at once, so it does not use TransferReady.
    /// </summary>
    public enum DeviceState
    {
        Closed,
        Opened,
        Open,
        TransferReady,
        Transferring
    }

    public enum AcquireModalState
    {
        None,
        ImageAcquired,
        TransferCompleted,
        TransferCanceled,
        Failed
    }

    public enum TransferMode
    {
        Native
    }

    /// <summary>RGB and Color are both 24-bit colour; Gray is 8-bit grey; BW is 1-bit black and white.</summary>
    public enum PixelType
    {
        BW,
        Gray,
        RGB,
        Color
    }

    public enum PageSize
    {
        A4
    }

    public enum ImageFileFormat
    {
        Jpeg,
        Tiff,
        Pdf
    }

    public enum NoiseFilter
    {
        None
    }

    public enum TiffCompression
    {
        RLE,
        CCITT4
    }

    /// <summary>The one way the stand-in writes PDF pages: black-and-white pages as 1-bit images (see AcquiredImage).</summary>
    public enum PdfImageCompression
    {
        OneBitPerPixel
    }

    public enum BorderColor
    {
        Default
    }

    public enum DocumentFeederDuplexMode
    {
        None,
        Duplex
    }

    public enum DebugLevel
    {
        None,
        Full
    }

    public struct Resolution
    {
        public Resolution(float horizontal, float vertical)
            : this()
        {
            Horizontal = horizontal;
            Vertical = vertical;
        }

        public float Horizontal { get; private set; }

        public float Vertical { get; private set; }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "{0}x{1}", Horizontal, Vertical);
        }
    }
}
