// Stand-in for Vintasoft.Barcode (barcode reading SDK): a barcode read by ZXing, as the reader returns it.
using System.Drawing;
using System.Linq;
using ZXing;

namespace Vintasoft.Barcode.BarcodeInfo
{
    public class BarcodeInfoBase : IBarcodeInfo
    {
        private readonly string _text;
        private readonly string _symbologyIdentifier;

        internal BarcodeInfoBase(Result result, BarcodeType barcodeType)
        {
            _text = result.Text;
            object identifier;
            if (result.ResultMetadata != null && result.ResultMetadata.TryGetValue(ResultMetadataType.SYMBOLOGY_IDENTIFIER, out identifier))
                _symbologyIdentifier = identifier as string ?? string.Empty;
            else
                _symbologyIdentifier = string.Empty;
            BarcodeType = barcodeType;
            ShowNonDataFlagsInValue = true;

            ResultPoint[] points = (result.ResultPoints ?? new ResultPoint[0]).Where(p => p != null).ToArray();
            Region = points.Length == 0
                ? new BarcodeRegion(Point.Empty)
                : new BarcodeRegion(new Point((int)points.Min(p => p.X), (int)points.Min(p => p.Y)));
        }

        public bool ShowNonDataFlagsInValue { get; set; }

        public BarcodeType BarcodeType { get; private set; }

        public string Value
        {
            get { return ShowNonDataFlagsInValue ? _symbologyIdentifier + _text : _text; }
        }

        public BarcodeRegion Region { get; private set; }
    }
}
