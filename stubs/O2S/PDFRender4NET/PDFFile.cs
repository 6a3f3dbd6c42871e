// Stand-in for O2S PDFRender4NET (PDF page rendering): a PDF whose pages are rendered into bitmaps by
// Debian's pdftoppm (apt poppler-utils).
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;

namespace O2S.Components.PDFRender4NET
{
    public class PDFFile
    {
        private readonly byte[] _bytes;

        private PDFFile(byte[] bytes)
        {
            _bytes = bytes;
        }

        /// <summary>
        /// Kept as set.
        /// </summary>
        public string SerialNumber { get; set; }

        /// <summary>
        /// Takes the whole PDF held in the stream (from its start when the stream can seek).
        /// </summary>
        public static PDFFile Open(Stream stream)
        {
            if (stream.CanSeek)
                stream.Seek(0, SeekOrigin.Begin);
            using (MemoryStream copy = new MemoryStream())
            {
                stream.CopyTo(copy);
                return new PDFFile(copy.ToArray());
            }
        }

        /// <summary>
        /// The page (0 is the first) rendered at dpi dots per inch.
        /// </summary>
        public Bitmap GetPageImage(int pageIndex, int dpi)
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                string pdfFile = Path.Combine(folder, "page.pdf");
                string imageRoot = Path.Combine(folder, "page");
                File.WriteAllBytes(pdfFile, _bytes);
                ProcessStartInfo start = new ProcessStartInfo("pdftoppm", string.Format("-f {0} -l {0} -r {1} -png -singlefile \"{2}\" \"{3}\"", pageIndex + 1, dpi, pdfFile, imageRoot))
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true,
                };
                using (Process process = Process.Start(start))
                {
                    var output = process.StandardOutput.ReadToEndAsync();
                    string error = process.StandardError.ReadToEnd();
                    process.WaitForExit();
                    if (process.ExitCode != 0 || !File.Exists(imageRoot + ".png"))
                        throw new InvalidOperationException(string.Format("pdftoppm could not render page {0}: {1}", pageIndex + 1, error));
                }
                using (Image rendered = Image.FromFile(imageRoot + ".png"))
                {
                    Bitmap image = new Bitmap(rendered);
                    image.SetResolution(dpi, dpi);
                    return image;
                }
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
