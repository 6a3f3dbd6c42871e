// Stand-in for DevExpress.XtraEditors.LookUpEdit (DevExpress WinForms, not served): a drop-down list (ComboBox) of
// the DisplayMember texts of Properties.DataSource. It is bound to that data source through the BindingContext, so
// picking an item (SelectedIndex, as the user's choice sets it) moves the current item of the data source's
// CurrencyManager, such as a BindingSource's Position, and a move of that position shows the new current item.
// EditValue is the ValueMember value of the shown item, or null (nothing shown, the NullText in grey). Enter moves
// on to the next control when EnterMoveNextControl is set.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    public class LookUpEdit : ComboBox
    {
        public LookUpEdit()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            DrawMode = DrawMode.OwnerDrawFixed;
            Properties = new LookUpEditProperties(this);
        }

        public LookUpEditProperties Properties { get; private set; }

        public bool EnterMoveNextControl { get; set; }

        public object EditValue
        {
            get { return SelectedIndex < 0 ? null : SelectedValue; }
            set
            {
                if (value == null)
                {
                    SelectedIndex = -1;
                    return;
                }
                if (Properties.ThrowExceptionOnInvalidLookUpEditValueType && Items.Count > 0 && !string.IsNullOrEmpty(ValueMember))
                {
                    PropertyDescriptor member = TypeDescriptor.GetProperties(Items[0]).Find(ValueMember, true);
                    if (member != null && !member.PropertyType.IsInstanceOfType(value))
                    {
                        throw new ArgumentException(string.Format("The edit value type {0} does not match the value member type {1}.", value.GetType(), member.PropertyType));
                    }
                }
                SelectedValue = value;
            }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            // Showing nothing leaves the data source's current item where it is.
            if (SelectedIndex >= 0)
            {
                base.OnSelectedIndexChanged(e);
            }
        }

        protected override void SetItemsCore(System.Collections.IList value)
        {
            base.SetItemsCore(value);
            // Mono shows nothing after the data source's list is reset: the current item is shown again.
            if (DataManager != null && DataManager.Position >= 0 && DataManager.Position < Items.Count && SelectedIndex != DataManager.Position)
            {
                SelectedIndex = DataManager.Position;
            }
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData == Keys.Enter && EnterMoveNextControl && !DroppedDown && Parent != null)
            {
                Parent.SelectNextControl(this, true, true, true, true);
                return true;
            }
            return base.ProcessDialogKey(keyData);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            string text;
            Color color;
            if (e.Index < 0)
            {
                text = Properties.NullText;
                color = SystemColors.GrayText;
            }
            else
            {
                text = GetItemText(Items[e.Index]);
                color = (e.State & DrawItemState.Selected) == DrawItemState.Selected ? SystemColors.HighlightText : ForeColor;
            }
            TextRenderer.DrawText(e.Graphics, text, Font, e.Bounds, color, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
            e.DrawFocusRectangle();
        }
    }

    public class LookUpEditProperties : ISupportInitialize
    {
        private readonly LookUpEdit _owner;
        private string _nullText;

        internal LookUpEditProperties(LookUpEdit owner)
        {
            _owner = owner;
            Buttons = new EditorButtonCollection();
            Columns = new LookUpColumnInfoCollection();
        }

        public bool AutoHeight { get; set; }

        public BestFitMode BestFitMode { get; set; }

        public SearchMode SearchMode { get; set; }

        public bool ShowFooter { get; set; }

        public bool ShowHeader { get; set; }

        public bool ThrowExceptionOnInvalidLookUpEditValueType { get; set; }

        public EditorButtonCollection Buttons { get; private set; }

        public LookUpColumnInfoCollection Columns { get; private set; }

        public string NullText
        {
            get { return _nullText; }
            set { _nullText = value; _owner.Invalidate(); }
        }

        public object DataSource
        {
            get { return _owner.DataSource; }
            set { _owner.DataSource = value; }
        }

        public string DisplayMember
        {
            get { return _owner.DisplayMember; }
            set { _owner.DisplayMember = value; }
        }

        public string ValueMember
        {
            get { return _owner.ValueMember; }
            set { _owner.ValueMember = value; }
        }

        void ISupportInitialize.BeginInit()
        {
            _owner.BeginUpdate();
        }

        void ISupportInitialize.EndInit()
        {
            _owner.EndUpdate();
        }
    }
}
