// Stand-in for O2S PDF4NET (PDF creation and reading): a path of straight lines, drawn open.
using System.Collections.Generic;
using PdfSharp.Drawing;

namespace O2S.Components.PDF4NET.Graphics
{
    public class PDFPath
    {
        private readonly List<List<XPoint>> _subpaths = new List<List<XPoint>>();

        /// <summary>
        /// Begins a new piece of the path at (x, y).
        /// </summary>
        public void StartSubpath(double x, double y)
        {
            _subpaths.Add(new List<XPoint> { new XPoint(x, y) });
        }

        /// <summary>
        /// A line from the last point to (x, y).
        /// </summary>
        public void AddLineTo(double x, double y)
        {
            if (_subpaths.Count == 0)
                StartSubpath(x, y);
            else
                _subpaths[_subpaths.Count - 1].Add(new XPoint(x, y));
        }

        internal XGraphicsPath ToXGraphicsPath()
        {
            XGraphicsPath path = new XGraphicsPath();
            foreach (List<XPoint> subpath in _subpaths)
            {
                path.StartFigure();
                if (subpath.Count > 1)
                    path.AddLines(subpath.ToArray());
            }
            return path;
        }
    }
}
