// Stand-in for O2S PDF4NET (PDF creation and reading): a PDF document, handed on to a PDFsharp PdfDocument.
using System.IO;
using PdfSharp.Pdf;

namespace O2S.Components.PDF4NET
{
    public abstract class PDFDocument
    {
        internal PDFDocument(PdfDocument document, byte[] bytes)
        {
            Document = document;
            Bytes = bytes;
            Pages = new PDFPageCollection(this);
        }

        internal PdfDocument Document { get; private set; }

        /// <summary>
        /// The bytes the document was read from or saved as; null for a document made here and not saved.
        /// </summary>
        internal byte[] Bytes { get; private set; }

        public PDFPageCollection Pages { get; private set; }

        /// <summary>
        /// Writes the document to the stream and leaves the stream open. PDFsharp writes a document once,
        /// so the first save fixes it: later saves write the same bytes, and it takes no more drawing.
        /// </summary>
        public void Save(Stream stream)
        {
            byte[] bytes = GetBytes();
            stream.Write(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// The document as PDF bytes: those it was read from, or those of its (first) save.
        /// </summary>
        internal byte[] GetBytes()
        {
            if (Bytes == null)
            {
                foreach (PDFPage page in Pages)
                    page.CloseCanvas();
                using (MemoryStream saved = new MemoryStream())
                {
                    Document.Save(saved, false);
                    Bytes = saved.ToArray();
                }
            }
            return Bytes;
        }
    }
}
