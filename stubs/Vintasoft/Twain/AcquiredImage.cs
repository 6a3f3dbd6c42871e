// Stand-in for Vintasoft.Twain acquired images: the pages a stand-in scanner delivered (see Device).
// Save writes the file type its extension names:
// - PDF through PDFsharp: colour pages as JPEG at JpegQuality, grey and black-and-white pages losslessly at 8 and
//   1 bit; with PdfMultiPage the page is added to an existing file;
// - JPEG at JpegQuality;
// - TIFF, one page in 24-bit colour: libgdiplus writes no other TIFF (no 1 or 8 bit, no CCITT or RLE, no adding a
//   page), so TiffCompression is kept but not applied and adding to an existing file is refused.
// The clean-up filters leave the page as it is; IsBlank looks at the pixels.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;

namespace Vintasoft.Twain
{
    public sealed class AcquiredImageCollection
    {
        private readonly List<AcquiredImage> _images = new List<AcquiredImage>();

        internal AcquiredImageCollection()
        {
            Capacity = 1;
            JpegQuality = 90;
            PdfDocumentInfo = new PdfDocumentInfo();
        }

        /// <summary>How many images are kept; the oldest are let go past it.</summary>
        public int Capacity { get; set; }

        public int JpegQuality { get; set; }

        public bool TiffMultiPage { get; set; }

        public bool PdfMultiPage { get; set; }

        public TiffCompression TiffCompression { get; set; }

        public PdfDocumentInfo PdfDocumentInfo { get; private set; }

        public PdfImageCompression PdfImageCompression { get; set; }

        /// <summary>The image acquired last, or null.</summary>
        public AcquiredImage Last
        {
            get { return _images.LastOrDefault(); }
        }

        internal void Add(AcquiredImage image)
        {
            _images.Add(image);
            while (_images.Count > Capacity)
            {
                _images[0].Dispose();
                _images.RemoveAt(0);
            }
        }

        internal void Clear()
        {
            foreach (AcquiredImage image in _images) image.Dispose();
            _images.Clear();
        }
    }

    public sealed class PdfDocumentInfo
    {
        public string Creator { get; set; }
    }

    public sealed class AcquiredImage : IDisposable
    {
        private readonly AcquiredImageCollection _collection;
        private Bitmap _bitmap;

        internal AcquiredImage(AcquiredImageCollection collection, Bitmap bitmap)
        {
            _collection = collection;
            _bitmap = bitmap;
        }

        public void Despeckle(int maxSpeckSize, int level1, int level2, int level3)
        {
        }

        public void Deskew(BorderColor borderColor, int scanIntervalX, int scanIntervalY)
        {
        }

        public void DetectBorder(int borderSize)
        {
        }

        /// <summary>A page is blank when none of its pixels is darker than <paramref name="threshold"/> of white.</summary>
        public bool IsBlank(float threshold)
        {
            using (Bitmap rgb = Pixels.ToRgb(Bitmap))
            {
                byte[] bytes;
                int stride = Pixels.ReadRgb(rgb, out bytes);
                for (int y = 0; y < rgb.Height; y++)
                {
                    for (int x = 0; x < rgb.Width; x++)
                    {
                        if (Pixels.Luminance(bytes, y * stride + x * 3) < threshold * 255) return false;
                    }
                }
            }
            return true;
        }

        /// <summary>A copy of the page, in its pixel format and resolution; the caller disposes it.</summary>
        public Bitmap GetAsBitmap()
        {
            Bitmap copy = Bitmap.Clone(new Rectangle(0, 0, Bitmap.Width, Bitmap.Height), Bitmap.PixelFormat);
            copy.SetResolution(Bitmap.HorizontalResolution, Bitmap.VerticalResolution);
            return copy;
        }

        public void Save(string fileName)
        {
            switch (Path.GetExtension(fileName).ToLowerInvariant())
            {
                case ".pdf":
                    SavePdf(fileName);
                    break;
                case ".jpg":
                case ".jpeg":
                    using (Bitmap rgb = Pixels.ToRgb(Bitmap))
                    using (EncoderParameters parameters = new EncoderParameters(1))
                    {
                        parameters.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, (long)_collection.JpegQuality);
                        rgb.Save(fileName, ImageCodecInfo.GetImageEncoders().First(codec => codec.FormatID == ImageFormat.Jpeg.Guid), parameters);
                    }
                    break;
                case ".tif":
                case ".tiff":
                    if (_collection.TiffMultiPage && File.Exists(fileName))
                        throw new NotSupportedException("Adding a page to a TIFF file is not supported here (libgdiplus cannot).");
                    using (Bitmap rgb = Pixels.ToRgb(Bitmap))
                    {
                        rgb.Save(fileName, ImageFormat.Tiff);
                    }
                    break;
                default:
                    throw new NotSupportedException(string.Format("Saving to '{0}' is not supported.", Path.GetExtension(fileName)));
            }
        }

        public void Dispose()
        {
            if (_bitmap == null) return;
            _bitmap.Dispose();
            _bitmap = null;
        }

        private Bitmap Bitmap
        {
            get
            {
                if (_bitmap == null) throw new ObjectDisposedException("AcquiredImage");
                return _bitmap;
            }
        }

        private void SavePdf(string fileName)
        {
            PdfDocument document = _collection.PdfMultiPage && File.Exists(fileName)
                ? PdfReader.Open(fileName, PdfDocumentOpenMode.Modify)
                : new PdfDocument();
            using (document)
            using (MemoryStream stream = new MemoryStream())
            {
                document.Info.Creator = _collection.PdfDocumentInfo.Creator ?? string.Empty;

                if (Bitmap.PixelFormat == PixelFormat.Format1bppIndexed || Bitmap.PixelFormat == PixelFormat.Format8bppIndexed)
                {
                    Bitmap.Save(stream, ImageFormat.Png);
                }
                else
                {
                    using (Bitmap rgb = Pixels.ToRgb(Bitmap))
                    using (EncoderParameters parameters = new EncoderParameters(1))
                    {
                        parameters.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, (long)_collection.JpegQuality);
                        rgb.SetResolution(Bitmap.HorizontalResolution, Bitmap.VerticalResolution);
                        rgb.Save(stream, ImageCodecInfo.GetImageEncoders().First(codec => codec.FormatID == ImageFormat.Jpeg.Guid), parameters);
                    }
                }
                stream.Position = 0;

                PdfPage page = document.AddPage();
                page.Width = XUnit.FromPoint(Bitmap.Width * 72.0 / Bitmap.HorizontalResolution);
                page.Height = XUnit.FromPoint(Bitmap.Height * 72.0 / Bitmap.VerticalResolution);
                using (XImage image = XImage.FromStream(stream))
                using (XGraphics graphics = XGraphics.FromPdfPage(page))
                {
                    graphics.DrawImage(image, 0, 0, page.Width.Point, page.Height.Point);
                }
                document.Save(fileName);
            }
        }
    }

    /// <summary>Pixel work for the stand-in: 24-bit copies, grey and black-and-white conversion.</summary>
    internal static class Pixels
    {
        /// <summary>A 24-bit copy of the image, pixel for pixel, keeping its resolution.</summary>
        internal static Bitmap ToRgb(Image image)
        {
            Bitmap rgb = new Bitmap(image.Width, image.Height, PixelFormat.Format24bppRgb);
            using (Graphics graphics = Graphics.FromImage(rgb))
            {
                graphics.Clear(Color.White);
                graphics.DrawImage(image, new Rectangle(0, 0, image.Width, image.Height));
            }
            if (image.HorizontalResolution > 0 && image.VerticalResolution > 0) rgb.SetResolution(image.HorizontalResolution, image.VerticalResolution);
            return rgb;
        }

        /// <summary>An 8-bit grey or 1-bit black-and-white (cut at mid grey) copy of a 24-bit image.</summary>
        internal static Bitmap ToIndexed(Bitmap rgb, PixelFormat format)
        {
            byte[] source;
            int sourceStride = ReadRgb(rgb, out source);

            Bitmap result = new Bitmap(rgb.Width, rgb.Height, format);
            if (format == PixelFormat.Format8bppIndexed)
            {
                ColorPalette palette = result.Palette;
                for (int i = 0; i < 256; i++) palette.Entries[i] = Color.FromArgb(i, i, i);
                result.Palette = palette;
            }

            BitmapData data = result.LockBits(new Rectangle(0, 0, rgb.Width, rgb.Height), ImageLockMode.WriteOnly, format);
            try
            {
                byte[] target = new byte[data.Stride * rgb.Height];
                for (int y = 0; y < rgb.Height; y++)
                {
                    for (int x = 0; x < rgb.Width; x++)
                    {
                        int luminance = Luminance(source, y * sourceStride + x * 3);
                        if (format == PixelFormat.Format8bppIndexed)
                            target[y * data.Stride + x] = (byte)luminance;
                        else if (luminance >= 128)
                            target[y * data.Stride + x / 8] |= (byte)(0x80 >> (x % 8));
                    }
                }
                Marshal.Copy(target, 0, data.Scan0, target.Length);
            }
            finally
            {
                result.UnlockBits(data);
            }
            return result;
        }

        /// <summary>Reads the bytes of a 24-bit image (blue, green, red); answers the stride.</summary>
        internal static int ReadRgb(Bitmap rgb, out byte[] bytes)
        {
            BitmapData data = rgb.LockBits(new Rectangle(0, 0, rgb.Width, rgb.Height), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
            try
            {
                bytes = new byte[data.Stride * rgb.Height];
                Marshal.Copy(data.Scan0, bytes, 0, bytes.Length);
                return data.Stride;
            }
            finally
            {
                rgb.UnlockBits(data);
            }
        }

        internal static int Luminance(byte[] bgr, int offset)
        {
            return (bgr[offset] * 114 + bgr[offset + 1] * 587 + bgr[offset + 2] * 299) / 1000;
        }
    }
}
