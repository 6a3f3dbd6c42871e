using System;

namespace CybeTro.Capture.Core.Log
{
    /// <summary>
    /// Log to file class.
    /// </summary>
    public class LogToFile : ILog
    {
        private string fileName;

        /// <summary>
        /// Initializes a new instance of the LogToFile class.
        /// </summary>
        /// <param name="fileName">The full path to the log file.</param>
        public LogToFile(string fileName)
        {
            this.fileName = fileName;
        }

        /// <summary>
        /// Write log string.
        /// </summary>
        /// <param name="e">The event argument containing the log data.</param>
        public void Log(LogEventArgs e)
        {
            // SeverityString must have at least three characters; its first three become the
            // upper-case tag. The instance tag is left out when blank.
            string logEntry = "[" + e.Date.ToString("yyyy-MM-dd HH:mm:ss.fffffff") + "][" + e.SeverityString.Substring(0, 3).ToUpper() + "][" + e.Application + "]" + (e.Instance.Trim() != "" ? "[" + e.Instance + "]" : "") + " " + e.Message;

            if (e.Exception != null)
            {
                logEntry += System.Environment.NewLine + e.Exception.ToString();
            }

            // fileName can contains tags (%DATE% or %USERNAME%) which have to be replaced...
            string fileName = this.fileName;
            fileName = fileName.Replace("%APPDIR%", System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location));
            // Tags are filled per entry from the entry's own date, so %DATE% starts a new file
            // each day and %SMALLDATE% each month.
            fileName = fileName.Replace("%DATE%", e.Date.ToString("yyyy-MM-dd"));
            fileName = fileName.Replace("%SMALLDATE%", e.Date.ToString("yyyy-MM"));
            fileName = fileName.Replace("%INSTANCE%", e.Instance);
            fileName = fileName.Replace("%USERNAME%", System.Environment.UserName);

            // The lock object is static, so writes from every LogToFile instance in the process
            // are serialized.
            lock (locker)
            {
                try
                {
                    // try to open file
                    System.IO.FileStream fs = null;
                    try
                    {
                        fs = new System.IO.FileStream(fileName, System.IO.FileMode.Append);
                    }
                    catch (System.IO.DirectoryNotFoundException)
                    {
                        // Missing folders are created and the open is retried once; any further
                        // failure falls to the empty catch and the entry is dropped.
                        System.IO.Directory.CreateDirectory(new System.IO.FileInfo(fileName).DirectoryName);
                        // Retry
                        fs = new System.IO.FileStream(fileName, System.IO.FileMode.Append);
                    }

                    // write entry
                    using (System.IO.StreamWriter writer = new System.IO.StreamWriter(fs))
                    {
                        writer.WriteLine(logEntry);
                    }
                    fs.Close();
                }
                catch
                {
                }
            }
        }

        private static object locker = new object();
    }
}
