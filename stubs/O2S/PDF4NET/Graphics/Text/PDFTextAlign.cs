// Stand-in for O2S PDF4NET (PDF creation and reading): where the given point sits on the drawn text.
namespace O2S.Components.PDF4NET.Graphics.Text
{
    public enum PDFTextAlign
    {
        /// <summary>
        /// The point is at the text's left edge, halfway up.
        /// </summary>
        MiddleLeft,
    }
}
