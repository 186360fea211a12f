/*
 * Appends timestamped lines to a fixed log file through one shared instance, which opens the file
 * in append mode when it is created. Each line is flushed at once, and any exception during a
 * write is swallowed.
 */
using System;

namespace CamShow
{
    /// <summary>
    /// 运行时日志
    /// </summary>
    sealed class MLog : IDisposable
    {
        public static readonly MLog instance = new MLog();
        const string LogPath = @"C:\ex.log";
        System.IO.StreamWriter log;

        private MLog()
        {
            log = new System.IO.StreamWriter(LogPath, true);
        }

        public void WriteInfo(string message)
        {
            // Passing the message through "{0}" keeps braces inside it from being read as format
            // items.
            WriteInfo("{0}", message);
        }

        public void WriteInfo(string format, params object[] obj)
        {
            try
            {
                log.WriteLine(string.Format("[{0}] {1}", DateTime.Now, string.Format(format, obj)));
                log.Flush();
            }
            catch
            {

            }
        }

        public void Dispose()
        {
            log.Dispose();
        }
    }
}
