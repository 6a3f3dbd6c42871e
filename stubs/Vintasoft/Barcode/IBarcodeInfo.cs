// Stand-in for Vintasoft.Barcode (barcode reading SDK): one barcode found in an image.
namespace Vintasoft.Barcode
{
    public interface IBarcodeInfo
    {
        /// <summary>
        /// When true (the default) Value starts with the symbology identifier (such as "]I0").
        /// </summary>
        bool ShowNonDataFlagsInValue { get; set; }

        BarcodeType BarcodeType { get; }

        string Value { get; }

        BarcodeInfo.BarcodeRegion Region { get; }
    }
}
