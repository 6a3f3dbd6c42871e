using System.Drawing;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace CybeTro.Capture.Views.Capture.Controls
{
    /// <summary>
    /// Botões da página de captura, planos como o botão do scanner: os primários (entradas da captura)
    /// na cor da página com o texto branco à esquerda; o secundário (limpar) branco com o texto na cor
    /// da página.
    /// </summary>
    internal static class CaptureButton
    {
        public static Color PrimaryColor
        {
            get { return Color.FromArgb(56, 182, 189); }
        }

        public static SimpleButton Primary()
        {
            SimpleButton button = Flat(PrimaryColor, Color.White);
            button.Appearance.Options.UseTextOptions = true;
            button.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
            return button;
        }

        public static SimpleButton Secondary()
        {
            return Flat(Color.White, PrimaryColor);
        }

        private static SimpleButton Flat(Color backColor, Color foreColor)
        {
            SimpleButton button = new SimpleButton();
            button.Appearance.BackColor = backColor;
            button.Appearance.ForeColor = foreColor;
            button.Appearance.Options.UseBackColor = true;
            button.Appearance.Options.UseForeColor = true;
            button.LookAndFeel.Style = LookAndFeelStyle.Flat;
            button.LookAndFeel.UseDefaultLookAndFeel = false;
            return button;
        }
    }
}
