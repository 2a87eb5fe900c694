using System;

namespace cyraRo.Log
{
    /// <summary>
    /// One log entry: what happened, to which interface and between which systems and forms. An
    /// entry counts as successful when its code is the shared OK code.
    /// </summary>
    public class LogEntity
    {
        public string LogId { get; set; } = Guid.NewGuid().ToString("N");
        public string CodeNo { get; set; }
        public string Msg { get; set; }
        public string LogLevel { get; set; }
        public string LoggerName { get; set; }
        public Exception Exception { get; set; }
        public object ResultObject { get; set; }
        public LogTypeEnum LogType { get; set; }

        public string IntfId { get; set; }
        public string FromSysId { get; set; }
        public string FromSysName { get; set; }
        public string FromFormId { get; set; }
        public string FromFormName { get; set; }
        public string FromSysFormName { get; set; }
        public string ToSysId { get; set; }
        public string ToSysName { get; set; }
        public string ToFormId { get; set; }
        public string ToFormName { get; set; }
        public string ToSysFormName { get; set; }

        /// <summary>Shown in the program's run-log grid.</summary>
        public bool IsMemDbLog { get; set; }
        /// <summary>Sent to the cloud log.</summary>
        public bool IsWebLog { get; set; }

        public long DataSize { get; set; }
        public long NetFlow { get; set; }
        public int RowsCount { get; set; }

        public bool IsSuccessful => CodeNo == Res.StrRes.s_ok;
    }
}
