/*
 * Writes log lines, by default prefixed with the local time, to one file per day. All writes go
 * through a single lock.
 */
using System;
using System.IO;

namespace dradavo.Desktop.FingerScanner.BLL.General.Writelog
{
    /// <summary>
    /// Appends lines to the day's log file, %appdata%\Syrovex\Logs\yyyy-MM-dd.log.
    /// </summary>
    public static class Log
    {
        /// <summary>
        /// Serializes appends from threads in this process, so lines from concurrent callers are
        /// not interleaved within the file.
        /// </summary>
        private static readonly object fileLock = new object();
        private static readonly string folder = Environment.ExpandEnvironmentVariables("%appdata%\\Syrovex\\Logs\\");

        public static void add_log(string text)
        {
            add_log(text, true);
        }

        /// <summary>
        /// Without the timestamp the text is written as given.
        /// </summary>
        public static void add_log(string text, bool timestamp)
        {
            string line = timestamp ? string.Format("{0:yyyy-MM-dd HH:mm:ss} {1}", DateTime.Now, text) : text;
            lock (fileLock)
            {
                // Called on each write, so a folder deleted while running is made again; it does
                // nothing when the folder exists.
                Directory.CreateDirectory(folder);
                File.AppendAllText(folder + DateTime.Now.ToString("yyyy-MM-dd") + ".log", line + Environment.NewLine);
            }
        }

        public static void add_log_basic(string text, Exception ex)
        {
            // Only the exception's Message is written, not its type or stack trace.
            add_log(text + " " + ex.Message);
        }
    }
}
