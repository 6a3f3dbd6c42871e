using System;

namespace CybeTro.Capture.Workers
{
    /// <summary>
    /// Separate types per worker let callers catch one worker's failure without catching the
    /// others.
    /// </summary>
    internal class ReportDataWorkerException : Exception
    {
        public ReportDataWorkerException() { }
        public ReportDataWorkerException(string message) : base(message) { }
        /// <summary>
        /// Keeps the underlying exception as InnerException, so its type and stack trace stay
        /// available.
        /// </summary>
        public ReportDataWorkerException(string message, Exception innerException) : base(message, innerException) { }
    }

    internal class StationInformationWorkerException : Exception
    {
        public StationInformationWorkerException() { }
        public StationInformationWorkerException(string message) : base(message) { }
        public StationInformationWorkerException(string message, Exception innerException) : base(message, innerException) { }
    }

    internal class StationRegistrationWorkerResult : IWorkerResult
    {
        /// <summary>
        /// Получает или задает идентификатор станции.
        /// </summary>
        public long Id { get; private set; }
        public string LocationCode { get; set; }
        public string LocationName { get; set; }
        public string ScannerIp {get; set;}


        /// <summary>
        /// Chains to the id overload, so a default result has Id 0 and three empty strings rather
        /// than nulls.
        /// </summary>
        public StationRegistrationWorkerResult() : this(0)
        {
        }

        /// <summary>
        /// Инициализирует новый экземпляр класса.
        /// </summary>
        public StationRegistrationWorkerResult(long id) : this (id, string.Empty, string.Empty, string.Empty)
        {
        }

        /// <summary>
        /// Id is assigned only here, since its setter is private; the strings are stored as given,
        /// null included, and stay writable.
        /// </summary>
        public StationRegistrationWorkerResult(long id, string locationCode, string locationName, string scannerIp)
        {
            Id = id;
            LocationCode = locationCode;
            LocationName = locationName;
            ScannerIp = scannerIp;
        }
    }

    internal class StationRegistrationWorkerException : Exception
    {
        public StationRegistrationWorkerException(){}
        public StationRegistrationWorkerException(string message) : base(message) { }
        public StationRegistrationWorkerException(string message, Exception innerException) : base(message, innerException) { }
    }

	internal class StatisticsWorkerException : Exception
	{
		public StatisticsWorkerException() { }
		public StatisticsWorkerException(string message) : base(message) { }
		public StatisticsWorkerException(string message, Exception innerException) : base(message, innerException) { }
	}


    internal class UserAuthenticationWorkerException : Exception
    {
		
		public UserAuthenticationWorkerException() { }
        public UserAuthenticationWorkerException(string message) : base(message) { }
        public UserAuthenticationWorkerException(string message, Exception innerException) : base(message, innerException) { }
    }
	
}
