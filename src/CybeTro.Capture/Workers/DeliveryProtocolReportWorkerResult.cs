/*
 * Holds the output of a delivery protocol report run: the protocol number it was built for and the
 * generated PDF4NET document, both set only by the constructor.
 */
using O2S.Components.PDF4NET;

namespace CybeTro.Capture.Workers
{
    internal class DeliveryProtocolReportWorkerResult : IWorkerResult
    {
        #region Propriedades

        public long ProtocolNumber
        {
            get;
            private set;
        }

        public PDFDocument Document
        {
            get;
            private set;
        }

        #endregion

        #region Construtores

        public DeliveryProtocolReportWorkerResult(long protocolNumber, PDFDocument document)
        {
            this.ProtocolNumber = protocolNumber;
            this.Document = document;
        }

        #endregion
    }
}
