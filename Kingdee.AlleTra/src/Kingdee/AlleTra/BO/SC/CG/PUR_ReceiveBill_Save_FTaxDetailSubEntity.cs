/*
 * Holds one tax detail line of a receive bill: the row ID, a tax rate code, a Double rate and
 * amounts as strings. Clone uses MemberwiseClone, which copies it fully because every member is an
 * Int32, a Double or a string.
 */
using System;

namespace Kingdee.AlleTra.BO.SC.CG
{
    public class PUR_ReceiveBill_Save_FTaxDetailSubEntity : ICloneable
    {
        public Object Clone()
        {
            return this.MemberwiseClone();
        }
        
        public PUR_ReceiveBill_Save_FTaxDetailSubEntity()
        {
        }
        
        /// <summary>
        /// 明细ID
        /// </summary>
        public Int32 FDetailID { get; set; }
        
        /// <summary>
        /// 税率编码
        /// </summary>
        public String FTaxRateId { get; set; }
        
        /// <summary>
        /// FTAXRATE
        /// </summary>
        public Double FTaxRate { get; set; }
        
        /// <summary>
        /// 单身税额
        /// </summary>
        public String FTaxAmount { get; set; }
        
        /// <summary>
        /// These five fields are strings like FTaxAmount, so any arithmetic on them needs parsing
        /// first.
        /// </summary>
        public String FCostPercent { get; set; }
        
        public String FCostAmount { get; set; }
        
        public String FVAT { get; set; }
        
        public String FSellerWithholding { get; set; }
        
        public String FBuyerWithholding { get; set; }
        
    }
}
