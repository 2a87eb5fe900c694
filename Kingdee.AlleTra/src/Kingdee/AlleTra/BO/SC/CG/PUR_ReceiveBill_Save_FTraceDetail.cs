/*
 * Holds one trace line of a receive bill: an Int32 detail ID plus a time and a content text, both
 * strings. Clone's MemberwiseClone copies it fully because no member is a mutable reference.
 */
using System;

namespace Kingdee.AlleTra.BO.SC.CG
{
    public class PUR_ReceiveBill_Save_FTraceDetail : ICloneable
    {
        public Object Clone()
        {
            return this.MemberwiseClone();
        }
        
        public PUR_ReceiveBill_Save_FTraceDetail()
        {
        }
        
        /// <summary>
        /// 明细ID
        /// </summary>
        public Int32 FDetailID { get; set; }
        
        /// <summary>
        /// 轨迹时间FTdTime
        /// </summary>
        public String FTdTime { get; set; }
        
        /// <summary>
        /// 轨迹信息FTdContent
        /// </summary>
        public String FTdContent { get; set; }
        
    }
}
