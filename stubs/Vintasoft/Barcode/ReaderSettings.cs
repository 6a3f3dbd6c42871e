// Stand-in for Vintasoft.Barcode (barcode reading SDK): the reader's settings that BCReader sets.
namespace Vintasoft.Barcode
{
    public class ReaderSettings
    {
        /// <summary>
        /// Kept as set; ZXing has no matching switch.
        /// </summary>
        public bool AutomaticRecognition { get; set; }

        /// <summary>
        /// Kept as set; ZXing gives no confidence and returns only codes whose check passed.
        /// </summary>
        public int MinConfidence { get; set; }

        public ScanDirection ScanDirection { get; set; } = ScanDirection.Horizontal;

        public BarcodeType ScanBarcodeTypes { get; set; }
    }
}
