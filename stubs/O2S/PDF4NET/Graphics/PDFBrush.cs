// Stand-in for O2S PDF4NET (PDF creation and reading): a solid fill.
using PdfSharp.Drawing;

namespace O2S.Components.PDF4NET.Graphics
{
    public class PDFBrush
    {
        /// <summary>
        /// A black brush.
        /// </summary>
        public PDFBrush()
            : this(new PDFRgbColor())
        {
        }

        public PDFBrush(PDFRgbColor color)
        {
            Color = color;
        }

        public PDFRgbColor Color { get; set; }

        internal XBrush ToXBrush()
        {
            return new XSolidBrush(Color.ToXColor());
        }
    }
}
