using System;
using CybeTro.Capture.Core.Model;

namespace CybeTro.Capture.Barcode
{
    /// <summary>
    /// Results sort by vertical position only; Order and format take no part in CompareTo.
    /// </summary>
    public class SDBarcodeResult : EntityObjectBase, IComparable<SDBarcodeResult>
    {
        private SDBarcodeFormat _barcodeFormat;
        private string _barcodeContent;
        private bool _barcodeFound;
        private string _readError;
        private TimeSpan _readDuration;

        /// <summary>
        /// Formato do codigo de barras.
        /// </summary>
        public SDBarcodeFormat BarcodeFormat
        {
            get { return _barcodeFormat; }
            set { _barcodeFormat = value;}
        }
        public string BarcodeContent
        {
          get { return _barcodeContent; }
          set { _barcodeContent = value; }
        }
        public bool BarcodeFound
        {
            get { return _barcodeFound; }
            set { _barcodeFound = value; }
        }
        public string ReadError
        {
            get { return _readError; }
            set { _readError = value; }
        }
        public TimeSpan ReadDuration 
        {
            get { return _readDuration;}
            set { _readDuration = value;}
        }
        public int _order; // order in file
        public int Order
        {
            get { return _order; }
            set { _order = value; }
        }
        /// <summary>
        /// Holds the top edge Y in image pixels, so smaller values are higher on the page.
        /// </summary>
        public int _resultPoints; //(vertically) if multiple barcodes are encountered in the same image, the picture sort order
        public int ResultPoints
        {
            get { return _resultPoints; }
            set { _resultPoints = value; }
        }
        /// <summary>
        /// A new result means nothing found: format NONE, empty strings, zero duration and order.
        /// </summary>
        public SDBarcodeResult()
        {
            this._barcodeFormat = SDBarcodeFormat.NONE;
            this._barcodeContent = String.Empty;
            this._barcodeFound = false;
            this._readError = String.Empty;
            this._readDuration = new TimeSpan(0);
            _order = 0;
            _resultPoints = 0;
        }
        /// <summary>
        /// Compara o resultado do objeto atual com outro objeto do mesmo tipo e retorna um inteiro que indica se a posição do objeto atual no ordenação é anterior, posterior ou igual a da outro objeto.
        /// </summary>
        /// <param name="other">O outro objeto a ser comparado com este objeto atual.</param>
        /// <returns>Um inteiro i.e. &lt; 0 O objeto atual precede a outro objeto no ordem de classificação. i.e. 0 o objeto atual ocorre na mesma posição na ordem de classificação que outro objeto. i.e. &gt; 0 O objeto atual vem após o outro objeto na ordem de classificação.</returns>
        public int CompareTo(SDBarcodeResult other)
        {
            // Equal Y values compare as 0, so codes side by side on the same line keep no set
            // order.
            return ResultPoints.CompareTo(other.ResultPoints);
        }
    }
}
