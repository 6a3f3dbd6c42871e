using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ViewInfo;

namespace CybeTro.Capture.UI
{
    /// <summary>
    /// Primary button that confirms a page (the capture page's send button). It is a SimpleButton drawn through
    /// AcceptButtonViewInfo, whose painter uses the skin's "AcceptButton" element.
    /// </summary>
    public class AcceptButton : SimpleButton
    {
        protected override SimpleButtonViewInfo CreateViewInfo()
        {
            return new AcceptButtonViewInfo(this);
        }
    }
}
