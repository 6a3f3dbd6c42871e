// Stand-in for O2S PDF4NET (PDF creation and reading): a new document, or one read from a stream.
using System.IO;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;

namespace O2S.Components.PDF4NET
{
    public class PDFFixedDocument : PDFDocument
    {
        public PDFFixedDocument()
            : base(new PdfDocument(), null)
        {
        }

        /// <summary>
        /// Reads the PDF from the stream's current position to its end; throws when it is no PDF.
        /// Its pages can be added to another document.
        /// </summary>
        public PDFFixedDocument(Stream stream)
            : this(ReadAll(stream))
        {
        }

        private PDFFixedDocument(byte[] bytes)
            : base(PdfReader.Open(new MemoryStream(bytes), PdfDocumentOpenMode.Import), bytes)
        {
        }

        private static byte[] ReadAll(Stream stream)
        {
            using (MemoryStream copy = new MemoryStream())
            {
                stream.CopyTo(copy);
                return copy.ToArray();
            }
        }
    }
}
