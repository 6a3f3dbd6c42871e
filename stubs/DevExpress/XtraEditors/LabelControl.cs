// Stand-in for DevExpress.XtraEditors.LabelControl (DevExpress WinForms, not served): a Label that draws its text
// on one line (wrapped only with AutoSizeMode.Vertical) in its Appearance's font and colour, centred vertically
// unless VAlignment is Top, and with LineVisible a line: under the text for LineLocation.Bottom, otherwise through
// the middle after the text (a separator when there is no text).
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// LabelAutoSizeMode has no None member in this stub, unlike the DevExpress enum.
    /// </summary>
    public enum LabelAutoSizeMode { Default, Horizontal, Vertical }

    public enum LineLocation { Default, Bottom }

    public class LabelControl : Label
    {
        private readonly AppearanceObject _appearance = new AppearanceObject();
        private readonly ToolTipBinding _toolTip;
        private LabelAutoSizeMode _autoSizeMode;
        private bool _lineVisible;
        private LineLocation _lineLocation;

        public LabelControl()
        {
            _toolTip = new ToolTipBinding(this);
            _appearance.Changed += delegate { ApplyAppearance(); };
        }

        public AppearanceObject Appearance
        {
            get { return _appearance; }
        }

        public LabelAutoSizeMode AutoSizeMode
        {
            get { return _autoSizeMode; }
            set { _autoSizeMode = value; Invalidate(); }
        }

        public bool LineVisible
        {
            get { return _lineVisible; }
            set { _lineVisible = value; Invalidate(); }
        }

        public LineLocation LineLocation
        {
            get { return _lineLocation; }
            set { _lineLocation = value; Invalidate(); }
        }

        public string ToolTip
        {
            get { return _toolTip.Text; }
            set { _toolTip.Text = value; }
        }

        private void ApplyAppearance()
        {
            if (_appearance.Options.UseFont && _appearance.Font != null)
            {
                Font = _appearance.Font;
            }
            if (_appearance.Options.UseForeColor)
            {
                ForeColor = _appearance.ForeColor;
            }
            if (_appearance.Options.UseBackColor)
            {
                BackColor = _appearance.BackColor;
            }
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle client = ClientRectangle;
            Rectangle textBounds = Rectangle.FromLTRB(client.Left + Padding.Left, client.Top + Padding.Top, client.Right - Padding.Right, client.Bottom - Padding.Bottom);
            TextFormatFlags flags = TextFormatFlags.Left;
            flags |= _appearance.TextOptions.VAlignment == VertAlignment.Top ? TextFormatFlags.Top : TextFormatFlags.VerticalCenter;
            flags |= _autoSizeMode == LabelAutoSizeMode.Vertical ? TextFormatFlags.WordBreak : TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis;
            if (!UseMnemonic)
            {
                flags |= TextFormatFlags.NoPrefix;
            }
            TextRenderer.DrawText(e.Graphics, Text, Font, textBounds, Enabled ? ForeColor : SystemColors.GrayText, flags);

            if (!_lineVisible)
            {
                return;
            }
            int y = _lineLocation == LineLocation.Bottom ? client.Bottom - 1 : client.Top + client.Height / 2;
            int x = client.Left;
            if (_lineLocation != LineLocation.Bottom && Text.Length > 0)
            {
                x = textBounds.Left + TextRenderer.MeasureText(e.Graphics, Text, Font).Width;
            }
            e.Graphics.DrawLine(SystemPens.ControlDark, x, y, client.Right - 1, y);
        }
    }
}
