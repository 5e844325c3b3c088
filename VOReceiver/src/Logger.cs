using System;
using System.IO;

namespace ALRINO.Scheduler
{
    /// <summary>
    /// Log levels of the receiver. A message is written when its level is at or below the
    /// current level. Verbose is 1, as RcvrConfig stores it.
    /// </summary>
    public enum LogLevel
    {
        Brief = -1,
        Normal = 0,
        Verbose = 1,
        Debug = 2
    }

    /// <summary>
    /// The receiver's log: one time-stamped file per run in the configured folder. Safe to call
    /// from any thread, and before Open (such messages are not written).
    /// </summary>
    public static class Logger
    {
        private static readonly object c_Lock = new object();
        private static StreamWriter c_Writer = null;
        private static LogLevel c_Level = LogLevel.Verbose;

        public static LogLevel Level
        {
            get { return c_Level; }
        }

        public static void Open(LogLevel level, string logDirectory)
        {
            lock (c_Lock)
            {
                c_Level = level;
                if (logDirectory == null || logDirectory.Trim() == "")
                    logDirectory = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "ACP Astronomy"), "VOEvent Receiver Logs");
                Directory.CreateDirectory(logDirectory);
                if (c_Writer != null)
                    c_Writer.Close();
                string file = Path.Combine(logDirectory, "VOEventReceiver-" + DateTime.UtcNow.ToString("yyyyMMdd-HHmmss") + ".log");
                c_Writer = new StreamWriter(file, true);
                c_Writer.AutoFlush = true;
            }
        }

        public static void Log(string message, LogLevel level)
        {
            if (level > c_Level)
                return;
            lock (c_Lock)
            {
                if (c_Writer != null)
                    c_Writer.WriteLine(DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss") + " " + message);
            }
        }
    }
}
