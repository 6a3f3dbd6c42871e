/*
 * Defines one exception type for each background worker, each with the three usual constructors:
 * no arguments, a message, or a message with an inner exception.
 */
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

    /// <summary>
    /// Used for failures while reading station information.
    /// </summary>
    internal class StationInformationWorkerException : Exception
    {
        public StationInformationWorkerException() { }
        public StationInformationWorkerException(string message) : base(message) { }
        public StationInformationWorkerException(string message, Exception innerException) : base(message, innerException) { }
    }

    /// <summary>
    /// Used for failures while registering a station.
    /// </summary>
    internal class StationRegistrationWorkerException : Exception
    {
        public StationRegistrationWorkerException(){}
        public StationRegistrationWorkerException(string message) : base(message) { }
        public StationRegistrationWorkerException(string message, Exception innerException) : base(message, innerException) { }
    }

	/// <summary>
	/// Used for failures while gathering statistics.
	/// </summary>
	internal class StatisticsWorkerException : Exception
	{
		public StatisticsWorkerException() { }
		public StatisticsWorkerException(string message) : base(message) { }
		public StatisticsWorkerException(string message, Exception innerException) : base(message, innerException) { }
	}


    /// <summary>
    /// Used for failures while authenticating a user.
    /// </summary>
    internal class UserAuthenticationWorkerException : Exception
    {
		
		public UserAuthenticationWorkerException() { }
        public UserAuthenticationWorkerException(string message) : base(message) { }
        public UserAuthenticationWorkerException(string message, Exception innerException) : base(message, innerException) { }
    }
	
}
