// Stand-in for O2S PDF4NET (PDF creation and reading): a font of a given size (points).
using PdfSharp.Drawing;

namespace O2S.Components.PDF4NET.Graphics
{
    public abstract class PDFFont
    {
        protected PDFFont(double size)
        {
            Size = size;
        }

        internal double Size { get; private set; }

        public bool Bold { get; set; }

        internal abstract XFont ToXFont();
    }
}
