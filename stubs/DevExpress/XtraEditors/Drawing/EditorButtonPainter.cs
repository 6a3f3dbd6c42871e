// Stand-in for DevExpress.XtraEditors.Drawing button painters (DevExpress WinForms, not served). A painter draws a
// button's face: the flat one in the appearance's back colour (or the control colour), lighter when hot and darker
// when pressed; the skin one in the colours of the skin element that GetSkinElement picks ("Button" of the
// provider's skin), falling back to the flat face when there is no such element.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Drawing
{
    public class EditorButtonObjectInfoArgs
    {
        internal EditorButtonObjectInfoArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance, ButtonPredefines kind, bool hot, bool pressed, bool enabled)
        {
            Cache = cache;
            Bounds = bounds;
            Appearance = appearance;
            Kind = kind;
            Hot = hot;
            Pressed = pressed;
            Enabled = enabled;
        }

        internal GraphicsCache Cache { get; private set; }
        internal Rectangle Bounds { get; private set; }
        internal AppearanceObject Appearance { get; private set; }
        internal ButtonPredefines Kind { get; private set; }
        internal bool Hot { get; private set; }
        internal bool Pressed { get; private set; }
        internal bool Enabled { get; private set; }

        /// <summary>
        /// The text colour the painter chose, for the caller that draws the caption.
        /// </summary>
        internal Color ForeColor { get; set; }
    }

    public class EditorButtonPainter
    {
        internal EditorButtonPainter()
        {
        }

        internal virtual void DrawObject(EditorButtonObjectInfoArgs e)
        {
            Color back = e.Appearance.Options.UseBackColor ? e.Appearance.BackColor : SystemColors.Control;
            if (!e.Enabled)
            {
                back = ControlPaint.LightLight(back);
            }
            else if (e.Pressed)
            {
                back = ControlPaint.Dark(back, 0.1f);
            }
            else if (e.Hot)
            {
                back = ControlPaint.Light(back, 0.3f);
            }

            Graphics g = e.Cache.Graphics;
            g.FillRectangle(e.Cache.GetSolidBrush(back), e.Bounds);
            using (Pen border = new Pen(ControlPaint.Dark(back, 0.2f)))
            {
                g.DrawRectangle(border, e.Bounds.X, e.Bounds.Y, e.Bounds.Width - 1, e.Bounds.Height - 1);
            }
            e.ForeColor = e.Appearance.Options.UseForeColor ? e.Appearance.ForeColor : SystemColors.ControlText;
        }
    }

    public class SkinEditorButtonPainter : EditorButtonPainter
    {
        private readonly ISkinProvider _provider;

        public SkinEditorButtonPainter(ISkinProvider provider)
        {
            _provider = provider;
        }

        protected virtual SkinElement GetSkinElement(EditorButtonObjectInfoArgs e, ButtonPredefines kind)
        {
            Skin skin = CommonSkins.GetSkin(_provider);
            return skin != null ? skin["Button"] : null;
        }

        internal override void DrawObject(EditorButtonObjectInfoArgs e)
        {
            SkinElement element = GetSkinElement(e, e.Kind);
            if (element == null)
            {
                base.DrawObject(e);
                return;
            }

            Color top = e.Pressed ? element.BackColor2 : element.BackColor;
            Color bottom = e.Pressed ? element.BackColor : element.BackColor2;
            if (e.Hot && !e.Pressed)
            {
                top = ControlPaint.Light(top, 0.3f);
                bottom = ControlPaint.Light(bottom, 0.3f);
            }

            Graphics g = e.Cache.Graphics;
            Rectangle bounds = e.Bounds;
            if (bounds.Width > 0 && bounds.Height > 0)
            {
                using (LinearGradientBrush brush = new LinearGradientBrush(bounds, top, bottom, LinearGradientMode.Vertical))
                {
                    g.FillRectangle(brush, bounds);
                }
            }
            using (Pen border = new Pen(element.BorderColor))
            {
                g.DrawRectangle(border, bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
            }
            Color fore = e.Appearance.Options.UseForeColor ? e.Appearance.ForeColor : element.ForeColor;
            e.ForeColor = e.Enabled ? fore : SystemColors.GrayText;
        }
    }
}
