using cyraRo.Log;
using System;

namespace cyraRo.SCM
{
    /// <summary>
    /// Supplier record exchanged with the collaboration service; property names are the service's
    /// field keys and must match them exactly for JSON binding to work.
    /// </summary>
    public class SupEntity :ICloneable
    {
        public object Clone()
        {
            // MemberwiseClone is shallow, but every member is a string, so the copy shares no
            // mutable state with the original.
            return this.MemberwiseClone();
        }
        /// <summary>
        /// 供应商代码
        /// </summary>
        public string zh { get; set; }
        
        /// <summary>
        /// Password paired with the account in zh; the plugins send it as the form field "mm".
        /// </summary>
        public string mm { get; set; }
        /// <summary>
        /// 供应商名
        /// </summary>
        public string qy_mc { get; set; }
        /// <summary>
        /// 信用代码证
        /// </summary>
        public string xy_dmz { get; set; }
        /// <summary>
        /// 固定电话
        /// </summary>
        public string gd_dh { get; set; }
        /// <summary>
        /// 供应商国家
        /// </summary>
        public string gj { get; set; }
        /// <summary>
        /// 省
        /// </summary>
        public string sheng { get; set; }
        /// <summary>
        /// 市
        /// </summary>
        public string shi { get; set; }
        /// <summary>
        /// 区县
        /// </summary>
        public string qu { get; set; }
        /// <summary>
        /// 供应商地址
        /// </summary>
        public string dz { get; set; }
        /// <summary>
        /// 联系人
        /// </summary>
        public string lxr { get; set; }
        /// <summary>
        /// 联系人电话
        /// </summary>
        public string lxr_sj { get; set; }
        /// <summary>
        /// 联系人邮箱
        /// </summary>
        public string lxr_yx { get; set; }

        
    }
}
