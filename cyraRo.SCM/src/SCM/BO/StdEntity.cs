using cyraRo.Log;
using System;

namespace cyraRo.SCM.BO
{
    /// <summary>
    /// 输入标准 
    /// </summary>
    public class StdEntity : ICloneable
    {
        /// <summary>
        /// Shallow copy; with only string members the clone is fully independent.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        /// <summary>
        /// 账号
        /// </summary>
        public string zh { get; set; }
        /// <summary>
        /// 密码
        /// </summary>
        public string mm { get; set; }
        /// <summary>
        /// 提交数据
        /// </summary>
        public string body { get; set; }
    }
}
