// Stand-in for DevExpress.XtraEditors.ViewInfo.SimpleButtonViewInfo (DevExpress WinForms, not served): what a
// SimpleButton is drawn with. The button asks its view info (SimpleButton.CreateViewInfo) for the painter at every
// paint: the skin painter under the skin style, the flat one otherwise.
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors.Drawing;

namespace DevExpress.XtraEditors.ViewInfo
{
    public class SimpleButtonViewInfo
    {
        public SimpleButtonViewInfo(SimpleButton owner)
        {
            OwnerControl = owner;
        }

        public SimpleButton OwnerControl { get; private set; }

        protected virtual EditorButtonPainter GetButtonPainter()
        {
            if (OwnerControl.LookAndFeel.ActiveStyle == ActiveLookAndFeelStyle.Skin)
            {
                return new SkinEditorButtonPainter(OwnerControl.LookAndFeel.ActiveLookAndFeel);
            }
            return new EditorButtonPainter();
        }

        internal EditorButtonPainter ButtonPainter
        {
            get { return GetButtonPainter(); }
        }
    }
}
