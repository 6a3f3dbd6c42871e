// Stand-in for DevExpress.XtraEditors.SpinEdit (DevExpress WinForms, not served): a NumericUpDown. MinValue and
// MaxValue bound it, and a value outside them is brought to the nearer bound; IsFloatValue false and an "nN" mask
// give N decimals (none for "n0"), with thousands separators.
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    public class SpinEdit : NumericUpDown
    {
        private readonly ToolTipBinding _toolTip;

        public SpinEdit()
        {
            _toolTip = new ToolTipBinding(this);
            Properties = new SpinEditProperties(this);
        }

        public SpinEditProperties Properties { get; private set; }

        public new decimal Value
        {
            get { return base.Value; }
            set { base.Value = Math.Max(Minimum, Math.Min(Maximum, value)); }
        }

        public object EditValue
        {
            get { return Value; }
            set { Value = Convert.ToDecimal(value, CultureInfo.CurrentCulture); }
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
    }

    public class SpinEditProperties : ISupportInitialize
    {
        private readonly SpinEdit _owner;
        private bool _isFloatValue = true;

        internal SpinEditProperties(SpinEdit owner)
        {
            _owner = owner;
            Buttons = new EditorButtonCollection();
            Mask = new MaskProperties(owner);
        }

        public EditorButtonCollection Buttons { get; private set; }

        public MaskProperties Mask { get; private set; }

        public bool IsFloatValue
        {
            get { return _isFloatValue; }
            set
            {
                _isFloatValue = value;
                if (!value)
                {
                    _owner.DecimalPlaces = 0;
                }
            }
        }

        /// <summary>
        /// In this stub the bounds always clamp the value, even when both are zero, so a zero range
        /// pins Value to 0; in DevExpress, MinValue and MaxValue both 0 leave the value unlimited.
        /// </summary>
        public decimal MinValue
        {
            get { return _owner.Minimum; }
            set { _owner.Minimum = value; }
        }

        public decimal MaxValue
        {
            get { return _owner.Maximum; }
            set { _owner.Maximum = value; }
        }

        void ISupportInitialize.BeginInit()
        {
            _owner.BeginInit();
        }

        void ISupportInitialize.EndInit()
        {
            _owner.EndInit();
        }
    }

    public class MaskProperties
    {
        private readonly NumericUpDown _owner;
        private string _editMask;

        internal MaskProperties(NumericUpDown owner)
        {
            _owner = owner;
        }

        public string EditMask
        {
            get { return _editMask; }
            set
            {
                _editMask = value;
                int decimals;
                // Only a mask of n or N followed by digits has an effect in this stub, and any
                // other mask leaves the control as it was, while DevExpress also applies its other
                // numeric and custom masks.
                if (!string.IsNullOrEmpty(value) && (value[0] == 'n' || value[0] == 'N')
                    && int.TryParse(value.Substring(1), NumberStyles.None, CultureInfo.InvariantCulture, out decimals))
                {
                    _owner.DecimalPlaces = decimals;
                    _owner.ThousandsSeparator = true;
                }
            }
        }
    }
}
