/*
 * Defines web response payloads. WebRespBaseEntity derives success and display text from the code,
 * msg, exception and raw JSON. Each list entity adds a typed data collection.
 * WebUserInterfaceEventArgs carries a RunTaskTypeEnum for an event.
 */
using cyraRo.Res;
using System;
using System.Collections.ObjectModel;

namespace cyraRo.BO.Web
{
    /// <summary>
    /// Web类型无窗口接口
    /// </summary>
    /// <param name="runTaskType"></param>
    public class WebUserInterfaceEventArgs : EventArgs
    {
        public WebUserInterfaceEventArgs(RunTaskTypeEnum runTaskType)
        {
            RunTaskType = runTaskType;
        }

        public RunTaskTypeEnum RunTaskType { get; set; }
    }

    /// <summary>
    /// web端响应的集合，当返回的是集合时
    /// {"code":"0000","msg":"操作成功","message":"返回信息:0000-操作成功","Message":"操作成功","IsSuccessful":true}
    /// </summary>
    public class WebSystemListEntity : WebRespBaseEntity
    {
        /// <summary>
        /// Starts as an empty collection, so a response with no items still has a non-null list
        /// unless the field is replaced.
        /// </summary>
        public ObservableCollection<WebSystemDataEntity> data = new ObservableCollection<WebSystemDataEntity>();
    }

    public class WebTaskListEntity : WebRespBaseEntity
    {
        public ObservableCollection<WebTaskDataEntity> data = new ObservableCollection<WebTaskDataEntity>();
    }

    /// <summary>
    /// WEB响应实体2
    /// </summary>
    public class WebFormListEntity : WebRespBaseEntity
    {
        public ObservableCollection<WebFormDataEntity> data = new ObservableCollection<WebFormDataEntity>();
    }

    /// <summary>
    /// 品牌、产品名称
    /// {"_id":"5e2ada4a8907c3f87675717e","name":"cyraRo"}
    /// </summary>
    public class WebNameListEntity : WebRespBaseEntity
    {
        public ObservableCollection<WebNameDataEntity> data = new ObservableCollection<WebNameDataEntity>();
    }

    /// <summary>
    /// 品牌，产品名称
    /// </summary>
    public class WebNameDataEntity
    {
        public string _id { get; set; }

        public string name { get; set; }
    }

    public class SysIdEntity
    {
        public string xt_id { get; set; }
    }

    public class WebRespBaseEntity
    {
        private string message;

        public string code { get; set; }

        public string msg { get; set; }

        /// <summary>
        /// When set on a failed response, its text replaces msg in Message.
        /// </summary>
        public Exception Exception = null;

        public string Message
        {
            get
            {
                message = msg;
                // Successful responses return msg unchanged.
                if (!IsSuccessful)
                {
                    // With an exception, ReturnJson follows a newline even when empty. Without
                    // one, ReturnJson is appended only if non-empty, so msg "error" with
                    // ReturnJson "{}" gives "error\n{}".
                    if (Exception != null)
                        message = Exception.Message + "\n" + ReturnJson;
                    else
                        message = string.IsNullOrEmpty(ReturnJson) ? msg : msg + "\n" + ReturnJson;
                }
                return message;
            }
            set
            {
                this.message = value;
            }
        }

        public bool IsSuccessful
        {
            // Success depends only on code equalling StrRes.s_ok.
            get { return code == StrRes.s_ok; }
        }

        public string ReturnText
        {
            get
            {
                return "返回信息:" + code + "-" + msg;
            }
        }
        /// <summary>
        /// Raw response body, which Message reads only when IsSuccessful is false.
        /// </summary>
        public string ReturnJson { get; set; }
    }
}
