/*
 * Models the web API reply as nested objects: an outer wrapper holds a Result, which holds a
 * ResponseStatus with success flags, codes, saved entities and errors. Constructors pre-create the
 * nested objects and collections, so a new reply can be read down to Errors and SuccessEntitys
 * without null checks. The Result getter also rebuilds an empty result if null was assigned.
 * ErrorMsgs turns the error list into one display string.
 */
using System;

namespace Kingdee.AlleTra.BO.pub
{
    /// <summary>
    /// WEBAPI响应返回的结果结构
    /// </summary>
    public class AlleTraReturnResult
    {
        /// <summary>
        /// Backing field for Result, which the getter fills lazily when it is null.
        /// </summary>
        private AlleTraResult _result;
        public AlleTraResult Result
        {
            get
            {
                // Reading Result never yields null: after an assignment of null, a new empty
                // AlleTraResult is created, kept and returned.
                if (this._result == null)
                    this._result = new AlleTraResult();
                return _result;
            }
            set
            {
                this._result = value;
            }
        }

        public AlleTraReturnResult()
        {
            // Pre-created here too, so a fresh reply already holds a Result with a ResponseStatus
            // inside.
            this.Result = new AlleTraResult();
        }
    }

    /// <summary>
    /// 返回的结果
    /// </summary>
    public class AlleTraResult
    {
        /// <summary>
        /// 响应结果状态
        /// </summary>
        public ResponseResultStatus ResponseStatus { get; set; }

        /// <summary>
        /// 单据ID
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 单据编号
        /// </summary>
        public string Number { get; set; }

        public AlleTraResult()
        {
            this.ResponseStatus = new ResponseResultStatus();
        }
    }

    /// <summary>
    /// 响应结果状态
    /// </summary>
    public class ResponseResultStatus
    {
        /// <summary>
        /// 错误码
        /// </summary>
        public int ErrorCode { get; set; }
        /// <summary>
        /// 是否成功
        /// </summary>
        public bool IsSuccess { get; set; }
        /// <summary>
        /// 涉效编码数据
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<SuccessEntity> SuccessEntitys { get; set; }
        /// <summary>
        /// 成功消息
        /// </summary>	
        public string[] SuccessMessages { get; set; }
        /// <summary>
        /// 消息码
        /// </summary>
        public int MsgCode { get; set; }
        /// <summary>
        /// 错误数组
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<ResponseResultErrors> Errors { get; set; }
        /// <summary>
        /// 错误消息
        /// </summary>
        public string ErrorMsgs
        {
            get
            {
                string s = string.Empty;
                // Each error adds a newline and then its Message with backslashes removed. For
                // messages a\b and c the result is "\nab\nc". An empty list gives an empty string,
                // while a null Errors or Message throws.
                foreach (var item in this.Errors)
                    s = s + "\n" + item.Message.Replace("\\", "");
                return s;
            }
        }

        public ResponseResultStatus()
        {
            // Both collections start empty, so ErrorMsgs and loops over successes work before
            // anything is added.
            this.Errors = new System.Collections.ObjectModel.ObservableCollection<ResponseResultErrors>();
            this.SuccessEntitys = new System.Collections.ObjectModel.ObservableCollection<SuccessEntity>();
        }
    }

    /// <summary>
    /// 成功结果实体
    /// </summary>
    public class SuccessEntity
    {
        /// <summary>
        /// ID
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 编码
        /// </summary>
        public string Number { get; set; }

        /// <summary>
        /// Row行号
        /// </summary>
        public int DIndex { get; set; }

        public SuccessEntity()
        {
            // Number starts empty rather than null; Id and DIndex default to 0.
            this.Number = string.Empty;
        }
    }

    /// <summary>
    /// 返回错误结果结构体
    /// </summary>
    public class ResponseResultErrors
    {
        /// <summary>
        /// 错误的字段名
        /// </summary>
        public string FieldName { get; set; }

        /// <summary>
        /// 错误消息
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// 错误行
        /// </summary>
        public int DIndex { get; set; }
    }
}
