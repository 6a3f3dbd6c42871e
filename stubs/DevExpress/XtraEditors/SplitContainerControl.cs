// Stand-in for DevExpress.XtraEditors.SplitContainerControl (DevExpress WinForms, not served): two panels side by
// side (Horizontal, the default) or one above the other, split at SplitterPosition (the size of Panel1, kept within
// the panels' MinSize) by a bar the mouse can drag. PanelVisibility shows both panels or one filling the control.
// On resize Panel1 keeps its size (FixedPanel.Panel1, the default), or with FixedPanel.None the split keeps its
// proportion.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// SplitFixedPanel has no Panel2 member in this stub, unlike DevExpress, where it keeps the
    /// second panel's size on resize.
    /// </summary>
    public enum SplitFixedPanel { Panel1, None }

    public enum SplitPanelVisibility { Both, Panel1, Panel2 }

    public class SplitGroupPanel : Panel
    {
        internal SplitGroupPanel()
        {
        }

        public int MinSize { get; set; }
    }

    public class SplitContainerControl : Control, ISupportInitialize
    {
        private const int SplitterWidth = 5;
        private bool _horizontal = true;
        private int _splitterPosition = 100;
        private SplitFixedPanel _fixedPanel;
        private SplitPanelVisibility _panelVisibility;
        private int _lastLength;
        private bool _initializing;
        private bool _dragging;

        public SplitContainerControl()
        {
            SetStyle(ControlStyles.ContainerControl | ControlStyles.ResizeRedraw, true);
            Panel1 = new SplitGroupPanel();
            Panel2 = new SplitGroupPanel();
            Controls.Add(Panel1);
            Controls.Add(Panel2);
        }

        public SplitGroupPanel Panel1 { get; private set; }

        public SplitGroupPanel Panel2 { get; private set; }

        public bool Horizontal
        {
            get { return _horizontal; }
            set { _horizontal = value; _lastLength = Length; PerformLayout(); }
        }

        public int SplitterPosition
        {
            get { return _splitterPosition; }
            set { _splitterPosition = value; PerformLayout(); }
        }

        public SplitFixedPanel FixedPanel
        {
            get { return _fixedPanel; }
            set { _fixedPanel = value; }
        }

        public SplitPanelVisibility PanelVisibility
        {
            get { return _panelVisibility; }
            set { _panelVisibility = value; PerformLayout(); }
        }

        private int Length
        {
            get { return _horizontal ? ClientSize.Width : ClientSize.Height; }
        }

        private Rectangle SplitterBounds
        {
            get
            {
                int position = ClampedPosition;
                return _horizontal
                    ? new Rectangle(position, 0, SplitterWidth, ClientSize.Height)
                    : new Rectangle(0, position, ClientSize.Width, SplitterWidth);
            }
        }

        private int ClampedPosition
        {
            get
            {
                int max = Length - SplitterWidth - Panel2.MinSize;
                int position = Math.Min(_splitterPosition, max);
                return Math.Max(Math.Max(position, Panel1.MinSize), 0);
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            int length = Length;
            if (!_initializing && _fixedPanel == SplitFixedPanel.None && _lastLength > 0 && length > 0)
            {
                _splitterPosition = (int)Math.Round(_splitterPosition * (double)length / _lastLength);
            }
            if (length > 0)
            {
                _lastLength = length;
            }
            base.OnSizeChanged(e);
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            Rectangle client = ClientRectangle;
            Panel1.Visible = _panelVisibility != SplitPanelVisibility.Panel2;
            Panel2.Visible = _panelVisibility != SplitPanelVisibility.Panel1;
            if (_panelVisibility == SplitPanelVisibility.Panel1)
            {
                Panel1.Bounds = client;
                return;
            }
            if (_panelVisibility == SplitPanelVisibility.Panel2)
            {
                Panel2.Bounds = client;
                return;
            }

            Rectangle splitter = SplitterBounds;
            if (_horizontal)
            {
                Panel1.Bounds = Rectangle.FromLTRB(client.Left, client.Top, splitter.Left, client.Bottom);
                Panel2.Bounds = Rectangle.FromLTRB(splitter.Right, client.Top, Math.Max(splitter.Right, client.Right), client.Bottom);
            }
            else
            {
                Panel1.Bounds = Rectangle.FromLTRB(client.Left, client.Top, client.Right, splitter.Top);
                Panel2.Bounds = Rectangle.FromLTRB(client.Left, splitter.Bottom, client.Right, Math.Max(splitter.Bottom, client.Bottom));
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && _panelVisibility == SplitPanelVisibility.Both && SplitterBounds.Contains(e.Location))
            {
                _dragging = true;
                Capture = true;
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (_dragging)
            {
                SplitterPosition = (_horizontal ? e.X : e.Y) - SplitterWidth / 2;
                _splitterPosition = ClampedPosition;
            }
            else
            {
                bool over = _panelVisibility == SplitPanelVisibility.Both && SplitterBounds.Contains(e.Location);
                Cursor = over ? (_horizontal ? Cursors.VSplit : Cursors.HSplit) : Cursors.Default;
            }
            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            _dragging = false;
            Capture = false;
            base.OnMouseUp(e);
        }

        void ISupportInitialize.BeginInit()
        {
            _initializing = true;
        }

        void ISupportInitialize.EndInit()
        {
            _initializing = false;
            _lastLength = Length;
            PerformLayout();
        }
    }
}
