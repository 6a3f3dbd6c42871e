namespace CybeTro.Capture.Core.Log
{
    /// <summary>
    /// Severity enumeration used to determine what level
    /// of messages gets logged. Logging is off if LogSeverity.None
    /// is set.
    /// </summary>
    public enum LogSeverity
    {
        /// <summary>
        /// Everything is logged, with the extended traces of the devices.
        /// </summary>
        Extended = -2,
        /// <summary>
        /// Everything is logged, while debugging.
        /// </summary>
        Debug = -1,
        /// <summary>
        /// No logging enabled.
        /// </summary>
        None = 0,
        /// <summary>
        /// Suitable for tracing code paths only.
        /// </summary>
        Trace = 1,
        /// <summary>
        /// General info.
        /// </summary>
        Info = 2,
        /// <summary>
        /// Warning encountered.
        /// </summary>
        Warning = 3,
        /// <summary>
        /// Error encountered.
        /// </summary>
        Error = 4
    }

    /// <summary>
    /// Receives log entries.
    /// </summary>
    public interface ILog
    {
        /// <summary>
        /// Each call delivers one entry as LogEventArgs; LogSeverity values rise with severity from
        /// Trace 1 to Error 4, and None 0 means logging is off.
        /// </summary>
        void Log(LogEventArgs e);
    }
}
