/*
 * Paints skinned editor buttons with the skin element named "AcceptButton" from the common skin of
 * the default look and feel. When the active skin defines no such element, it falls back to the
 * standard element for the button kind.
 */
using System.Windows.Forms;
using DevExpress.Skins;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using DevExpress.Skins.Info;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Drawing.Helpers;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.ViewInfo;

namespace CybeTro.Capture.UI
{
    public class AcceptButtonPainter : SkinEditorButtonPainter
    {    
        public AcceptButtonPainter(DevExpress.Skins.ISkinProvider provider)
            : base(provider)
        {

        }

        protected override DevExpress.Skins.SkinElement GetSkinElement(DevExpress.XtraEditors.Drawing.EditorButtonObjectInfoArgs e, DevExpress.XtraEditors.Controls.ButtonPredefines kind)
        {
            // The skin comes from UserLookAndFeel.Default, not from the provider passed to the
            // constructor.
            Skin skin = CommonSkins.GetSkin(UserLookAndFeel.Default.ActiveLookAndFeel);
            return skin["AcceptButton"] ?? base.GetSkinElement(e, kind);
        }

    }
}
