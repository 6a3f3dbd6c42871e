/*
 * Holds the input and the result of a delivery protocol worker. The input adds a station, protocol
 * folder and class code to the URL and credentials kept by WorkerSecureInputParams. The result
 * carries a protocol number, issue date, class code and the list of batches it covers.
 */
using System.Security;
using CybeTro.Capture.Core.Async.Worker;
using CybeTro.Capture.Core.Model;

namespace CybeTro.Capture.Workers
{
    internal class DeliveryProtocolInputParams : WorkerSecureInputParams
    {
        public long StationId { get; set; }

        public string ProtocolFolder { get; set; }

        public string ClassCode { get; set; }

        /// <summary>
        /// The short form leaves the protocol folder and class code empty and sets the station Id
        /// to 0.
        /// </summary>
        public DeliveryProtocolInputParams(string url, string userName, SecureString userPassword)
            : this(url, userName, userPassword, string.Empty, 0, string.Empty)
        {
        }

        public DeliveryProtocolInputParams(string url, string userName, SecureString userPassword,
            string protocolFolder, long stationId, string classCode)
            : base(url, userName, userPassword)
        {
            StationId = stationId;
            ProtocolFolder = protocolFolder;
            ClassCode = classCode;
        }
    }
    
    internal class DeliveryProtocolWorkerResult : IWorkerResult
    {
        public long ProtocolNumber { get; private set; }
        public System.DateTime IssueDate { get; private set; }
        public string ClassCode { get; private set; }
        public int FontSize { get; private set; }
        public System.Collections.Generic.IList<EOBatch> Batches { get; private set; }

        /// <summary>
        /// The default result has protocol number 0, the current time as issue date, an empty class
        /// code and an empty batch list, so its Batches is non-null.
        /// </summary>
        public DeliveryProtocolWorkerResult()
            : this(0, System.DateTime.Now,
            string.Empty, new System.Collections.Generic.List<EOBatch>())
        {
        }

        public DeliveryProtocolWorkerResult(long protocolNumber, System.DateTime issueDate, string classCode, System.Collections.Generic.IList<EOBatch> batches)
        {
            ProtocolNumber = protocolNumber;
            IssueDate = issueDate;
            ClassCode = classCode;
            Batches = batches;
        }
    }
}
