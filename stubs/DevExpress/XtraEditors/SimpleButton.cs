// Stand-in for DevExpress.XtraEditors.SimpleButton (DevExpress WinForms, not served): a Windows Forms Button
// (Click, mnemonic, keyboard) that paints itself: the face by the painter of its view info (CreateViewInfo, which a
// subclass may replace), then its Image placed by ImageLocation and its text in the Appearance's font, colour and
// horizontal alignment.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// Only three image locations exist in this stub, while the DevExpress ImageLocation also has
    /// the left and right places of the top, middle and bottom rows, and BottomCenter.
    /// </summary>
    public enum ImageLocation { Default, MiddleCenter, TopCenter }

    public class SimpleButton : Button
    {
        private const int TextPadding = 4;
        private readonly AppearanceObject _appearance = new AppearanceObject();
        private readonly UserLookAndFeel _lookAndFeel = new UserLookAndFeel();
        private readonly ToolTipBinding _toolTip;
        private SimpleButtonViewInfo _viewInfo;
        private ImageLocation _imageLocation;
        private bool _hot;
        private bool _pressed;

        public SimpleButton()
        {
            _toolTip = new ToolTipBinding(this);
            _appearance.Changed += delegate { Invalidate(); };
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
        }

        public AppearanceObject Appearance
        {
            get { return _appearance; }
        }

        public UserLookAndFeel LookAndFeel
        {
            get { return _lookAndFeel; }
        }

        public BorderStyles BorderStyle { get; set; }

        public ImageLocation ImageLocation
        {
            get { return _imageLocation; }
            set { _imageLocation = value; Invalidate(); }
        }

        public string ToolTip
        {
            get { return _toolTip.Text; }
            set { _toolTip.Text = value; }
        }

        public string ToolTipTitle
        {
            get { return _toolTip.Title; }
            set { _toolTip.Title = value; }
        }

        public ToolTipController ToolTipController
        {
            get { return _toolTip.Controller; }
            set { _toolTip.Controller = value; }
        }

        protected virtual SimpleButtonViewInfo CreateViewInfo()
        {
            return new SimpleButtonViewInfo(this);
        }

        private SimpleButtonViewInfo ViewInfo
        {
            get { return _viewInfo ?? (_viewInfo = CreateViewInfo()); }
        }

        /// <summary>
        /// The part of the button the caption and image are laid in.
        /// </summary>
        internal virtual Rectangle ContentBounds
        {
            get { return ClientRectangle; }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            _hot = true;
            Invalidate();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            _hot = false;
            Invalidate();
            base.OnMouseLeave(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                _pressed = true;
                Invalidate();
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            _pressed = false;
            Invalidate();
            base.OnMouseUp(e);
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            GraphicsCache cache = new GraphicsCache(e.Graphics);
            try
            {
                EditorButtonObjectInfoArgs args = new EditorButtonObjectInfoArgs(cache, ClientRectangle, _appearance, ButtonPredefines.Default, _hot, _pressed, Enabled);
                ViewInfo.ButtonPainter.DrawObject(args);
                DrawContent(e.Graphics, ContentBounds, Enabled ? args.ForeColor : SystemColors.GrayText);
                if (Focused && ShowFocusCues)
                {
                    Rectangle focus = ClientRectangle;
                    focus.Inflate(-3, -3);
                    ControlPaint.DrawFocusRectangle(e.Graphics, focus);
                }
                PaintOverlay(e.Graphics, args.ForeColor);
            }
            finally
            {
                cache.Release();
            }
        }

        /// <summary>
        /// Drawn after the caption, for a subclass's own parts.
        /// </summary>
        internal virtual void PaintOverlay(Graphics graphics, Color foreColor)
        {
        }

        private void DrawContent(Graphics graphics, Rectangle bounds, Color foreColor)
        {
            Rectangle textBounds = bounds;
            Image image = Image;
            if (image != null)
            {
                Rectangle imageBounds;
                switch (_imageLocation)
                {
                    case ImageLocation.MiddleCenter:
                        imageBounds = new Rectangle(bounds.X + (bounds.Width - image.Width) / 2, bounds.Y + (bounds.Height - image.Height) / 2, image.Width, image.Height);
                        textBounds = Rectangle.Empty;
                        break;
                    case ImageLocation.TopCenter:
                        imageBounds = new Rectangle(bounds.X + (bounds.Width - image.Width) / 2, bounds.Y + TextPadding, image.Width, image.Height);
                        textBounds = Rectangle.FromLTRB(bounds.Left, imageBounds.Bottom, bounds.Right, bounds.Bottom);
                        break;
                    default:
                        imageBounds = new Rectangle(bounds.X + TextPadding, bounds.Y + (bounds.Height - image.Height) / 2, image.Width, image.Height);
                        textBounds = Rectangle.FromLTRB(imageBounds.Right, bounds.Top, bounds.Right, bounds.Bottom);
                        break;
                }
                if (Enabled)
                {
                    graphics.DrawImage(image, imageBounds);
                }
                else
                {
                    ControlPaint.DrawImageDisabled(graphics, image, imageBounds.X, imageBounds.Y, BackColor);
                }
            }

            if (textBounds.Width <= 0 || textBounds.Height <= 0 || string.IsNullOrEmpty(Text))
            {
                return;
            }

            textBounds.Inflate(-TextPadding, 0);
            Font font = _appearance.Options.UseFont && _appearance.Font != null ? _appearance.Font : Font;
            TextFormatFlags flags = TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine;
            flags |= _appearance.Options.UseTextOptions && _appearance.TextOptions.HAlignment == HorzAlignment.Near ? TextFormatFlags.Left : TextFormatFlags.HorizontalCenter;
            if (!ShowKeyboardCues)
            {
                flags |= TextFormatFlags.HidePrefix;
            }
            TextRenderer.DrawText(graphics, Text, font, textBounds, foreColor, flags);
        }
    }
}
