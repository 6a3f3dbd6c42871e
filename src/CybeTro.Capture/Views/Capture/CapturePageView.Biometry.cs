using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CybeTro.Capture.Biometry.API.v3;
using CybeTro.Capture.Biometry.API.v3.Model;
using CybeTro.Capture.Core.Globalization;
using CybeTro.Capture.Core.Log;
using CybeTro.Capture.Core.Model;

namespace CybeTro.Capture.Views.Capture
{
    public partial class CapturePageView
    {
        /// <summary>
        /// Pede a foto do cliente (um arquivo de imagem) e a envia ao serviço de biometria.
        /// </summary>
        partial void CaptureBiometricPhoto()
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = string.Format("{0} (*.jpg;*.jpeg;*.png)|*.jpg;*.jpeg;*.png", Strings.GetString("Imagens"));
                dialog.Title = Strings.GetString("Biometria Facial (Foto)");
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    SendBiometricPhoto(dialog.FileName);
                }
            }
        }

        /// <summary>
        /// Cria o processo de biometria da foto, com o cliente dado pelos índices da classe (o primeiro
        /// número preenchido é o código, o primeiro texto preenchido o nome), e guarda o número do
        /// processo no índice BIOMETRIA. Usa os endereços e a chave que o download das definições gravou.
        /// </summary>
        internal void SendBiometricPhoto(string photoFile)
        {
            EOIndex index = _data.SelectedClass.Indexes.First(x => x.FormatMask.Contains("BIOMETRIA"));
            EOIndex code = _data.SelectedClass.Indexes.FirstOrDefault(x => x.DataType == EOIndexDataType.Numeric && !x.IsHidden && !string.IsNullOrEmpty(x.Value));
            EOIndex name = _data.SelectedClass.Indexes.FirstOrDefault(x => x.DataType == EOIndexDataType.Text && !x.IsHidden && x != index && !string.IsNullOrEmpty(x.Value));
            try
            {
                Settings settings = Settings.Instance;
                BiometryService service = new BiometryService(settings.FraudModule.ClientURL, settings.PlatformAuthAud, settings.PlatformAuthSub,
                    settings.FraudModule.ApiKey, Encoding.UTF8.GetBytes(settings.FraudModule.BioPrivateKey ?? string.Empty), settings.PlatformAuthTenantID);
                ProcessResultModel result = service.CreateProcess(code == null ? string.Empty : code.Value, name == null ? string.Empty : name.Value, string.Empty,
                    Convert.ToBase64String(File.ReadAllBytes(photoFile)));
                if (string.IsNullOrEmpty(result.Error.Code))
                {
                    index.Value = result.Id;
                }
                else
                {
                    XtraMessageBox.Show(this, result.Error.Description, Strings.GetString("Atenção"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                Log.WriteError(Instances.InstancesLoad.InstanceSelected.InstanceName, "Biometric photo failed", ex);
                XtraMessageBox.Show(this, ex.Message, Strings.GetString("Atenção"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
    }
}
