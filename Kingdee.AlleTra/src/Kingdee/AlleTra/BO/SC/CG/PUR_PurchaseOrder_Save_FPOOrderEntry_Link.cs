using System;

namespace Kingdee.AlleTra.BO.SC.CG
{
    /// <summary>
    /// Link row tying a purchase order entry to its upstream source document; it has only strings
    /// and Int32 values, so MemberwiseClone copies it fully.
    /// </summary>
    public class PUR_PurchaseOrder_Save_FPOOrderEntry_Link : ICloneable
    {
        public Object Clone()
        {
            // No nested reference fields exist here, so a shallow copy shares nothing but
            // immutable strings.
            return this.MemberwiseClone();
        }
        
        public PUR_PurchaseOrder_Save_FPOOrderEntry_Link()
        {
        }
        
        /// <summary>
        /// 关联关系内码
        /// </summary>
        public String FLinkId { get; set; }
        
        /// <summary>
        /// 流程id
        /// </summary>
        public String FPOOrderEntry_Link_FFlowId { get; set; }
        
        /// <summary>
        /// 流程实例
        /// </summary>
        public String FPOOrderEntry_Link_FFlowLineId { get; set; }
        
        /// <summary>
        /// 转换规则内码
        /// </summary>
        public String FPOOrderEntry_Link_FRuleId { get; set; }
        
        /// <summary>
        /// 上游源单表内码
        /// </summary>
        public String FPOOrderEntry_Link_FSTableId { get; set; }
        
        /// <summary>
        /// 上游源单表名
        /// </summary>
        public String FPOOrderEntry_Link_FSTableName { get; set; }
        
        /// <summary>
        /// 上游源单内码GUID
        /// </summary>
        public String FPOOrderEntry_Link_FSBillId { get; set; }
        
        /// <summary>
        /// 上游源单明细行内码
        /// </summary>
        public String FPOOrderEntry_Link_FSId { get; set; }
        
        /// <summary>
        /// 变化前采用基本转换比例转换为目标单位后申请数量
        /// </summary>
        public String FPOOrderEntry_Link_FBaseUnitQtyOld { get; set; }
        
        /// <summary>
        /// 采用基本转换比例转换申请数量(本次下推）,(换算成目标采购单位)
        /// </summary>
        public Int32 FPOOrderEntry_Link_FBaseUnitQty { get; set; }
        
        /// <summary>
        /// 变化前采用库存基本转换比例转换申请数量(累计下推）
        /// </summary>
        public String FPOOrderEntry_Link_FSalBaseQtyOld { get; set; }
        
        /// <summary>
        /// 采用库存基本转换比例转换申请数量(本次下推）,(换算成目标库存单位)
        /// </summary>
        public Int32 FPOOrderEntry_Link_FSalBaseQty { get; set; }
        
        /// <summary>
        /// 变化前采用库存基本转换比例转换实际入库数量
        /// </summary>
        public String FPOOrderEntry_Link_FStockBaseQtyOld { get; set; }
        
        /// <summary>
        /// 采用库存基本转换比例转换实际入库数量(本次下推）,(换算成目标库存单位
        /// </summary>
        public Int32 FPOOrderEntry_Link_FStockBaseQty { get; set; }
        
        /// <summary>
        /// 精准追踪行ID
        /// </summary>
        public String FPOOrderEntry_Link_FLinkTrackerId { get; set; }
        
        /// <summary>
        /// 下游源单状态
        /// </summary>
        public String FPOOrderEntry_Link_FLinkSState { get; set; }
        
        /// <summary>
        /// 变化前分割基本金额
        /// </summary>
        public String FPOOrderEntry_Link_FLinkAmount { get; set; }
        
        /// <summary>
        /// 精准追踪行ID
        /// </summary>
        public String FPOOrderEntry_Link_FLnkTrackerId { get; set; }
        
        /// <summary>
        /// 下游源单状态
        /// </summary>
        public String FPOOrderEntry_Link_FLnkSState { get; set; }
        
        /// <summary>
        /// 变化前分割基本金额
        /// </summary>
        public String FPOOrderEntry_Link_FLnkAmount { get; set; }
        
        /// <summary>
        /// 精准追踪行ID
        /// </summary>
        public String FPOOrderEntry_Link_FLnk1TrackerId { get; set; }
        
        /// <summary>
        /// 下游源单状态
        /// </summary>
        public String FPOOrderEntry_Link_FLnk1SState { get; set; }
        
        /// <summary>
        /// 变化前分割基本金额
        /// </summary>
        public String FPOOrderEntry_Link_FLnk1Amount { get; set; }
        
    }
}
