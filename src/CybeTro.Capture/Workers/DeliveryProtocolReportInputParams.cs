/*
 * Carries the inputs for building a delivery protocol report. The protocol number and issue date
 * are fixed at construction. The user, location and class names, the font size, and the batches
 * and protocol items to print can be changed afterwards. The short constructor chains to the full
 * one with empty defaults.
 */
using System;
using System.Collections.Generic;
using CybeTro.Capture.Core.Async.Worker;
using CybeTro.Capture.Core.Globalization;
using CybeTro.Capture.Core.Model;
using CybeTro.Capture.Core;

namespace CybeTro.Capture.Workers
{
    internal class DeliveryProtocolReportInputParams : IWorkerInputParams
    {
        #region Propriedades

        public long ProtocolNumber
        {
            get;
            private set;
        }

        public DateTime IssueDate
        {
            get;
            private set;
        }

        public string UserName
        {
            get;
            set;
        }

        public string LocationName
        {
            get;
            set;
        }

        public string ClassName
        {
            get;
            set;
        }

        public int FontSize
        {
            get;
            set;
        }

        public IList<EOBatch> Batches
        {
            get;
            set;
        }

        public IList<EODeliveryProtocolItem> Fields
        {
            get;
            set;
        }

        #endregion

        #region Construtores

        /// <summary>
        /// Defaults are empty strings for the three names, empty lists for batches and fields, and
        /// a font size of 10.
        /// </summary>
        public DeliveryProtocolReportInputParams(long protocolNumber, DateTime issueDate)
            : this(protocolNumber, issueDate, string.Empty, string.Empty, string.Empty, new List<EOBatch>(), new List<EODeliveryProtocolItem>(), 10)
        {
        }

        public DeliveryProtocolReportInputParams(long protocolNumber, DateTime issueDate, string userName, string locationName, string className, IList<EOBatch> batches, IList<EODeliveryProtocolItem> fields, int fontSize)
        {
            ProtocolNumber = protocolNumber;
            IssueDate = issueDate;
            UserName = userName;
            LocationName = locationName;
            ClassName = className;
            // Both lists are copied into new List instances, so later changes to the caller's
            // lists don't reach these params. A null list makes the List constructor throw
            // ArgumentNullException.
            Batches = new List<EOBatch>(batches);
            Fields = new List<EODeliveryProtocolItem>(fields);
            FontSize = fontSize;
        }

        #endregion
    }
}
