// Stand-in for O2S PDF4NET (PDF creation and reading): one of the standard PDF fonts. PDFsharp embeds
// every font it draws with, so the face is taken from a TrueType file through DejaVuFontResolver.
using PdfSharp.Drawing;

namespace O2S.Components.PDF4NET.Graphics
{
    public class PDFStandardFont : PDFFont
    {
        public PDFStandardFont(PDFStandardFontFace face, double size)
            : base(size)
        {
            Face = face;
        }

        internal PDFStandardFontFace Face { get; private set; }

        internal override XFont ToXFont()
        {
            DejaVuFontResolver.Register();
            return new XFont(Face.ToString(), Size, Bold ? XFontStyleEx.Bold : XFontStyleEx.Regular);
        }
    }
}
