// Stand-in for DevExpress.LookAndFeel (DevExpress WinForms, not served): a control's look and feel. A control uses
// the application default (skin style, first registered skin) until UseDefaultLookAndFeel is turned off; then its
// own Style counts.
using DevExpress.Skins;

namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { Skin, Flat }

    public enum ActiveLookAndFeelStyle { Skin, Flat }

    public class UserLookAndFeel : ISkinProvider
    {
        private static readonly UserLookAndFeel _default = new UserLookAndFeel { UseDefaultLookAndFeel = false };

        internal UserLookAndFeel()
        {
            UseDefaultLookAndFeel = true;
        }

        public static UserLookAndFeel Default
        {
            get { return _default; }
        }

        public LookAndFeelStyle Style { get; set; }

        public bool UseDefaultLookAndFeel { get; set; }

        /// <summary>
        /// The look and feel that is in force: the default one while UseDefaultLookAndFeel is on.
        /// </summary>
        public UserLookAndFeel ActiveLookAndFeel
        {
            get { return UseDefaultLookAndFeel && this != _default ? _default : this; }
        }

        public ActiveLookAndFeelStyle ActiveStyle
        {
            get { return ActiveLookAndFeel.Style == LookAndFeelStyle.Skin ? ActiveLookAndFeelStyle.Skin : ActiveLookAndFeelStyle.Flat; }
        }

        string ISkinProvider.SkinName
        {
            get
            {
                SkinContainerCollection skins = SkinManager.Default.Skins;
                return skins.Count > 0 ? skins[0].SkinName : null;
            }
        }
    }
}
