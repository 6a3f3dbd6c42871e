using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace CybeTro.Capture.Core.Model
{
    /// <summary>
    /// A batch: the header (key, date, user, source, class, type) and index values of a capture sent
    /// as one unit. Id is the portal's batch id, ProtocolId the delivery protocol that took it.
    /// </summary>
    [Serializable]
    [XmlRoot("Batch")]
    public class EOBatch
    {
        /// <summary>
        /// Source, class, type and indexes start empty, never null.
        /// </summary>
        public EOBatch()
        {
            Key = string.Empty;
            User = string.Empty;
            Date = DateTime.Now;
            Source = new EOBatchSource();
            Class = new EOBatchClass();
            Type = new EOBatchType();
            Indexes = new List<EOBatchIndex>();
        }

        public string Key { get; set; }

        public long Id { get; set; }

        public long ProtocolId { get; set; }

        public string User { get; set; }

        public DateTime Date { get; set; }

        public EOBatchSource Source { get; set; }

        public EOBatchClass Class { get; set; }

        public EOBatchType Type { get; set; }

        [XmlArrayItem("Index")]
        public List<EOBatchIndex> Indexes { get; set; }
    }
}
