// Stand-in for O2S PDF4NET (PDF creation and reading): the pages of a document.
using System.Collections;
using System.Collections.Generic;
using PdfSharp.Pdf;

namespace O2S.Components.PDF4NET
{
    public class PDFPageCollection : IEnumerable<PDFPage>
    {
        private readonly PDFDocument _owner;
        private readonly List<PDFPage> _pages = new List<PDFPage>();

        internal PDFPageCollection(PDFDocument owner)
        {
            _owner = owner;
            foreach (PdfPage page in owner.Document.Pages)
                _pages.Add(new PDFPage(owner, page));
        }

        public int Count
        {
            get { return _pages.Count; }
        }

        public PDFPage this[int index]
        {
            get { return _pages[index]; }
        }

        /// <summary>
        /// Adds a new empty page at the end.
        /// </summary>
        public PDFPage Add()
        {
            PDFPage page = new PDFPage(_owner, _owner.Document.AddPage());
            _pages.Add(page);
            return page;
        }

        /// <summary>
        /// Adds a copy of a page of another document (one read from a stream) at the end.
        /// </summary>
        public void Add(PDFPage page)
        {
            _pages.Add(new PDFPage(_owner, _owner.Document.AddPage(page.Page)));
        }

        public IEnumerator<PDFPage> GetEnumerator()
        {
            return _pages.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
