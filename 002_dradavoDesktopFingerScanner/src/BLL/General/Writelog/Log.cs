using System;
using System.IO;

namespace dradavo.Desktop.FingerScanner.BLL.General.Writelog
{
    /// <summary>
    /// Appends lines to the day's log file, Paths.Daily() + yyyy-MM-dd.log.
    /// </summary>
    public static class Log
    {
        private static readonly object fileLock = new object();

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
                Directory.CreateDirectory(Configuration.Paths.Daily());
                File.AppendAllText(Configuration.Paths.Daily() + DateTime.Now.ToString("yyyy-MM-dd") + ".log", line + Environment.NewLine);
            }
        }

        public static void add_log_basic(string text, Exception ex)
        {
            add_log(text + " " + ex.Message);
        }
    }
}
