using System;
using System.Collections.Generic;
using System.Linq;
using CybeTro.Capture.Barcode;
using CybeTro.Capture.Barcode.Format;
using CybeTro.Capture.Core;
using CybeTro.Capture.Core.Log;
using CybeTro.Capture.Core.Model;

namespace CybeTro.Capture.Views.Capture.Actions
{
    /// <summary>
    /// Leitura de código de barras da captura: quando a classe escolhida tem um índice de código de
    /// barras (EOIndexMode.Barcode), as páginas postas na captura são lidas (PDFs na resolução
    /// BarcodePDFResolution da classe) e o índice recebe o primeiro código achado; um boleto de 44
    /// dígitos vira a sua linha digitável (arrecadação quando começa por 8, bancário nos outros casos).
    /// </summary>
    internal class BarcodeReaderWrapper
    {
        private readonly CapturePageData _data;

        public BarcodeReaderWrapper(CapturePageData data)
        {
            _data = data;
        }

        /// <summary>
        /// Índice de código de barras da classe escolhida, ou null.
        /// </summary>
        private EOIndex BarcodeIndex
        {
            get
            {
                return _data.SelectedClass == null ? null : _data.SelectedClass.Indexes.FirstOrDefault(i => (i.Mode & EOIndexMode.Barcode) == EOIndexMode.Barcode);
            }
        }

        /// <summary>
        /// Chamado quando a classe muda: com índice de código de barras, lê as páginas já capturadas.
        /// </summary>
        public void CheckClass()
        {
            if (BarcodeIndex != null && _data.Files.Count > 0)
                ReadBarcode(_data.Files.OrderBy(f => f.Order).ToList());
        }

        /// <summary>
        /// Lê as páginas, em ordem, até achar um código, que vai para o índice de código de barras.
        /// </summary>
        public void ReadBarcode(IEnumerable<CapturePageData.FileCaptured> files)
        {
            EOIndex index = BarcodeIndex;
            if (index == null)
                return;

            using (BCReader reader = new BCReader())
            {
                foreach (CapturePageData.FileCaptured file in files)
                {
                    List<SDBarcodeResult> results;
                    try
                    {
                        results = reader.ReadBarcode(file.FileName, file.Order, new SDBarcodeOptions(), _data.SelectedClass.BarcodePDFResolution);
                    }
                    catch (Exception ex)
                    {
                        // Um arquivo que não é imagem nem PDF não tem código a ler.
                        Log.WriteWarning(Instances.InstancesLoad.InstanceSelected.InstanceName, string.Format("Barcode reading of '{0}' failed: {1}", file.FileName, ex.Message));
                        continue;
                    }

                    SDBarcodeResult found = results.FirstOrDefault(r => r.BarcodeFound);
                    if (found != null)
                    {
                        index.Value = TypedLine(found.BarcodeContent);
                        Log.WriteTrace(Instances.InstancesLoad.InstanceSelected.InstanceName, string.Format("Barcode {0} read from '{1}'", found.BarcodeFormat, file.FileName));
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// A linha digitável de um boleto de 44 dígitos; qualquer outro código fica como foi lido.
        /// </summary>
        private static string TypedLine(string code)
        {
            if (code == null || code.Length != 44 || !code.IsNumeric())
                return code;
            string line = code[0] == '8' ? Boleto.CodigoDeBarrasEmLinhaDigitavelArrecadacao(code) : Boleto.CodigoDeBarrasEmLinhaDigitavelNumerica(code);
            return line.Length > 0 ? line : code;
        }
    }
}
