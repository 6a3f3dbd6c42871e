// Stand-in for O2S PDF4NET (PDF creation and reading): a page's canvas, handed on to PDFsharp's XGraphics.
// Points, from the page's top left corner, y downwards.
using System;
using O2S.Components.PDF4NET.Graphics.Text;
using PdfSharp.Drawing;

namespace O2S.Components.PDF4NET.Graphics
{
    public class PDFGraphics
    {
        private readonly XGraphics _graphics;

        internal PDFGraphics(XGraphics graphics)
        {
            _graphics = graphics;
        }

        /// <summary>
        /// One line of text whose top left corner is (x, y).
        /// </summary>
        public void DrawString(string text, PDFFont font, PDFBrush brush, double x, double y)
        {
            _graphics.DrawString(text, font.ToXFont(), brush.ToXBrush(), new XPoint(x, y), XStringFormats.TopLeft);
        }

        /// <summary>
        /// One line of text placed by align at (x, y), turned by angle degrees clockwise about that point.
        /// Only filled text: a pen for outlines is not supported.
        /// </summary>
        public void DrawText(string text, PDFFont font, PDFPen pen, PDFBrush brush, double x, double y, double angle, PDFTextAlign align)
        {
            if (pen != null)
                throw new NotSupportedException("Outlined text is not supported.");
            XGraphicsState state = _graphics.Save();
            if (angle != 0)
                _graphics.RotateAtTransform(angle, new XPoint(x, y));
            _graphics.DrawString(text, font.ToXFont(), brush.ToXBrush(), new XPoint(x, y), PDFTextEngine.ToXStringFormat(align));
            _graphics.Restore(state);
        }

        /// <summary>
        /// A rectangle filled with brush and outlined with pen.
        /// </summary>
        public void DrawRectangle(PDFPen pen, PDFBrush brush, double x, double y, double width, double height)
        {
            _graphics.DrawRectangle(pen.ToXPen(), brush.ToXBrush(), x, y, width, height);
        }

        public void DrawLine(PDFPen pen, double x1, double y1, double x2, double y2)
        {
            _graphics.DrawLine(pen.ToXPen(), x1, y1, x2, y2);
        }

        /// <summary>
        /// The path's lines, stroked and left open.
        /// </summary>
        public void DrawPath(PDFPen pen, PDFPath path)
        {
            _graphics.DrawPath(pen.ToXPen(), path.ToXGraphicsPath());
        }

        internal void Close()
        {
            _graphics.Dispose();
        }
    }
}
