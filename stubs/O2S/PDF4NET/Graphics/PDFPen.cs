// Stand-in for O2S PDF4NET (PDF creation and reading): a line colour and width (points).
using PdfSharp.Drawing;

namespace O2S.Components.PDF4NET.Graphics
{
    public class PDFPen
    {
        public PDFPen(PDFRgbColor color, double width)
        {
            Color = color;
            Width = width;
        }

        internal PDFRgbColor Color { get; private set; }

        internal double Width { get; private set; }

        internal XPen ToXPen()
        {
            return new XPen(Color.ToXColor(), Width);
        }
    }
}
