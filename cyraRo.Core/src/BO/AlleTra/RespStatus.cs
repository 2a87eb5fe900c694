using System.Collections.Generic;

namespace cyraRo.BO.AlleTra
{
    /// <summary>
    /// 响应状态
    /// </summary>
    public class RespStatus
    {
        /// <summary>
        /// 是否成功
        /// </summary>
        public bool IsSuccess { set; get; }
        /// <summary>
        /// 返回的错误信息
        /// </summary>
        public List<ErrorEntity> Errors { set; get; }
        /// <summary>
        /// 返回的成功信息
        /// </summary>
        public List<SuccessEntity> SuccessEntitys { set; get; }
        /// <summary>
        /// 成功提示消息
        /// </summary>
        public List<object> SuccessMessages { get; set; }
        /// <summary>
        /// 默认为0 除非已经提交成功却需要返回以前存在的消息代码
        /// </summary>
        public int MsgCode { get; set; }

        /// <summary>
        /// Every list starts empty rather than null, and IsSuccess starts false, so a response
        /// without a status part reads as a failure.
        /// </summary>
        public RespStatus()
        {
            IsSuccess = false;
            Errors = new List<ErrorEntity>();
            SuccessEntitys = new List<SuccessEntity>();
            SuccessMessages = new List<object>();
            MsgCode = 0;
        }
    }
}
