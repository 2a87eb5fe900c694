/*
 * Holds a reply's code and message with read-only aliases, plus the raw JSON, a returned id and
 * any caught exception.
 */
using System;

namespace cyraRo.Intf.Web
{
    public class WebReturnResult
    {
        public string code { get; set; }
        public string CodeNo
        {
            get { return code; }
        }
        public string msg { get; set; }
        public string CodeDesc
        {
            get { return msg; }
        }
        public string ReturnText
        {
            get { return code + "-" + msg; }
        }
        public string ReturnJson { get; set; }
        public bool IsSuccessful
        {
            // Success means code equals StrRes.s_ok exactly; a null code counts as failure.
            get { return code == Res.StrRes.s_ok; }
        }
        public WebReturnResultData data;
        public Exception Exception;
    }
    public class WebReturnResultData
    {
        public string _id { get; set; }
    }
}
