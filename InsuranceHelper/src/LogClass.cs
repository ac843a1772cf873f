using System;
using System.IO;

namespace InsuranceHelper
{
    /// <summary>
    /// Appends entries to the day's log file under LocalApplicationData\Insurance\Log.
    /// </summary>
    public static class LogClass
    {
        private static readonly object sync = new object();

        /// <summary>
        /// Writes the time, the title and the text as one entry.
        /// </summary>
        public static void WriteLogFile(string input, string title)
        {
            string dir = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\Insurance\\Log";
            lock (sync)
            {
                Directory.CreateDirectory(dir);
                File.AppendAllText(dir + "\\" + DateTime.Now.ToString("yyyyMMdd") + ".log",
                    DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + title + "\r\n" + input + "\r\n");
            }
        }
    }
}
