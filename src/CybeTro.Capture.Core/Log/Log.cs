/*
 * Static publish-subscribe logging: Log keeps a severity threshold and a static event, each Write
 * method builds a LogEventArgs and raises the event only when its level is enabled, and every
 * attached ILog observer formats and writes the entry. Observers must be attached through Attach
 * before messages are written; with none attached, entries are dropped. LogToConsole prints to
 * standard output and LogToEventLog writes to the Windows event log under a given source.
 */
using System;
using System.Diagnostics;
using System.Reflection;

namespace CybeTro.Capture.Core.Log
{
    public class LogEventArgs : EventArgs
    {
        public LogSeverity Severity = LogSeverity.None;
        public string SeverityString
        {
            get
            {
                // The "G" format gives the enum member name, e.g. "Warning", which the formatters
                // cut to its first three letters, "WAR".
                return Severity.ToString( "G" );
            }
        }
        public string Application = string.Empty;
        public string Instance = string.Empty;
        public string Message = string.Empty;
        public Exception Exception = null;
        public DateTime Date = DateTime.Now;

        public LogEventArgs( LogSeverity severity, string instance, string message, Exception exception, DateTime date )
        {
            Severity = severity;
            // Application is always the entry assembly's name, whichever assembly writes the
            // entry.
            Application = Assembly.GetEntryAssembly().GetName().Name;
            Instance = instance;
            Message = message;
            Exception = exception;
            Date = date;
        }

        public override string ToString()
        {
            return "[" + SeverityString.Substring( 0, 3 ).ToUpper() + "] [" + Application + "] [" + Instance + "] " + Message;
        }
    }

    public sealed class Log
    {
        public delegate void LogEventHandler( LogEventArgs e );

        public static event LogEventHandler LogEvent;

        public static void Attach( ILog observer )
        {
            // Attaching the same observer twice subscribes it twice, so it receives every entry
            // twice.
            LogEvent += new LogEventHandler( observer.Log );
        }

        public static void Detach( ILog observer )
        {
            // A new delegate over the same observer and method compares equal to the one added by
            // Attach, so this removes one earlier subscription.
            LogEvent -= new LogEventHandler( observer.Log );
        }

        /// <summary>
        /// These flags mirror the Severity setter; only isError starts true, matching the initial
        /// Error threshold, so only errors are published until Severity is set.
        /// </summary>
        private static bool isTrace = false;
        private static bool isInfo = false;
        private static bool isWarning = false;
        private static bool isError = true;

        private static LogSeverity severity = LogSeverity.Error;

        public static LogSeverity Severity
        {
            get { return severity; }
            set
            {
                severity = value;

                // A level is enabled when it is not ordered before the threshold in LogSeverity,
                // and None turns every level off. With a threshold of Warning, Warning and Error
                // stay on and any level ordered before Warning is switched off.
                isTrace   = ( severity == LogSeverity.None || LogSeverity.Trace < severity ? false : true );
                isInfo    = ( severity == LogSeverity.None || LogSeverity.Info < severity ? false : true );
                isWarning = ( severity == LogSeverity.None || LogSeverity.Warning < severity ? false : true );
                isError   = ( severity == LogSeverity.None || LogSeverity.Error < severity ? false : true );
            }
        }

        public static void WriteTrace( string message )
        {
            WriteTrace( string.Empty, message );
        }

        public static void WriteTrace( string instance, string message )
        {
            // The flag is tested before LogEventArgs is built, so a disabled level costs only this
            // check.
            if( isTrace )
                OnLog( new LogEventArgs( LogSeverity.Trace, instance, message, null, DateTime.Now ) );
        }

        public static void WriteInfo( string message )
        {
            WriteInfo( string.Empty, message );
        }

        public static void WriteInfo( string instance, string message )
        {
            if( isInfo )
                OnLog( new LogEventArgs( LogSeverity.Info, instance, message, null, DateTime.Now ) );
        }

        public static void WriteWarning( string message )
        {
            WriteWarning( string.Empty, message );
        }

        public static void WriteWarning( string instance, string message )
        {
            if( isWarning )
                OnLog( new LogEventArgs( LogSeverity.Warning, instance, message, null, DateTime.Now ) );
        }

        public static void WriteError( string message )
        {
            WriteError( string.Empty, message );
        }

        public static void WriteError( string message, Exception exception )
        {
            WriteError( string.Empty, message, exception );
        }

        public static void WriteError( string instance, string message )
        {
            WriteError( instance, message, null );
        }

        public static void WriteError( string instance, string message, Exception exception )
        {
            if( isError )
                OnLog( new LogEventArgs( LogSeverity.Error, instance, message, exception, DateTime.Now ) );
        }

        private static void OnLog( LogEventArgs e )
        {
            if( LogEvent != null )
                LogEvent( e ); 	
        }
    }

    /// <summary>
    /// One console line: timestamp with seven fractional digits, severity abbreviation,
    /// application, the instance only when it is not blank, the message, and the exception text on
    /// a new line when present.
    /// </summary>
    public class LogToConsole : ILog
    {
        public void Log( LogEventArgs e )
        {
            string message = "[" + e.Date.ToString( "yyyy-MM-dd HH:mm:ss.fffffff" ) + "]" +
                             "[" + e.SeverityString.Substring( 0, 3 ).ToUpper() + "]" + 
                             "[" + e.Application + "]" +
                             ( e.Instance.Trim() != "" ? "[" + e.Instance + "]" : "" ) + 
                             " " + e.Message;

            if( e.Exception != null )
            {
                message += Environment.NewLine + e.Exception.ToString();
            }

            Console.WriteLine( message );
        }
    }

    public class LogToEventLog : ILog
    {
        private string source;	

        /// <summary>
        /// The source is registered under the log named "prideVan" only when it does not exist yet;
        /// an existing source keeps whatever log it is already registered to.
        /// </summary>
        public LogToEventLog( string source )
        {
            this.source = source;

            if( !EventLog.SourceExists( source ) )
            {
                EventLog.CreateEventSource( source, "prideVan" );
            }
        }

        public void Log( LogEventArgs e )
        {
            // Unlike the console format, the application name is left out and the instance
            // brackets are always written, even when empty.
            string message = "[" + e.Date.ToString( "yyyy-MM-dd HH:mm:ss.fffffff" ) + "]" +
                             "[" + e.SeverityString.Substring( 0, 3 ).ToUpper() + "]" +
                             "[" + e.Instance + "]" + 
                             " " + e.Message;

            if( e.Exception != null )
            {
                message += Environment.NewLine + e.Exception.ToString();
            }

            using( EventLog eventLog = new EventLog() )
            {
                eventLog.Source = source;

                // Entry type follows LogSeverity order: below Warning gives Information, from
                // Warning up to below Error gives Warning, and Error or anything ordered after it
                // stays Error.
                EventLogEntryType eventLogType = EventLogEntryType.Error;

                if( e.Severity < LogSeverity.Warning )
                {
                    eventLogType = EventLogEntryType.Information;
                }
                else if( e.Severity < LogSeverity.Error )
                {
                    eventLogType = EventLogEntryType.Warning;
                }

                // A failed write is swallowed, so logging never throws back into the code that
                // called Log.
                try
                {
                    eventLog.WriteEntry( message, eventLogType );
                }
                catch
                { 
                }
            }
        }
    }
}
