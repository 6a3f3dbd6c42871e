// Stand-in for DevExpress.Utils.Drawing.GraphicsCache (DevExpress WinForms, not served): a Graphics with the brushes
// made while one item is painted, released when the painting ends.
using System.Collections.Generic;
using System.Drawing;

namespace DevExpress.Utils.Drawing
{
    public class GraphicsCache
    {
        private readonly Dictionary<Color, SolidBrush> _brushes = new Dictionary<Color, SolidBrush>();

        internal GraphicsCache(Graphics graphics)
        {
            Graphics = graphics;
        }

        internal Graphics Graphics { get; private set; }

        public void DrawString(string text, Font font, Brush brush, Rectangle bounds, StringFormat format)
        {
            Graphics.DrawString(text, font, brush, bounds, format);
        }

        internal SolidBrush GetSolidBrush(Color color)
        {
            SolidBrush brush;
            if (!_brushes.TryGetValue(color, out brush))
            {
                brush = new SolidBrush(color);
                _brushes.Add(color, brush);
            }
            return brush;
        }

        /// <summary>
        /// DevExpress's GraphicsCache is IDisposable, but this stub is not; here the cached brushes
        /// are freed only when Release is called.
        /// </summary>
        internal void Release()
        {
            foreach (SolidBrush brush in _brushes.Values)
            {
                brush.Dispose();
            }
            _brushes.Clear();
        }
    }
}
