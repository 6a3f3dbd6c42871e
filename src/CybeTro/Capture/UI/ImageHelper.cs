using System;
using System.Drawing;
using System.IO;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Windows.Forms;

namespace CybeTro.Capture.UI
{
    public sealed class ImageHelper
    {
        /// <summary>
        /// Retrieve the default application icon and return this as an Icon.
        /// </summary>
        public static Icon GetDefaultIcon()
        {
            // The name must match the embedded file's full manifest name exactly, or
            // GetManifestResourceStream returns null.
            String resourceName = string.Format("CybeTro.Capture.UI.Images.{0}" , "CybeTro.ico");

            Assembly myAssembly = System.Reflection.Assembly.GetExecutingAssembly();
            return new Icon(myAssembly.GetManifestResourceStream(resourceName));
        }

        public static Image GetImageFromResource(String imageName)
        {
            // Unlike the icon lookup, no folder is prefixed, so imageName must include its folder
            // and extension.
            String resourceName = string.Format("CybeTro.Capture.UI.{0}", imageName);

            Assembly myAssembly = System.Reflection.Assembly.GetExecutingAssembly();
            return Image.FromStream(myAssembly.GetManifestResourceStream(resourceName));
        }

        /// <summary>
        /// convert a base64String version of an Image into an Image
        /// </summary>
        public static Image GetImageFromString(String base64String)
        {
            // Throws FormatException when the text is not valid base64.
            byte[] imageBytes = Convert.FromBase64String(base64String);
            
            // The stream stays open for the image's lifetime, as the image reads from it later.
            MemoryStream ms = new MemoryStream(imageBytes);
            // The second argument keeps the colour-management data embedded in the image.
            return Image.FromStream(ms, true);
        }

        /// <summary>
        /// Resize an Image 
        /// </summary>
        /// <param name="img">The image to resize</param>
        /// <param name="width">The desired width of the resized image</param>
        /// <param name="height">the desired height of the resized image</param>
        public static Image ResizeImage(Image img, Int32 width , Int32 height)
        {
            // Width and height must be positive. The image is stretched to exactly this size, so a
            // 200x100 image resized to 50x50 is squashed. The source is not disposed.
            Bitmap resizedImage = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(resizedImage))
            {
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.DrawImage(img, 0, 0, width, height);
            }
            return resizedImage;
        }
    }
}
