/*
 * Gives a SimpleButton the AcceptButtonPainter only when the button uses the default border style
 * under an active skin. Any other border or look-and-feel style keeps the base painter.
 */
using DevExpress.Skins;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraEditors.Drawing;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors.Controls;
using DevExpress.Skins.XtraForm;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Drawing.Helpers;
using DevExpress.Skins.Info;

namespace CybeTro.Capture.UI
{
    public class AcceptButtonViewInfo : SimpleButtonViewInfo
    {
        public AcceptButtonViewInfo(SimpleButton button)
            : base(button)
        {
        }

        protected override EditorButtonPainter GetButtonPainter()
        {
            // Each call that meets both conditions builds a new painter, using the owner control's
            // active look and feel as its skin provider.
            if (this.OwnerControl.BorderStyle == DevExpress.XtraEditors.Controls.BorderStyles.Default && this.OwnerControl.LookAndFeel.ActiveStyle == ActiveLookAndFeelStyle.Skin)            
                return new AcceptButtonPainter(OwnerControl.LookAndFeel.ActiveLookAndFeel);            
            return (base.GetButtonPainter());
        }
    }
}
