// Stand-in for DevExpress.XtraEditors.DropDownButton (DevExpress WinForms, not served): a SimpleButton with an arrow
// part at its right edge. A click on the arrow part raises ShowDropDownControl instead of Click; a click elsewhere,
// the mnemonic or the keyboard raise Click.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public delegate void ShowDropDownControlEventHandler(object sender, ShowDropDownControlEventArgs e);

    public class ShowDropDownControlEventArgs : EventArgs
    {
    }

    public class DropDownButton : SimpleButton
    {
        private const int ArrowWidth = 16;
        private bool _arrowPressed;

        public event ShowDropDownControlEventHandler ShowDropDownControl;

        private Rectangle ArrowBounds
        {
            get { return Rectangle.FromLTRB(Math.Max(0, ClientSize.Width - ArrowWidth), 0, ClientSize.Width, ClientSize.Height); }
        }

        internal override Rectangle ContentBounds
        {
            get { return Rectangle.FromLTRB(0, 0, ArrowBounds.Left, ClientSize.Height); }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            _arrowPressed = e.Button == MouseButtons.Left && ArrowBounds.Contains(e.Location);
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            _arrowPressed = false;
        }

        protected override void OnClick(EventArgs e)
        {
            if (_arrowPressed)
            {
                _arrowPressed = false;
                ShowDropDownControlEventHandler handler = ShowDropDownControl;
                if (handler != null)
                {
                    handler(this, new ShowDropDownControlEventArgs());
                }
                return;
            }
            base.OnClick(e);
        }

        internal override void PaintOverlay(Graphics graphics, Color foreColor)
        {
            Rectangle arrow = ArrowBounds;
            using (Pen pen = new Pen(foreColor))
            {
                graphics.DrawLine(pen, arrow.Left, arrow.Top + 4, arrow.Left, arrow.Bottom - 5);
            }
            int cx = arrow.Left + arrow.Width / 2;
            int cy = arrow.Top + arrow.Height / 2;
            using (SolidBrush brush = new SolidBrush(foreColor))
            {
                graphics.FillPolygon(brush, new[] { new Point(cx - 4, cy - 2), new Point(cx + 4, cy - 2), new Point(cx, cy + 2) });
            }
        }
    }
}
