// Stand-in for DevExpress.XtraEditors.CheckEdit (DevExpress WinForms, not served): a CheckBox whose caption is
// Properties.Caption (the same as Text).
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    public class CheckEdit : CheckBox
    {
        private readonly ToolTipBinding _toolTip;

        public CheckEdit()
        {
            _toolTip = new ToolTipBinding(this);
            Properties = new CheckEditProperties(this);
        }

        public CheckEditProperties Properties { get; private set; }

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
    }

    public class CheckEditProperties : ISupportInitialize
    {
        private readonly CheckEdit _owner;
        private readonly AppearanceObject _appearance = new AppearanceObject();

        internal CheckEditProperties(CheckEdit owner)
        {
            _owner = owner;
            _appearance.Changed += delegate
            {
                _owner.AutoEllipsis = _appearance.Options.UseTextOptions && _appearance.TextOptions.WordWrap == WordWrap.NoWrap;
            };
        }

        public string Caption
        {
            get { return _owner.Text; }
            set { _owner.Text = value; }
        }

        public AppearanceObject Appearance
        {
            get { return _appearance; }
        }

        void ISupportInitialize.BeginInit()
        {
            _owner.SuspendLayout();
        }

        void ISupportInitialize.EndInit()
        {
            _owner.ResumeLayout();
        }
    }
}
