// Stand-in for DevExpress.Utils.ToolTipController (DevExpress WinForms, not served): shows the ToolTipTitle and
// ToolTip of the controls that name it, through a Windows Forms ToolTip. Controls that name none use a shared one.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum ToolTipType { Default, SuperTip }

    public class ToolTipController : Component
    {
        private static ToolTipController _shared;
        private readonly ToolTip _toolTip = new ToolTip();

        public ToolTipController(IContainer container)
        {
            if (container != null)
            {
                container.Add(this);
            }
        }

        private ToolTipController()
        {
        }

        public ToolTipType ToolTipType { get; set; }

        internal static ToolTipController Shared
        {
            get { return _shared ?? (_shared = new ToolTipController()); }
        }

        /// <summary>
        /// Sets the tip on the control and on its child controls (an editor's inner box covers it).
        /// </summary>
        internal void SetToolTip(Control control, string title, string text)
        {
            string tip = string.IsNullOrEmpty(title) ? text : (string.IsNullOrEmpty(text) ? title : title + "\n" + text);
            _toolTip.SetToolTip(control, tip);
            foreach (Control child in control.Controls)
            {
                _toolTip.SetToolTip(child, tip);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _toolTip.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// The ToolTip, ToolTipTitle and ToolTipController of one control, kept in step with the controller.
    /// </summary>
    internal sealed class ToolTipBinding
    {
        private readonly Control _owner;
        private ToolTipController _controller;
        private string _title;
        private string _text;

        internal ToolTipBinding(Control owner)
        {
            _owner = owner;
        }

        internal string Title
        {
            get { return _title; }
            set { _title = value; Apply(); }
        }

        internal string Text
        {
            get { return _text; }
            set { _text = value; Apply(); }
        }

        internal ToolTipController Controller
        {
            get { return _controller; }
            set
            {
                (_controller ?? ToolTipController.Shared).SetToolTip(_owner, null, null);
                _controller = value;
                Apply();
            }
        }

        private void Apply()
        {
            (_controller ?? ToolTipController.Shared).SetToolTip(_owner, _title, _text);
        }
    }
}
