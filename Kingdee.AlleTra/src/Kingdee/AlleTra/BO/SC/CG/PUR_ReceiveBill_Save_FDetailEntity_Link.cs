/*
 * Describes one link record that ties a receive-bill detail row to its upstream source row, as
 * flat properties for a save request. It holds flow and rule identifiers, source table and bill
 * keys, before-change quantities as strings, current pushed quantities as Int32, and tracker,
 * state and amount text.
 */
using System;

namespace Kingdee.AlleTra.BO.SC.CG
{
    /// <summary>
    /// The two current quantities, FDetailEntity_Link_FBaseUnitQty and
    /// FDetailEntity_Link_FStockBaseQty, are Int32, so they cannot hold a fractional converted
    /// quantity; their Old counterparts are strings.
    /// </summary>
    public class PUR_ReceiveBill_Save_FDetailEntity_Link : ICloneable
    {
        public Object Clone()
        {
            // MemberwiseClone is a full copy here because every property is a string or an Int32,
            // so the copy shares nothing that can be changed in place.
            return this.MemberwiseClone();
        }
        
        /// <summary>
        /// Leaves every property at its default: null for the strings and zero for the Int32
        /// quantities.
        /// </summary>
        public PUR_ReceiveBill_Save_FDetailEntity_Link()
        {
        }
        
        /// <summary>
        /// 关联关系内码
        /// </summary>
        public String FLinkId { get; set; }
        
        /// <summary>
        /// 流程id
        /// </summary>
        public String FDetailEntity_Link_FFlowId { get; set; }
        
        /// <summary>
        /// 流程实例
        /// </summary>
        public String FDetailEntity_Link_FFlowLineId { get; set; }
        
        /// <summary>
        /// 转换规则内码
        /// </summary>
        public String FDetailEntity_Link_FRuleId { get; set; }
        
        /// <summary>
        /// 上游源单表内码
        /// </summary>
        public String FDetailEntity_Link_FSTableId { get; set; }
        
        /// <summary>
        /// 上游源单表名
        /// </summary>
        public String FDetailEntity_Link_FSTableName { get; set; }
        
        /// <summary>
        /// 上游源单内码GUID
        /// </summary>
        public String FDetailEntity_Link_FSBillId { get; set; }
        
        /// <summary>
        /// 上游源单明细行内码
        /// </summary>
        public String FDetailEntity_Link_FSId { get; set; }
        
        /// <summary>
        /// 变化前采用基本转换比例转换为目标单位后申请数量
        /// </summary>
        public String FDetailEntity_Link_FBaseUnitQtyOld { get; set; }
        
        /// <summary>
        /// 采用源单单位基本转换比例转换收料数量(本次下推）,采购基本计量单位=》申请单计量单位（目标单位）
        /// </summary>
        public Int32 FDetailEntity_Link_FBaseUnitQty { get; set; }
        
        /// <summary>
        /// 变化前采用库存基本转换比例转换实际入库数量
        /// </summary>
        public String FDetailEntity_Link_FStockBaseQtyOld { get; set; }
        
        /// <summary>
        /// 采用源单库存基本转换比例转换实际入库数量(本次下推）,采购基本计量单位=》目标库存单位
        /// </summary>
        public Int32 FDetailEntity_Link_FStockBaseQty { get; set; }
        
        /// <summary>
        /// 精准追踪行ID
        /// </summary>
        public String FDetailEntity_Link_FLnkTrackerId { get; set; }
        
        /// <summary>
        /// 下游源单状态
        /// </summary>
        public String FDetailEntity_Link_FLnkSState { get; set; }
        
        /// <summary>
        /// 变化前分割基本金额
        /// </summary>
        public String FDetailEntity_Link_FLnkAmount { get; set; }
        
    }
}
