using System;
using System.IO;

namespace cyraRo.Log
{
    /// <summary>
    /// The library-side logger: each entry is appended to the day's text file under log/ beside
    /// the running exe, and entries meant for the run-log grid are handed to OnMemDbLog.
    /// </summary>
    public class AppLog
    {
        private static readonly object fileLock = new object();

        public static AppLog Instance { get; } = new AppLog();

        public event DbLogHander OnMemDbLog;

        public static void Info(LogEntity logEntity)
        {
            if (logEntity == null) return;
            string strLine = DateTime.Now.ToString(Res.StrRes.s_time_format) + " " + logEntity.LogLevel + " " + logEntity.CodeNo + " " + logEntity.Msg;
            if (logEntity.Exception != null)
                strLine += " " + logEntity.Exception.Message;
            try
            {
                string strDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log");
                lock (fileLock)
                {
                    Directory.CreateDirectory(strDir);
                    File.AppendAllText(Path.Combine(strDir, DateTime.Now.ToString("yyyyMMdd") + ".log"), strLine + Environment.NewLine);
                }
            }
            catch (IOException)
            {
            }
            if (logEntity.IsMemDbLog)
                Instance.OnMemDbLog?.Invoke(logEntity);
        }
    }
}
