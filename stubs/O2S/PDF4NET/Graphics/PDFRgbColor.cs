// Stand-in for O2S PDF4NET (PDF creation and reading): an RGB colour.
using System.Drawing;
using PdfSharp.Drawing;

namespace O2S.Components.PDF4NET.Graphics
{
    public class PDFRgbColor
    {
        /// <summary>
        /// Black.
        /// </summary>
        public PDFRgbColor()
            : this(0, 0, 0)
        {
        }

        public PDFRgbColor(Color color)
            : this(color.R, color.G, color.B)
        {
        }

        public PDFRgbColor(int r, int g, int b)
        {
            R = r;
            G = g;
            B = b;
        }

        internal int R { get; private set; }

        internal int G { get; private set; }

        internal int B { get; private set; }

        internal XColor ToXColor()
        {
            return XColor.FromArgb(R, G, B);
        }
    }
}
