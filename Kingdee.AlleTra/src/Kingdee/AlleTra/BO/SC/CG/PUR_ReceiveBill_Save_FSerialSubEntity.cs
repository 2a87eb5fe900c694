using System;

namespace Kingdee.AlleTra.BO.SC.CG
{
    /// <summary>
    /// Serial-number sub-row; its quantities are Int32 and default to 0, and its identifiers are
    /// strings.
    /// </summary>
    public class PUR_ReceiveBill_Save_FSerialSubEntity : ICloneable
    {
        public Object Clone()
        {
            // Holds only strings and Int32 values, so MemberwiseClone yields an independent copy.
            return this.MemberwiseClone();
        }
        
        public PUR_ReceiveBill_Save_FSerialSubEntity()
        {
        }
        
        /// <summary>
        /// 明细ID
        /// </summary>
        public Int32 FDetailID { get; set; }
        
        /// <summary>
        /// 序列号
        /// </summary>
        public String FSerialNo { get; set; }
        
        /// <summary>
        /// FSerialId
        /// </summary>
        public String FSerialId { get; set; }
        
        /// <summary>
        /// 备注
        /// </summary>
        public String FSerialNote { get; set; }
        
        /// <summary>
        /// 物料编码
        /// </summary>
        public String FSRMATERIALID { get; set; }
        
        /// <summary>
        /// 申请数量
        /// </summary>
        public Int32 FSRQTY { get; set; }
        
        /// <summary>
        /// FSRBASEQTY
        /// </summary>
        public Int32 FSRBASEQTY { get; set; }
        
        /// <summary>
        /// FSRJOINQTY
        /// </summary>
        public Int32 FSRJOINQTY { get; set; }
        
        /// <summary>
        /// FSRJOINBASEQTY
        /// </summary>
        public Int32 FSRJOINBASEQTY { get; set; }
        
        /// <summary>
        /// 检验结果
        /// </summary>
        public String FSRINSPECTRESULT { get; set; }
        
        /// <summary>
        /// FSRMRBJOINBASEQTY
        /// </summary>
        public Int32 FSRMRBJOINBASEQTY { get; set; }
        
        /// <summary>
        /// FSRMRBJOINQTY
        /// </summary>
        public Int32 FSRMRBJOINQTY { get; set; }
        
        /// <summary>
        /// 使用状态FUSEPOLICY
        /// </summary>
        public String FUSEPOLICY { get; set; }
        
        /// <summary>
        /// FSRAUXPROPID
        /// </summary>
        public String FSRAUXPROPID { get; set; }
        
    }
}
