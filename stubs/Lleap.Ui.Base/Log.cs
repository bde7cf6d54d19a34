// Stands in for NetDataLib, a library of the maker's: appends timestamped lines to a log file in
// the user's temp folder.
using System;
using System.IO;

namespace NetDataLib
{
    public static class Log
    {
        private static readonly object LogLock = new object();

        public static readonly string LogFile = Path.Combine(Path.GetTempPath(), "NetDataLib.log");

        public static void Info(string message)
        {
            Write("INFO", message);
        }

        public static void Error(Exception exception, string message)
        {
            Write("ERROR", $"{message} ({exception.GetType().Name}: {exception.Message})");
        }

        private static void Write(string level, string message)
        {
            lock (LogLock)
            {
                File.AppendAllText(LogFile, $"{DateTime.Now:O} {level} {message}{Environment.NewLine}");
            }
        }
    }
}
