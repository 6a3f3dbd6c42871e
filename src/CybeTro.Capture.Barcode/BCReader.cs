/*
 * Reads barcodes from an image file or from every page of a PDF and returns them as
 * SDBarcodeResult objects sorted by vertical position. The path overload stores the caller's order
 * number in _order, turns the file into bitmaps, and passes them to the list overload. For a PDF,
 * ExtractImagesO2 supplies one bitmap per page. The list overload runs the Vintasoft reader on
 * each bitmap, stamps _order on each result, and maps the reader's type name through
 * TranslateBarcodeFormat.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using O2S.Components.PDF4NET;
using O2S.Components.PDF4NET.Content;
using CybeTro.Capture.Core.Log;

using System.Diagnostics;
using System.Linq;

namespace CybeTro.Capture.Barcode
{
    public class BCReader : IDisposable
    {
        /// <summary>
        /// Page order.
        /// </summary>
        private int _order;
        
        /// <summary>
        /// Readbarcode.
        /// </summary>
        /// <param name="images">Image list.</param>
        /// <param name="options">Barcode options.</param>
        public List<SDBarcodeResult> ReadBarcode(
            List<Bitmap> images, SDBarcodeOptions options)
        {
            // One stopwatch is reused for every image, so all barcodes found in the same image
            // share that image's ReadDuration.
            var timer = new Stopwatch();
            List<SDBarcodeResult> barcodes = new List<SDBarcodeResult>();
            Vintasoft.Barcode.BarcodeReader vintasoftReader = new Vintasoft.Barcode.BarcodeReader();
            Vintasoft.Barcode.BarcodeType barcodes_types = (Vintasoft.Barcode.BarcodeType)37225012L;

            vintasoftReader.Settings.AutomaticRecognition = true;
            // The reader drops detections below confidence 95, so it may miss some barcodes in
            // return for fewer false reads.
            vintasoftReader.Settings.MinConfidence = 95;
            // Scanning both directions lets barcodes printed sideways on the page still be found.
            vintasoftReader.Settings.ScanDirection = Vintasoft.Barcode.ScanDirection.Horizontal | Vintasoft.Barcode.ScanDirection.Vertical; // check for misalignmented barcodes
            vintasoftReader.Settings.ScanBarcodeTypes = barcodes_types;
            foreach (var image in images)
            {
                // Reset before Start makes Elapsed cover only this image's ReadBarcodes call, not
                // the images before it.
                timer.Reset();
                timer.Start();
                Vintasoft.Barcode.IBarcodeInfo[] barcodeInfos = vintasoftReader.ReadBarcodes(image);
                timer.Stop();
                // An image with no barcodes adds nothing, so the method can return an empty list
                // without any error entry.
                if (barcodeInfos != null)
                {
                    foreach (var barcodeInfo in barcodeInfos)
                    {
                        string typeName;
                        // With the flag off, Value holds only the decoded data, so BarcodeContent
                        // does not carry the reader's non-data markers.
                        barcodeInfo.ShowNonDataFlagsInValue = false;
                        // Subset barcodes are named by their subset rather than their base type,
                        // and TranslateBarcodeFormat turns any name it doesn't list into NONE.
                        if (barcodeInfo is Vintasoft.Barcode.BarcodeInfo.BarcodeSubsetInfo gs1CompositeInfo)
                            typeName = gs1CompositeInfo.BarcodeSubset.ToString();
                        else
                            typeName = barcodeInfo.BarcodeType.ToString();

                        barcodes.Add(new SDBarcodeResult()
                        {
                            BarcodeFound = true,
                            ReadError = string.Empty,
                            Order = _order,
                            ReadDuration = timer.Elapsed,
                            BarcodeFormat = TranslateBarcodeFormat(typeName),
                            BarcodeContent = barcodeInfo.Value,
                            ResultPoints = barcodeInfo.Region.LeftTop.Y,
                        });
                    }
                }
            }
            // The sort uses Y alone across all pages. A barcode at Y=100 on page 2 comes before
            // one at Y=500 on page 1. OrderBy is stable, so equal Y values keep their discovery
            // order.
            return barcodes.OrderBy(b => b.ResultPoints).ToList();
        }
        
        /// <summary>
        /// Translate Barcode format.
        /// <see cref="https://zxing.net/"/>
        /// </summary>
        /// <param name="barcodeType">barcode type to translate</param>
        /// <returns>translated barcode</returns>
        private SDBarcodeFormat TranslateBarcodeFormat(string barcodeType) 
        {
            // The Plus2 and Plus5 add-on variants fold into their base format, and PDF417Compact
            // becomes PDF_417. A result can still have BarcodeFound true with BarcodeFormat NONE.
            switch (barcodeType) 
            {
                case "Codabar":
                    return SDBarcodeFormat.CODABAR;
                case "Code128":
                    return SDBarcodeFormat.CODE_128;
                case "Interleaved2of5":
                    return SDBarcodeFormat.ITF;
                case "Code39":
                    return SDBarcodeFormat.CODE_39;
                case "Code93":
                    return SDBarcodeFormat.CODE_93;
                case "UPCE":
                    return SDBarcodeFormat.UPC_E;
                case "PDF417":
                    return SDBarcodeFormat.PDF_417;
                case "PDF417Compact":
                    return SDBarcodeFormat.PDF_417;
                case "EAN13":
                    return SDBarcodeFormat.EAN_13;
                case "EAN8":
                    return SDBarcodeFormat.EAN_8;
                case "UPCA":
                    return SDBarcodeFormat.UPC_A;
                case "UPCEPlus5":
                    return SDBarcodeFormat.UPC_E;
                case "EAN13Plus5":
                    return SDBarcodeFormat.EAN_13;
                case "EAN8Plus5":
                    return SDBarcodeFormat.EAN_8;
                case "UPCAPlus5":
                    return SDBarcodeFormat.UPC_A;
                case "UPCEPlus2":
                    return SDBarcodeFormat.UPC_E;
                case "EAN13Plus2":
                    return SDBarcodeFormat.EAN_13;
                case "EAN8Plus2":
                    return SDBarcodeFormat.EAN_8;
                case "UPCAPlus2":
                    return SDBarcodeFormat.UPC_A;
                case "QR":
                    return SDBarcodeFormat.QR_CODE;
                case "RSS14":
                    return SDBarcodeFormat.RSS_14;
                case "RSSExpanded":
                    return SDBarcodeFormat.RSS_EXPANDED;
                case "Aztec":
                    return SDBarcodeFormat.AZTEC;
                case "MaxiCode":
                    return SDBarcodeFormat.MAXICODE;
                default:
                    return SDBarcodeFormat.NONE;
            }
        }

        public List<SDBarcodeResult> ReadBarcode(string fileName, int order, SDBarcodeOptions barcodeFormats, int barcodePDFResolution)
        {
            // A missing file gives a single result with BarcodeFound false and ReadError set, not
            // an exception.
            if (!File.Exists(fileName))
                return new List<SDBarcodeResult>() { new SDBarcodeResult() { ReadError = "File Not Found." } };
            // This must be set before the list overload runs, because that overload copies the
            // field into every result.
            _order = order;

            // The comparison ignores case, so "scan.PDF" also takes the PDF path.
            if (Path.GetExtension(fileName).Equals(".pdf", StringComparison.InvariantCultureIgnoreCase))
            {
                List<Bitmap> pages = ExtractImagesO2(fileName, barcodePDFResolution);
                try
                {
                    return ReadBarcode(pages, barcodeFormats);
                }
                finally
                {
                    // The results hold only copied strings and numbers, so disposing the page
                    // bitmaps here doesn't change them.
                    pages.ForEach(page => page.Dispose());
                }
            }
            // The using block disposes the image after the read. The cast throws if the file does
            // not load as a Bitmap.
            using (Image image = Image.FromFile(fileName))
                return ReadBarcode(new List<Bitmap> { (Bitmap)image }, barcodeFormats);
        }

        public void Dispose()
        {
        }
        
        /// <summary>
        /// Returns one bitmap per page in page order. The caller owns these bitmaps and must
        /// dispose them.
        /// </summary>
        public static List<Bitmap> ExtractImagesO2(string sourcePdf, int barcodePDFResolution)
        {
            List<Bitmap> images = new List<Bitmap>();

            FileStream fs = new FileStream(sourcePdf, FileMode.Open, FileAccess.Read, FileShare.Read);

            try
            {
                PDFFixedDocument sourceDocument = new PDFFixedDocument(fs);
                for (int i = 0; i < sourceDocument.Pages.Count; i++)
                {
                    // Each page is copied into its own one-page document and saved to memory, and
                    // the byte count below is taken from that copy.
                    PDFFixedDocument pageDocument = new PDFFixedDocument();
                    pageDocument.Pages.Add(sourceDocument.Pages[i]);

                    MemoryStream workStream = new MemoryStream();
                    pageDocument.Save(workStream);

                    byte[] imageBytes = workStream.ToArray();

                    int pageByteCount = 0;

                    PDFContentExtractor contentExtractor = new PDFContentExtractor(sourceDocument.Pages[i]);

                    try
                    {
                        pageByteCount = imageBytes.Length;
                    }
                    catch (Exception ex)
                    {
                        Log.WriteWarning(string.Format("Extract PDF error: {0}", ex.Message));
                    }

                    // A bitmap is built straight from the saved stream only when pageByteCount is
                    // 1 and the page text is under 64 characters. Every other page is rendered.
                    if (pageByteCount == 1 && contentExtractor.ExtractText().Length < 64)
                        images.Add(new Bitmap(workStream));
                    else
                    {
                        // call PDFRenderer
                        O2S.Components.PDFRender4NET.PDFFile doc = O2S.Components.PDFRender4NET.PDFFile.Open(fs);

                        doc.SerialNumber = "YOUR-PDFRENDER4NET-SERIAL-NUMBER";

                        // Passing the loop index keeps the rendered page aligned with the page
                        // being handled, and a higher resolution gives larger bitmaps.
                        Bitmap image = doc.GetPageImage(i, barcodePDFResolution);
                        images.Add(image);
                    }
                }
            }
            catch (Exception ex)
            {
                // The failure is logged and rethrown, so the caller gets no partial page list.
                Log.WriteWarning(string.Format("Extract PDF error: {0}", ex.Message));
                throw ex;
            }
            finally
            {
                // The source stream is closed whether or not extraction succeeded.
                if (fs.CanRead)
                    fs.Close();
            }

            return images;
        }
    }
}
