using System.Drawing;
using System.Windows.Forms;
using CybeTro.Capture.Core.Globalization;

namespace CybeTro.Capture.Views.Capture
{
    /// <summary>
    /// Progresso do envio da digitalização em lote, sem modo: a página avança a barra a cada página
    /// e consulta DialogResult, que Cancelar torna Cancel.
    /// </summary>
    internal class BatchScanDialog : Form
    {
        private readonly Label _messageLabel = new Label { Dock = DockStyle.Top, Height = 30, TextAlign = ContentAlignment.MiddleLeft };
        private readonly ProgressBar _progressBar = new ProgressBar { Dock = DockStyle.Top, Height = 20, Step = 1 };
        private readonly Button _cancelButton = new Button { Anchor = AnchorStyles.Bottom | AnchorStyles.Right, AutoSize = true };

        public BatchScanDialog()
        {
            Text = Strings.GetString("Digitalizar em lote");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(380, 100);
            Padding = new Padding(10);

            _cancelButton.Text = Strings.GetString("Cancelar");
            _cancelButton.Location = new Point(ClientSize.Width - 90, ClientSize.Height - 35);
            _cancelButton.Click += delegate { DialogResult = DialogResult.Cancel; };

            Controls.Add(_cancelButton);
            Controls.Add(_progressBar);
            Controls.Add(_messageLabel);
        }

        public int ProgressMaximum
        {
            get { return _progressBar.Maximum; }
            set { _progressBar.Maximum = value; }
        }

        public string Message
        {
            get { return _messageLabel.Text; }
            set { _messageLabel.Text = value; }
        }

        /// <summary>
        /// Avança uma página e atende a janela (o clique em Cancelar).
        /// </summary>
        public void UpdateDialog()
        {
            _progressBar.PerformStep();
            Application.DoEvents();
        }
    }
}
