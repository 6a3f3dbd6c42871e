// Part of the stand-in for O2S PDF4NET (PDF creation and reading): PDFsharp's font resolver. It gives the
// standard faces from the DejaVu TrueType files of Debian's fonts-dejavu-core package.
using System;
using System.IO;
using PdfSharp.Fonts;

namespace O2S.Components.PDF4NET.Graphics
{
    internal sealed class DejaVuFontResolver : IFontResolver
    {
        private const string FontFolder = "/usr/share/fonts/truetype/dejavu";

        private static readonly object Sync = new object();

        /// <summary>
        /// Sets this resolver for PDFsharp unless one is set already.
        /// </summary>
        internal static void Register()
        {
            lock (Sync)
            {
                if (GlobalFontSettings.FontResolver == null)
                    GlobalFontSettings.FontResolver = new DejaVuFontResolver();
            }
        }

        public FontResolverInfo ResolveTypeface(string familyName, bool bold, bool italic)
        {
            if (!familyName.Equals(PDFStandardFontFace.Helvetica.ToString(), StringComparison.OrdinalIgnoreCase))
                return null;
            return new FontResolverInfo(bold ? "DejaVuSans-Bold" : "DejaVuSans", false, italic);
        }

        public byte[] GetFont(string faceName)
        {
            return File.ReadAllBytes(Path.Combine(FontFolder, faceName + ".ttf"));
        }
    }
}
