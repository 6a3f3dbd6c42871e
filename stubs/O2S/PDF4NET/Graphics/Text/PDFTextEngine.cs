// Stand-in for O2S PDF4NET (PDF creation and reading): measuring text, with PDFsharp's font metrics.
using System.Collections.Generic;
using PdfSharp.Drawing;

namespace O2S.Components.PDF4NET.Graphics.Text
{
    public static class PDFTextEngine
    {
        /// <summary>
        /// Height in points that the text takes when its words are wrapped at width points: the number of
        /// lines times the font's line spacing. A word wider than width keeps a line of its own.
        /// </summary>
        public static double GetStringHeight(string text, PDFFont font, double width)
        {
            XFont xfont = font.ToXFont();
            int lines = 0;
            using (XGraphics measure = XGraphics.CreateMeasureContext(new XSize(width, width), XGraphicsUnit.Point, XPageDirection.Downwards))
            {
                foreach (string paragraph in (text ?? string.Empty).Replace("\r\n", "\n").Split('\n'))
                    lines += CountLines(measure, paragraph, xfont, width);
            }
            return lines * xfont.GetHeight();
        }

        private static int CountLines(XGraphics measure, string paragraph, XFont font, double width)
        {
            int lines = 1;
            string line = string.Empty;
            foreach (string word in paragraph.Split(' '))
            {
                string candidate = line.Length == 0 ? word : line + " " + word;
                if (line.Length > 0 && measure.MeasureString(candidate, font).Width > width)
                {
                    lines++;
                    line = word;
                }
                else
                    line = candidate;
            }
            return lines;
        }

        internal static XStringFormat ToXStringFormat(PDFTextAlign align)
        {
            switch (align)
            {
                case PDFTextAlign.MiddleLeft:
                default:
                    return XStringFormats.CenterLeft;
            }
        }
    }
}
