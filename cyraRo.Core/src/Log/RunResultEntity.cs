using System;
using System.Collections.Generic;

namespace cyraRo.Log
{
    /// <summary>
    /// The summary of one worker run: its timed steps, figures and result code. A step that comes
    /// with an exception marks the run as failed.
    /// </summary>
    public class RunResultEntity
    {
        public string LogId { get; set; } = Guid.NewGuid().ToString("N");
        public string Code { get; set; } = Res.StrRes.s_ok;
        public LogTypeEnum LogType { get; set; } = LogTypeEnum.Task;
        public bool IsWebLog { get; set; }
        public long DataSize { get; set; }
        public long NetFlow { get; set; }
        public int RowsCount { get; set; }
        public DateTime StartTime { get; set; } = DateTime.Now;
        public List<string> TimeMsgList { get; } = new List<string>();

        public string Msg => string.Join("\n", TimeMsgList);

        public void Add(string msg, Exception ex)
        {
            string strMsg = DateTime.Now.ToString("HH:mm:ss") + " " + msg;
            if (ex != null)
            {
                Code = Res.StrRes.s_error;
                strMsg += " " + ex.Message;
            }
            TimeMsgList.Add(strMsg);
        }
    }
}
