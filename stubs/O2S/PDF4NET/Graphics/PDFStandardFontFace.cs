// Stand-in for O2S PDF4NET (PDF creation and reading): the standard font faces.
namespace O2S.Components.PDF4NET.Graphics
{
    public enum PDFStandardFontFace
    {
        Helvetica,
    }
}
