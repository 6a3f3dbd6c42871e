// Stand-in for DevExpress.XtraEditors.ListBoxControl (DevExpress WinForms, not served): an owner-drawn ListBox
// whose DrawItem hands each item's bounds, state, appearance (colours by selection, the list's font) and a
// GraphicsCache to the handler; the item is drawn plainly unless the handler sets Handled. Bound like a ListBox
// (DataSource, DisplayMember, ValueMember), so a BindingSource and the selection follow each other.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    public delegate void ListBoxDrawItemEventHandler(object sender, ListBoxDrawItemEventArgs e);

    public class ListBoxDrawItemEventArgs : System.EventArgs
    {
        internal ListBoxDrawItemEventArgs(GraphicsCache cache, AppearanceObject appearance, Rectangle bounds, int index, DrawItemState state)
        {
            Cache = cache;
            Appearance = appearance;
            Bounds = bounds;
            Index = index;
            State = state;
        }

        public GraphicsCache Cache { get; private set; }

        public Graphics Graphics
        {
            get { return Cache.Graphics; }
        }

        public AppearanceObject Appearance { get; private set; }

        public Rectangle Bounds { get; private set; }

        public int Index { get; private set; }

        public DrawItemState State { get; private set; }

        public bool Handled { get; set; }
    }

    public class ListBoxControl : ListBox, ISupportInitialize
    {
        private BorderStyles _borderStyle;

        public ListBoxControl()
        {
            DrawMode = DrawMode.OwnerDrawFixed;
            IntegralHeight = false;
        }

        public new event ListBoxDrawItemEventHandler DrawItem;

        public new BorderStyles BorderStyle
        {
            get { return _borderStyle; }
            set
            {
                _borderStyle = value;
                base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
            }
        }

        /// <summary>
        /// The ValueMember value of the item at that index.
        /// </summary>
        public object GetItemValue(int index)
        {
            return FilterItemOnProperty(Items[index], ValueMember);
        }

        /// <summary>
        /// The DisplayMember text of the item at that index.
        /// </summary>
        public string GetItemText(int index)
        {
            return GetItemText(Items[index]);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            if (e.Index < 0 || e.Index >= Items.Count)
            {
                return;
            }

            bool selected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;
            AppearanceObject appearance = new AppearanceObject();
            appearance.BackColor = selected ? SystemColors.Highlight : BackColor;
            appearance.ForeColor = selected ? SystemColors.HighlightText : ForeColor;
            appearance.Font = Font;
            appearance.TextOptions.HAlignment = HorzAlignment.Near;

            GraphicsCache cache = new GraphicsCache(e.Graphics);
            try
            {
                ListBoxDrawItemEventArgs args = new ListBoxDrawItemEventArgs(cache, appearance, e.Bounds, e.Index, e.State);
                ListBoxDrawItemEventHandler handler = DrawItem;
                if (handler != null)
                {
                    handler(this, args);
                }
                if (!args.Handled)
                {
                    appearance.DrawBackground(cache, e.Bounds);
                    cache.DrawString(GetItemText(e.Index), appearance.Font, appearance.GetForeBrush(cache), e.Bounds, appearance.GetStringFormat());
                }
            }
            finally
            {
                cache.Release();
            }
        }

        void ISupportInitialize.BeginInit()
        {
            BeginUpdate();
        }

        void ISupportInitialize.EndInit()
        {
            EndUpdate();
        }
    }
}
