/*
 * Carries the inputs for a batch upload worker: the service and upload addresses, the credentials,
 * and timing and error limits seeded from the current upload settings, which callers may override
 * through the setters after construction.
 */
using System;
using System.Security;
using System.Windows.Forms;
using CybeTro.Capture.Core.Async.Worker;
using CybeTro.Capture.Data;
using CybeTro.Capture.Core.Globalization;
using CybeTro.Capture.Core.Log;


namespace CybeTro.Capture.Workers
{
    /// <summary>
    /// Upload parameters; timing and error limits start from the instance's upload settings
    /// (Settings.Instance.Upload).
    /// </summary>
    internal class BatchUploadManagerInputParams : WorkerSecureInputParams
    {
        public String UploadUrl
        {
            get;
            set;
        }

        public Int64 StationId
        {
            get;
            set;
        }

        public Int32 UploadInterval
        {
            get;
            set;
        }

        public Int32 PieceDelta
        {
            get;
            set;
        }

        public Int32 BatchCreationTimeout
        {
            get;
            set;
        }

        public Int32 MaxErrorCount
        {
            get;
            set;
        }

        public Boolean UploadPendingBatchesForcefully
        {
            get;
            set;
        }


        /// <summary>
        /// The url, user name and password go to the base class; the Int32 limits are copied by
        /// value from the upload settings here, so later settings changes do not reach an existing
        /// instance.
        /// </summary>
        public BatchUploadManagerInputParams(
            String url, String uploadUrl, String userName, SecureString userPassword)
            : base(url, userName, userPassword)
        {
            Settings.UploadSettings settings = Settings.Instance.Upload;
            this.UploadUrl = uploadUrl;
            // Stays zero until a caller assigns a station, because the constructor takes no
            // station argument.
            StationId = 0;
            UploadInterval = settings.UploadInterval;
            PieceDelta = settings.PieceDelta;
            BatchCreationTimeout = settings.BatchCreationTimeout;
            MaxErrorCount = settings.MaxErrorCount;
            // Off by default, so forced upload of pending batches happens only when a caller sets
            // it.
            UploadPendingBatchesForcefully = false;
        }
    }
}
