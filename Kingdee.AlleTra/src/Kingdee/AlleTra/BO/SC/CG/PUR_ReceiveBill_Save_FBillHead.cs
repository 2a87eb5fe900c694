/*
 * Carries the header of a receive bill for a save request: identifiers and dates as strings or
 * numbers, organisation and partner references as NumberField objects, one finance sub-object and
 * a list of detail rows. The constructor creates every reference-typed member, and Clone relies on
 * that. Clone copies the header memberwise, then replaces each NumberField and the finance
 * sub-object with their own clones, and gives the copy an empty detail list.
 */
using System;
using System.Collections.ObjectModel;

namespace Kingdee.AlleTra.BO.SC.CG
{
    public class PUR_ReceiveBill_Save_FBillHead : ICloneable
    {
        public Object Clone()
        {
            PUR_ReceiveBill_Save_FBillHead cloneBO	=	(PUR_ReceiveBill_Save_FBillHead)this.MemberwiseClone();
            // MemberwiseClone alone would leave both heads holding the same NumberField objects,
            // so each reference is replaced with the result of its own Clone. If any of these nine
            // properties or FinanceEntity is null, the matching call throws
            // NullReferenceException.
            cloneBO.FStockOrgId				=	(Kingdee.AlleTra.BO.pub.NumberField)this.FStockOrgId.Clone();
            cloneBO.FBillTypeID				=	(Kingdee.AlleTra.BO.pub.NumberField)this.FBillTypeID.Clone();
            cloneBO.FOwnerIdHead			=	(Kingdee.AlleTra.BO.pub.NumberField)this.FOwnerIdHead.Clone();
            cloneBO.FSupplierId			=	(Kingdee.AlleTra.BO.pub.NumberField)this.FSupplierId.Clone();
            cloneBO.FPurOrgId				=	(Kingdee.AlleTra.BO.pub.NumberField)this.FPurOrgId.Clone();
            cloneBO.FSettleId				=	(Kingdee.AlleTra.BO.pub.NumberField)this.FSettleId.Clone();
            cloneBO.FSupplyId				=	(Kingdee.AlleTra.BO.pub.NumberField)this.FSupplyId.Clone();
            cloneBO.FChargeId				=	(Kingdee.AlleTra.BO.pub.NumberField)this.FChargeId.Clone();
            cloneBO.FDemandOrgId			=	(Kingdee.AlleTra.BO.pub.NumberField)this.FDemandOrgId.Clone();
            cloneBO.FinanceEntity			=	(PUR_ReceiveBill_Save_FinanceEntity)this.FinanceEntity.Clone();
            // Detail rows are not copied. A head with two FDetailEntity rows clones into one with
            // the same FID and FBillNo but an empty list, and the caller has to clone and add rows
            // itself.
            cloneBO.FDetailEntity			=	new	ObservableCollection<PUR_ReceiveBill_Save_FDetailEntity>();
            return cloneBO;
        }
        
        /// <summary>
        /// Each reference member is created up front, so callers can set fields like FSupplierId
        /// without a null check and Clone can dereference them.
        /// </summary>
        public PUR_ReceiveBill_Save_FBillHead()
        {
            FStockOrgId					=	new	Kingdee.AlleTra.BO.pub.NumberField();
            FBillTypeID					=	new	Kingdee.AlleTra.BO.pub.NumberField();
            FOwnerIdHead				=	new	Kingdee.AlleTra.BO.pub.NumberField();
            FSupplierId				=	new	Kingdee.AlleTra.BO.pub.NumberField();
            FPurOrgId					=	new	Kingdee.AlleTra.BO.pub.NumberField();
            FSettleId					=	new	Kingdee.AlleTra.BO.pub.NumberField();
            FSupplyId					=	new	Kingdee.AlleTra.BO.pub.NumberField();
            FChargeId					=	new	Kingdee.AlleTra.BO.pub.NumberField();
            FDemandOrgId				=	new	Kingdee.AlleTra.BO.pub.NumberField();
            FinanceEntity				=	new	PUR_ReceiveBill_Save_FinanceEntity();
            FDetailEntity				=	new	ObservableCollection<PUR_ReceiveBill_Save_FDetailEntity>();
        }
        
        /// <summary>
        /// 单据内码
        /// </summary>
        public Int32 FID { get; set; }
        
        /// <summary>
        /// 分布式ID
        /// </summary>
        public String hid { get; set; }
        
        /// <summary>
        /// 单据编号
        /// </summary>
        public String FBillNo { get; set; }
        
        /// <summary>
        /// 单据类型FBillTypeID
        /// </summary>
        public Kingdee.AlleTra.BO.pub.NumberField FBillTypeID { get; set; }
        
        /// <summary>
        /// 日期
        /// </summary>
        public String FDate { get; set; }
        
        /// <summary>
        /// 收料组织FStockOrgId
        /// </summary>
        public Kingdee.AlleTra.BO.pub.NumberField FStockOrgId { get; set; }
        
        /// <summary>
        /// 需求组织FDemandOrgId
        /// </summary>
        public Kingdee.AlleTra.BO.pub.NumberField FDemandOrgId { get; set; }
        
        /// <summary>
        /// 采购组织FPurOrgId
        /// </summary>
        public Kingdee.AlleTra.BO.pub.NumberField FPurOrgId { get; set; }
        
        /// <summary>
        /// 供应商FSupplierId
        /// </summary>
        public Kingdee.AlleTra.BO.pub.NumberField FSupplierId { get; set; }
        
        /// <summary>
        /// 供货方FSupplyId
        /// </summary>
        public Kingdee.AlleTra.BO.pub.NumberField FSupplyId { get; set; }
        
        /// <summary>
        /// 收款单位FSettleId
        /// </summary>
        public Kingdee.AlleTra.BO.pub.NumberField FSettleId { get; set; }
        
        /// <summary>
        /// 付款单位FChargeId
        /// </summary>
        public Kingdee.AlleTra.BO.pub.NumberField FChargeId { get; set; }
        
        /// <summary>
        /// 货主类型FOwnerTypeIdHead
        /// </summary>
        public String FOwnerTypeIdHead { get; set; }
        
        /// <summary>
        /// 货主编码FOwnerIdHead
        /// </summary>
        public Kingdee.AlleTra.BO.pub.NumberField FOwnerIdHead { get; set; }
        
        /// <summary>
        /// 公司内部交易
        /// </summary>
        public Boolean FIsInsideBill { get; set; }
        
        /// <summary>
        /// FIsMobile
        /// </summary>
        public Boolean FIsMobile { get; set; }
        
        /// <summary>
        /// A plain Boolean. The shallow copy in Clone carries it over as is, as it does FID, hid,
        /// FBillNo, FDate and the other value-type or string fields.
        /// </summary>
        public Boolean FIsChangeQty { get; set; }
        
        
        /// <summary>
        /// A single finance sub-object, created in the constructor and cloned in Clone, so each
        /// head owns its own instance.
        /// </summary>
        public PUR_ReceiveBill_Save_FinanceEntity FinanceEntity { get; set; }
        
        public ObservableCollection < PUR_ReceiveBill_Save_FDetailEntity>	 FDetailEntity { get; set; }
        
    }
}
