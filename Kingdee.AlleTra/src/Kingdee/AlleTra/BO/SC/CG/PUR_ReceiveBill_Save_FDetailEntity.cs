/*
 * Holds one detail row of a receive bill for a save request: material, unit, stock and status
 * references as NumberField objects, quantities and the row tax rate as Double, and flags as
 * Boolean. The constructor creates all six NumberField members, and Clone depends on that. Clone
 * copies the row memberwise, then replaces each NumberField reference with the value returned by
 * its own Clone.
 */
using System;

namespace Kingdee.AlleTra.BO.SC.CG
{
    /// <summary>
    /// Instances sit in PUR_ReceiveBill_Save_FBillHead.FDetailEntity, but that head's Clone does
    /// not copy them, so rows are cloned one at a time through this class.
    /// </summary>
    public class PUR_ReceiveBill_Save_FDetailEntity : ICloneable
    {
        public Object Clone()
        {
            PUR_ReceiveBill_Save_FDetailEntity cloneBO	=	(PUR_ReceiveBill_Save_FDetailEntity)this.MemberwiseClone();
            // Quantities such as FActReceiveQty, FStockQty and FPriceUnitQty, and the Boolean
            // flags, are value types already copied by MemberwiseClone, so only the six
            // NumberField references need this step. If any of them was set to null, the matching
            // line throws NullReferenceException.
            cloneBO.FMaterialId				=	(Kingdee.AlleTra.BO.pub.NumberField)this.FMaterialId.Clone();
            cloneBO.FStockID					=	(Kingdee.AlleTra.BO.pub.NumberField)this.FStockID.Clone();
            cloneBO.FStockStatusId			=	(Kingdee.AlleTra.BO.pub.NumberField)this.FStockStatusId.Clone();
            cloneBO.FUnitId					=	(Kingdee.AlleTra.BO.pub.NumberField)this.FUnitId.Clone();
            cloneBO.FPriceUnitId			=	(Kingdee.AlleTra.BO.pub.NumberField)this.FPriceUnitId.Clone();
            cloneBO.FStockUnitID			=	(Kingdee.AlleTra.BO.pub.NumberField)this.FStockUnitID.Clone();
            // The returned row belongs to no collection; adding it to a head's FDetailEntity list
            // is left to the caller.
            return cloneBO;
        }
        
        public PUR_ReceiveBill_Save_FDetailEntity()
        {
            // Creating all six here keeps them non-null after construction. Callers can then
            // assign to members such as FMaterialId directly, and Clone can call Clone on each
            // without checks.
            FMaterialId				=	new	Kingdee.AlleTra.BO.pub.NumberField();
            FStockID				=	new	Kingdee.AlleTra.BO.pub.NumberField();
            FStockStatusId				=	new	Kingdee.AlleTra.BO.pub.NumberField();
            FUnitId				=	new	Kingdee.AlleTra.BO.pub.NumberField();
            FPriceUnitId				=	new	Kingdee.AlleTra.BO.pub.NumberField();
            FStockUnitID				=	new	Kingdee.AlleTra.BO.pub.NumberField();
        }
        
        /// <summary>
        /// FMaterialId
        /// </summary>
        public Kingdee.AlleTra.BO.pub.NumberField FMaterialId { get; set; }
        
        /// <summary>
        /// FMaterialDesc
        /// </summary>
        public String FMaterialDesc { get; set; }
        
        /// <summary>
        /// 单位FUnitId
        /// </summary>
        public Kingdee.AlleTra.BO.pub.NumberField FUnitId { get; set; }
        
        /// <summary>
        /// ACTRECEIVEQTY
        /// </summary>
        public Double FActReceiveQty { get; set; }
        
        /// <summary>
        /// 预交货日期
        /// </summary>
        public String FPreDeliveryDate { get; set; }
        
        /// <summary>
        /// 已补货数量
        /// </summary>
        public Double FSUPDELQTY { get; set; }
        
        /// <summary>
        /// 计价单位Id
        /// </summary>
        public Kingdee.AlleTra.BO.pub.NumberField FPriceUnitId { get; set; }
        
        /// <summary>
        /// 库存
        /// </summary>
        public Kingdee.AlleTra.BO.pub.NumberField FStockID { get; set; }
        
        /// <summary>
        /// 库存状态
        /// </summary>
        public Kingdee.AlleTra.BO.pub.NumberField FStockStatusId { get; set; }
        
        /// <summary>
        /// 赠品
        /// </summary>
        public Boolean FGiveAway { get; set; }
        
        /// <summary>
        /// 允许超过订单入库
        /// </summary>
        public Boolean FCtrlStockInPercent { get; set; }
        
        /// <summary>
        /// 是否检验来料
        /// </summary>
        public Boolean FCheckInComing { get; set; }
        
        /// <summary>
        /// 收料时更新即时库存
        /// </summary>
        public Boolean FIsReceiveUpdateStock { get; set; }
        
        /// <summary>
        /// FStockInMaxQty
        /// </summary>
        public Double FStockInMaxQty { get; set; }
        
        /// <summary>
        /// FStockInMinQty
        /// </summary>
        public Double FStockInMinQty { get; set; }
        
        /// <summary>
        /// 单身行税率
        /// </summary>
        public Double FEntryTaxRate { get; set; }
        
        /// <summary>
        /// 计价基本数量
        /// </summary>
        public Double FPriceBaseQty { get; set; }
        
        /// <summary>
        /// 库存单位
        /// </summary>
        public Kingdee.AlleTra.BO.pub.NumberField FStockUnitID { get; set; }
        
        /// <summary>
        /// 库存数量
        /// </summary>
        public Double FStockQty { get; set; }
        
        /// <summary>
        /// FStockBaseQty
        /// </summary>
        public Double FStockBaseQty { get; set; }
        
        /// <summary>
        /// 实收数量
        /// </summary>
        public Double FActlandQty { get; set; }
        
        /// <summary>
        /// 计价数量
        /// </summary>
        public Double FPriceUnitQty { get; set; }
        
    }
}
