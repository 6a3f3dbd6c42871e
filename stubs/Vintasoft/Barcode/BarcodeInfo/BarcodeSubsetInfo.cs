// Stand-in for Vintasoft.Barcode (barcode reading SDK): a barcode read as a subset of a base symbology.
// ZXing reports no subsets, so this reader returns none; BCReader tests for the type.
using ZXing;

namespace Vintasoft.Barcode.BarcodeInfo
{
    public class BarcodeSubsetInfo : BarcodeInfoBase
    {
        internal BarcodeSubsetInfo(Result result, BarcodeType barcodeType, string barcodeSubset)
            : base(result, barcodeType)
        {
            BarcodeSubset = barcodeSubset;
        }

        public string BarcodeSubset { get; private set; }
    }
}
