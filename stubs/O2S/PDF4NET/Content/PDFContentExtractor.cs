// Stand-in for O2S PDF4NET (PDF creation and reading): the text of a page. PDFsharp reads no text, so the
// page is handed to Debian's pdftotext (apt poppler-utils).
using System;
using System.Diagnostics;
using System.IO;

namespace O2S.Components.PDF4NET.Content
{
    public class PDFContentExtractor
    {
        private readonly PDFPage _page;

        public PDFContentExtractor(PDFPage page)
        {
            _page = page;
        }

        /// <summary>
        /// The page's text in reading order (pdftotext -layout).
        /// </summary>
        public string ExtractText()
        {
            // A document made here is saved first (see PDFDocument.Save).
            byte[] bytes = _page.Document.GetBytes();
            int pageNumber = 1;
            while (!ReferenceEquals(_page.Document.Pages[pageNumber - 1], _page))
                pageNumber++;

            string pdfFile = Path.GetTempFileName();
            try
            {
                File.WriteAllBytes(pdfFile, bytes);
                ProcessStartInfo start = new ProcessStartInfo("pdftotext", string.Format("-layout -enc UTF-8 -f {0} -l {0} \"{1}\" -", pageNumber, pdfFile))
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true,
                    StandardOutputEncoding = System.Text.Encoding.UTF8,
                };
                using (Process process = Process.Start(start))
                {
                    var error = process.StandardError.ReadToEndAsync();
                    string text = process.StandardOutput.ReadToEnd();
                    process.WaitForExit();
                    if (process.ExitCode != 0)
                        throw new InvalidOperationException("pdftotext failed: " + error.Result);
                    return text;
                }
            }
            finally
            {
                File.Delete(pdfFile);
            }
        }
    }
}
