// Stand-in for Vintasoft.Barcode (barcode reading SDK): where a barcode lies in the image (pixels).
using System.Drawing;

namespace Vintasoft.Barcode.BarcodeInfo
{
    public class BarcodeRegion
    {
        internal BarcodeRegion(Point leftTop)
        {
            LeftTop = leftTop;
        }

        /// <summary>
        /// Smallest x and y of the points ZXing reports for the barcode.
        /// </summary>
        public Point LeftTop { get; private set; }
    }
}
