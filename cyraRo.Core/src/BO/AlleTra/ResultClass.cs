using System.Collections.Generic;

namespace cyraRo.BO.AlleTra
{
    /// <summary>
    /// 实际返回数据集合
    /// </summary>
    public class ResultClass
    {
        /// <summary>
        /// 返回附加数据
        /// </summary>
        public List<object> NeedReturnData { get; set; }

        /// <summary>
        /// 返回集合
        /// </summary>
        public RespStatus ResponseStatus { get; set; }

        /// <summary>
        /// ResponseStatus is not set here and stays null until it is assigned or filled during
        /// deserialization.
        /// </summary>
        public ResultClass()
        {
            NeedReturnData = new List<object>();
        }
    }
}
