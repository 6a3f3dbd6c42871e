// Stand-in for DevExpress.Utils appearance (DevExpress WinForms, not served): the colours, font and text options a
// control is drawn with. Setting BackColor, ForeColor or Font also turns on its Use flag (the Designer sets a label's
// font or red colour without the flag and expects it shown).
using System;
using System.Drawing;
using DevExpress.Utils.Drawing;

namespace DevExpress.Utils
{
    /// <summary>
    /// VertAlignment has only Default and Top in this stub, while the DevExpress enum also has
    /// Center and Bottom.
    /// </summary>
    public enum VertAlignment { Default, Top }

    /// <summary>
    /// HorzAlignment has only Default and Near in this stub, while the DevExpress enum also has
    /// Center and Far.
    /// </summary>
    public enum HorzAlignment { Default, Near }

    /// <summary>
    /// WordWrap has no Wrap member in this stub, unlike the DevExpress enum.
    /// </summary>
    public enum WordWrap { Default, NoWrap }

    public class AppearanceObject
    {
        private Color _backColor;
        private Color _foreColor;
        private Font _font;

        public AppearanceObject()
        {
            Options = new AppearanceOptions(this);
            TextOptions = new TextOptions(this);
        }

        internal event EventHandler Changed;

        public AppearanceOptions Options { get; private set; }

        public TextOptions TextOptions { get; private set; }

        public Color BackColor
        {
            get { return _backColor; }
            set { _backColor = value; Options.UseBackColor = true; }
        }

        public Color ForeColor
        {
            get { return _foreColor; }
            set { _foreColor = value; Options.UseForeColor = true; }
        }

        public Font Font
        {
            get { return _font; }
            set { _font = value; Options.UseFont = true; }
        }

        public Brush GetForeBrush(GraphicsCache cache)
        {
            return cache.GetSolidBrush(ForeColor);
        }

        public void DrawBackground(GraphicsCache cache, Rectangle bounds)
        {
            cache.Graphics.FillRectangle(cache.GetSolidBrush(BackColor), bounds);
        }

        public StringFormat GetStringFormat()
        {
            StringFormat format = new StringFormat();
            format.Alignment = TextOptions.HAlignment == HorzAlignment.Near ? StringAlignment.Near : StringAlignment.Center;
            format.LineAlignment = TextOptions.VAlignment == VertAlignment.Top ? StringAlignment.Near : StringAlignment.Center;
            format.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;
            format.Trimming = StringTrimming.EllipsisCharacter;
            if (TextOptions.WordWrap == WordWrap.NoWrap)
            {
                format.FormatFlags |= StringFormatFlags.NoWrap;
            }
            return format;
        }

        internal void OnChanged()
        {
            EventHandler handler = Changed;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }

    public class AppearanceOptions
    {
        private readonly AppearanceObject _owner;
        private bool _useBackColor;
        private bool _useForeColor;
        private bool _useFont;
        private bool _useTextOptions;

        internal AppearanceOptions(AppearanceObject owner)
        {
            _owner = owner;
        }

        public bool UseBackColor
        {
            get { return _useBackColor; }
            set { _useBackColor = value; _owner.OnChanged(); }
        }

        public bool UseForeColor
        {
            get { return _useForeColor; }
            set { _useForeColor = value; _owner.OnChanged(); }
        }

        public bool UseFont
        {
            get { return _useFont; }
            set { _useFont = value; _owner.OnChanged(); }
        }

        public bool UseTextOptions
        {
            get { return _useTextOptions; }
            set { _useTextOptions = value; _owner.OnChanged(); }
        }
    }

    public class TextOptions
    {
        private readonly AppearanceObject _owner;
        private VertAlignment _vAlignment;
        private HorzAlignment _hAlignment;
        private WordWrap _wordWrap;

        internal TextOptions(AppearanceObject owner)
        {
            _owner = owner;
        }

        public VertAlignment VAlignment
        {
            get { return _vAlignment; }
            set { _vAlignment = value; _owner.OnChanged(); }
        }

        public HorzAlignment HAlignment
        {
            get { return _hAlignment; }
            set { _hAlignment = value; _owner.OnChanged(); }
        }

        public WordWrap WordWrap
        {
            get { return _wordWrap; }
            set { _wordWrap = value; _owner.OnChanged(); }
        }
    }
}
