/*
 * Appends timestamped messages to a per-day UTF-8 log file in the Log folder beside the
 * application.
 */
using System;
using System.IO;
using System.Text;

namespace MILELOR.Cloud.POS.Update
{
    public class Log
    {
        /// <summary>
        /// 写日志：程序目录下 Log/yyyy-MM-dd.log
        /// </summary>
        public static void Write(string msg)
        {
            // Reading the clock once keeps the file name and line timestamp on the same day.
            DateTime now = DateTime.Now;
            string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log");
            Directory.CreateDirectory(dir);
            File.AppendAllText(Path.Combine(dir, now.ToString("yyyy-MM-dd") + ".log"), now.ToString("yyyy-MM-dd HH:mm:ss") + " " + msg + Environment.NewLine, Encoding.UTF8);
        }
    }
}
