// Stand-in for O2S PDF4NET (PDF creation and reading): one page, handed on to a PDFsharp PdfPage.
using O2S.Components.PDF4NET.Graphics;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

namespace O2S.Components.PDF4NET
{
    public class PDFPage
    {
        private PDFGraphics _canvas;

        internal PDFPage(PDFDocument document, PdfPage page)
        {
            Document = document;
            Page = page;
        }

        internal PDFDocument Document { get; private set; }

        internal PdfPage Page { get; private set; }

        /// <summary>
        /// Degrees the page is turned clockwise when shown; drawing keeps the page's own frame.
        /// </summary>
        public int Rotation
        {
            get { return Page.Rotate; }
            set { Page.Rotate = value; }
        }

        /// <summary>
        /// Width in points.
        /// </summary>
        public double Width
        {
            get { return Page.Width.Point; }
            set { Page.Width = XUnit.FromPoint(value); }
        }

        /// <summary>
        /// Height in points.
        /// </summary>
        public double Height
        {
            get { return Page.Height.Point; }
            set { Page.Height = XUnit.FromPoint(value); }
        }

        /// <summary>
        /// Draws on the page in points, from the top left corner, y downwards.
        /// </summary>
        public PDFGraphics Canvas
        {
            get
            {
                if (_canvas == null)
                    _canvas = new PDFGraphics(XGraphics.FromPdfPage(Page, XGraphicsPdfPageOptions.Append));
                return _canvas;
            }
        }

        internal void CloseCanvas()
        {
            if (_canvas != null)
            {
                _canvas.Close();
                _canvas = null;
            }
        }
    }
}
