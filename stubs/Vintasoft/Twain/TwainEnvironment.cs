// Stand-in for the VintaSoft TWAIN .NET SDK (Vintasoft.Twain): its debugging switch and its exceptions.
// With debugging enabled and DebugLevel.Full, the stand-in scanner writes its state changes and acquisition
// steps to the file given to EnableDebugging.
using System;
using System.IO;

namespace Vintasoft.Twain
{
    public static class TwainEnvironment
    {
        private static readonly object SyncRoot = new object();
        private static string _debugFileName;

        public static DebugLevel DebugLevel { get; set; }

        public static bool IsDebuggingEnabled
        {
            get { return _debugFileName != null; }
        }

        public static void EnableDebugging(string fileName)
        {
            string folder = Path.GetDirectoryName(Path.GetFullPath(fileName));
            if (!string.IsNullOrEmpty(folder)) Directory.CreateDirectory(folder);
            _debugFileName = fileName;
        }

        internal static void WriteDebug(string text)
        {
            if (_debugFileName == null || DebugLevel != DebugLevel.Full) return;
            lock (SyncRoot)
            {
                File.AppendAllText(_debugFileName, string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} {1}{2}", DateTime.Now, text, Environment.NewLine));
            }
        }
    }

    public class TwainDeviceCapabilityException : Exception
    {
        public TwainDeviceCapabilityException(string message)
            : base(message)
        {
        }
    }

    public class TwainInvalidStateException : Exception
    {
        public TwainInvalidStateException(string message)
            : base(message)
        {
        }
    }
}
