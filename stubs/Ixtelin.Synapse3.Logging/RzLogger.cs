// Stand-in for the configurator host's framework (Ixtelin.Synapse3.Logging): the host's log file.
using System;
using System.IO;

namespace Ixtelin.Synapse3.Logging
{
    /// <summary>
    /// Writes the host's log: one time-stamped line per entry, in a file under the user's local
    /// application data.
    /// </summary>
    public static class RzLogger
    {
        private static readonly object fileLock = new object();

        private static readonly string logFile = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Ixtelin", "Synapse3", "Logs", "Synapse3.log");

        /// <summary>
        /// Writes a trace line.
        /// </summary>
        public static void WriteLine(string s)
        {
            Write("TRACE", s);
        }

        /// <summary>
        /// Writes an error or information entry.
        /// </summary>
        public static void WriteLogs(string s)
        {
            Write("LOG", s);
        }

        /// <summary>
        /// Writes a UI timing entry.
        /// </summary>
        public static void UIPerformanceTimeLog(string s)
        {
            Write("UI-TIME", s);
        }

        /// <summary>
        /// Appends the entry; a log that cannot be written is skipped, so logging never breaks the caller.
        /// </summary>
        private static void Write(string kind, string s)
        {
            string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " [" + kind + "] " + s + Environment.NewLine;
            lock (fileLock)
            {
                try
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(logFile));
                    File.AppendAllText(logFile, line);
                }
                catch (IOException)
                {
                }
                catch (UnauthorizedAccessException)
                {
                }
            }
        }
    }
}
