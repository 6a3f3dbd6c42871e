/*
 * A TableLayoutPanel that does all its painting in WM_PAINT with optimized double buffering, to
 * cut flicker when cells redraw. It owns a component container, created in InitializeComponent and
 * disposed with the panel.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Security;
using System.Drawing.Drawing2D;

namespace System.Windows.Forms
{
    public class TableLayoutPanelEx : TableLayoutPanel
    {
        private System.ComponentModel.IContainer components = null;
        public TableLayoutPanelEx()
        {
            InitializeComponent();
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
