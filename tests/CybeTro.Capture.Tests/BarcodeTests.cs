/*
 * Checks two barcode paths. The first theory feeds 44-digit codes to Boleto's two converters and
 * compares the typed line they return; a wrong length, a non-digit or null must give an empty
 * string. The second draws a code with ZXing's BarcodeWriter onto a white 1500x1500 page and saves
 * that page as a PNG or places it on a one-page PDF. It then runs BCReader.ReadBarcode on the file
 * and expects exactly one hit with the drawn format, content, order and position. Each run uses
 * its own temporary files and deletes them in finally, pass or fail.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using CybeTro.Capture.Barcode;
using CybeTro.Capture.Barcode.Format;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using Xunit;

namespace CybeTro.Capture.Tests
{
    public class BarcodeTests
    {
        /// <summary>
        /// The last three rows expect an empty line: 43 digits instead of 44, a letter in the last
        /// place, and null.
        /// </summary>
        [Theory]
        // Bank slip, 44 -> 47 digits: three fields with their Mod10 digits, the general digit, due factor and amount.
        [InlineData(true, "00193373700000001000500940144816060680935031", "00190500954014481606906809350314337370000000100")]
        // Utility bills, 44 -> 48 digits, one digit per 11-digit block: Mod10 when the third digit is 6 or 7, else Mod11.
        [InlineData(false, "84670000001435900240200240500024384221010811", "846700000017435900240209024050002435842210108119")]
        [InlineData(false, "83860000001234567890123456789012345678901234", "838600000018234567890128345678901235456789012341")]
        [InlineData(true, "0019337370000000100050094014481606068093503", "")]
        [InlineData(false, "8467000000143590024020024050002438422101081A", "")]
        [InlineData(true, null, "")]
        public void BoletoTurnsTheBarcodeIntoTheTypedLine(bool bank, string barcode, string line)
        {
            // The bank flag picks which converter is tested, so one row exercises only one of
            // them.
            Assert.Equal(line, bank ? Boleto.CodigoDeBarrasEmLinhaDigitavelNumerica(barcode) : Boleto.CodigoDeBarrasEmLinhaDigitavelArrecadacao(barcode));
        }

        [Theory]
        [InlineData(ZXing.BarcodeFormat.ITF, SDBarcodeFormat.ITF, "00193373700000001000500940144816060680935031", ".png")]
        [InlineData(ZXing.BarcodeFormat.QR_CODE, SDBarcodeFormat.QR_CODE, "cybetro://capture/batch/42", ".png")]
        [InlineData(ZXing.BarcodeFormat.ITF, SDBarcodeFormat.ITF, "84670000001435900240200240500024384221010811", ".pdf")]
        public void ReaderFindsTheBarcodeInAnImageOrPdfPage(ZXing.BarcodeFormat format, SDBarcodeFormat expected, string content, string extension)
        {
            // A GUID in "N" form gives a unique name, so runs never share a file. The page image
            // is first written to this name plus ".png" and then moved or converted to the final
            // name.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + extension);
            // Both codes are 1400 wide with a 20-pixel margin, so they fit across the 1500-pixel
            // page. The ITF code gets a 200-pixel strip and the QR code a 600-pixel height.
            var writer = new ZXing.BarcodeWriter { Format = format, Options = { Width = 1400, Height = format == ZXing.BarcodeFormat.ITF ? 200 : 600, Margin = 20 } };
            try
            {
                using (Bitmap code = writer.Write(content))
                using (var page = new Bitmap(1500, 1500))
                {
                    // The code sits lower on a white page, as on a scanned sheet.
                    using (Graphics g = Graphics.FromImage(page))
                    {
                        g.Clear(Color.White);
                        // The code's top edge is at y 600. The ITF strip therefore spans y 600 to
                        // 800 and the QR code y 600 to 1200, which is what the range check on
                        // ResultPoints below expects.
                        g.DrawImage(code, 50, 600, code.Width, code.Height);
                    }
                    page.Save(file + ".png", ImageFormat.Png);
                }
                // For a PDF, the PNG is scaled onto a 595x595-point square at the top of a new
                // page. This way the reader has to find the code in a rendered page rather than in
                // the bitmap.
                if (extension == ".pdf")
                {
                    var pdf = new PdfDocument();
                    using (XGraphics g = XGraphics.FromPdfPage(pdf.AddPage()))
                        g.DrawImage(XImage.FromFile(file + ".png"), 0, 0, 595, 595);
                    pdf.Save(file);
                }
                else
                    File.Move(file + ".png", file);

                // The 3 passed here must come back as the result's Order, as the assertions below
                // check.
                var results = new BCReader().ReadBarcode(file, 3, new SDBarcodeOptions(), 200);

                var result = Assert.Single(results);
                Assert.True(result.BarcodeFound);
                Assert.Equal(expected, result.BarcodeFormat);
                Assert.Equal(content, result.BarcodeContent);
                Assert.Equal(3, result.Order);
                // ResultPoints is checked as one number that must fall between 600 and 1300,
                // around where the code was drawn.
                Assert.InRange(result.ResultPoints, 600, 1300);
            }
            finally
            {
                // File.Delete does not throw for a missing file. This matters because after a PNG
                // run the ".png" file has already been moved away, while after a PDF run both
                // files exist.
                File.Delete(file);
                File.Delete(file + ".png");
            }
        }
    }
}
