/*
 * Holds one logistics trace entry of a receive bill: an Int32 sequence number plus a carrier and a
 * tracking number as strings. Clone is a MemberwiseClone, which copies it fully because no member
 * is a mutable reference.
 */
using System;

namespace Kingdee.AlleTra.BO.SC.CG
{
    public class PUR_ReceiveBill_Save_FReceiveTrace : ICloneable
    {
        public Object Clone()
        {
            return this.MemberwiseClone();
        }
        
        public PUR_ReceiveBill_Save_FReceiveTrace()
        {
        }
        
        /// <summary>
        /// 序号
        /// </summary>
        public Int32 FEntryID { get; set; }
        
        /// <summary>
        /// 物流公司FLogComId
        /// </summary>
        public String FLogComId { get; set; }
        
        /// <summary>
        /// 物流单号FCarryBillNo
        /// </summary>
        public String FCarryBillNo { get; set; }
        
    }
}
