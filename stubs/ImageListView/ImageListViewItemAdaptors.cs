// Stand-in for Manina.Windows.Forms.ImageListViewItemAdaptors (Manina ImageListView, not served): the adaptor that
// makes an item's thumbnail from its file on disk. An image file is read into memory (the file stays free to be
// rotated, moved or deleted) and scaled to fit the thumbnail size; any other file (a PDF, say) gets a blank page
// with its extension written on it.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;

namespace Manina.Windows.Forms
{
    public static class ImageListViewItemAdaptors
    {
        public class FileSystemAdaptor : ImageListView.ImageListViewItemAdaptor
        {
            public FileSystemAdaptor()
            {
            }

            internal override Image GetThumbnail(string fileName, Size size)
            {
                Bitmap thumbnail = new Bitmap(Math.Max(1, size.Width), Math.Max(1, size.Height));
                using (Graphics g = Graphics.FromImage(thumbnail))
                {
                    g.Clear(Color.Transparent);
                    g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    Image source = LoadImage(fileName);
                    if (source != null)
                    {
                        using (source)
                        {
                            g.DrawImage(source, Fit(source.Size, thumbnail.Size));
                        }
                    }
                    else
                    {
                        DrawPage(g, thumbnail.Size, Path.GetExtension(fileName).TrimStart('.').ToUpperInvariant());
                    }
                }
                return thumbnail;
            }

            private static Image LoadImage(string fileName)
            {
                try
                {
                    MemoryStream memory = new MemoryStream(File.ReadAllBytes(fileName));
                    return Image.FromStream(memory);
                }
                catch (Exception)
                {
                    // Missing, unreadable or not an image: shown as a page.
                    return null;
                }
            }

            private static Rectangle Fit(Size image, Size box)
            {
                double scale = Math.Min(1.0, Math.Min(box.Width / (double)Math.Max(1, image.Width), box.Height / (double)Math.Max(1, image.Height)));
                int width = Math.Max(1, (int)(image.Width * scale));
                int height = Math.Max(1, (int)(image.Height * scale));
                return new Rectangle((box.Width - width) / 2, (box.Height - height) / 2, width, height);
            }

            private static void DrawPage(Graphics g, Size box, string extension)
            {
                Rectangle page = Fit(new Size(210, 297), box);
                page.Inflate(-2, -2);
                if (page.Width <= 0 || page.Height <= 0)
                {
                    return;
                }
                g.FillRectangle(Brushes.White, page);
                g.DrawRectangle(Pens.Gray, page);
                using (Font font = new Font(FontFamily.GenericSansSerif, Math.Max(6f, page.Width / 6f), FontStyle.Bold, GraphicsUnit.Pixel))
                using (StringFormat format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
                {
                    g.DrawString(extension, font, Brushes.Gray, page, format);
                }
            }
        }
    }
}
