// Stand-in for Vintasoft.Barcode (barcode reading SDK): the reader. It hands the bitmap on to ZXing.Net,
// searching the symbologies in Settings.ScanBarcodeTypes, each mapped one to one onto its ZXing format.
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Vintasoft.Barcode.BarcodeInfo;
using ZXing;

namespace Vintasoft.Barcode
{
    public class BarcodeReader
    {
        private static readonly Dictionary<BarcodeType, BarcodeFormat> Formats = new Dictionary<BarcodeType, BarcodeFormat>
        {
            { BarcodeType.Aztec, BarcodeFormat.AZTEC },
            { BarcodeType.Codabar, BarcodeFormat.CODABAR },
            { BarcodeType.Code39, BarcodeFormat.CODE_39 },
            { BarcodeType.Code93, BarcodeFormat.CODE_93 },
            { BarcodeType.Code128, BarcodeFormat.CODE_128 },
            { BarcodeType.DataMatrix, BarcodeFormat.DATA_MATRIX },
            { BarcodeType.EAN8, BarcodeFormat.EAN_8 },
            { BarcodeType.EAN13, BarcodeFormat.EAN_13 },
            { BarcodeType.Interleaved2of5, BarcodeFormat.ITF },
            { BarcodeType.MaxiCode, BarcodeFormat.MAXICODE },
            { BarcodeType.PDF417, BarcodeFormat.PDF_417 },
            { BarcodeType.QR, BarcodeFormat.QR_CODE },
            { BarcodeType.RSS14, BarcodeFormat.RSS_14 },
            { BarcodeType.RSSExpanded, BarcodeFormat.RSS_EXPANDED },
            { BarcodeType.UPCA, BarcodeFormat.UPC_A },
            { BarcodeType.UPCE, BarcodeFormat.UPC_E },
            { BarcodeType.UPCEANExtension, BarcodeFormat.UPC_EAN_EXTENSION },
            { BarcodeType.MSI, BarcodeFormat.MSI },
            { BarcodeType.Plessey, BarcodeFormat.PLESSEY },
        };

        public BarcodeReader()
        {
            Settings = new ReaderSettings();
        }

        public ReaderSettings Settings { get; private set; }

        /// <summary>
        /// Every barcode of the selected types found in the image; an empty array when there is none.
        /// </summary>
        public IBarcodeInfo[] ReadBarcodes(Bitmap image)
        {
            List<BarcodeFormat> formats = Formats.Where(f => (Settings.ScanBarcodeTypes & f.Key) != 0).Select(f => f.Value).ToList();
            if (formats.Count == 0)
                return new IBarcodeInfo[0];

            var reader = new ZXing.BarcodeReader();
            reader.Options.PossibleFormats = formats;
            // ZXing's thorough mode scans every row of the image; when a 1D code is not found that
            // way it scans the image turned a quarter, marks such a result with its orientation and
            // gives its points in the image's own frame.
            reader.Options.TryHarder = true;

            Result[] results = reader.DecodeMultiple(image);
            if (results == null)
                return new IBarcodeInfo[0];

            bool vertical = (Settings.ScanDirection & ScanDirection.Vertical) != 0;
            return results
                .Where(r => vertical || !IsTurned(r))
                .Select(r => (IBarcodeInfo)new BarcodeInfoBase(r, Formats.First(f => f.Value == r.BarcodeFormat).Key))
                .ToArray();
        }

        private static bool IsTurned(Result result)
        {
            object orientation;
            return result.ResultMetadata != null
                && result.ResultMetadata.TryGetValue(ResultMetadataType.ORIENTATION, out orientation)
                && (int)orientation % 180 != 0;
        }
    }
}
