using System;
using System.IO;

namespace cyraRo.Log
{
    /// <summary>
    /// The library-side logger: each entry is appended to the day's text file under log/ beside
    /// the running exe. It does not raise OnMemDbLog: the program's run-log grid is fed from
    /// AppShare's memory queue, and the same entries reach here through AppShare's text queue.
    /// </summary>
    public class AppLog
    {
        private static readonly object fileLock = new object();

        public static AppLog Instance { get; } = new AppLog();

#pragma warning disable CS0067
        public event DbLogHander OnMemDbLog;
#pragma warning restore CS0067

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
        }
    }
}
