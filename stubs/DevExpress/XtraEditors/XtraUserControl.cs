// Stand-in for DevExpress.XtraEditors.XtraUserControl (DevExpress WinForms, not served): a UserControl whose
// Appearance sets its background colour.
using System;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    public class XtraUserControl : UserControl
    {
        private readonly AppearanceObject _appearance = new AppearanceObject();

        public XtraUserControl()
        {
            _appearance.Changed += delegate
            {
                if (_appearance.Options.UseBackColor)
                {
                    BackColor = _appearance.BackColor;
                }
            };
        }

        public AppearanceObject Appearance
        {
            get { return _appearance; }
        }
    }
}
