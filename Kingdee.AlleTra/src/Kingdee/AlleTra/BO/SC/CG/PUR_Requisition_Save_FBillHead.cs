/*
 * Models a purchase requisition for a save request as three classes that work together: a header,
 * a list of entry rows and a mobile sub-header. The header holds its organisation, currency and
 * type references as NumberField objects. Each class creates its reference members in its
 * constructor, and each Clone builds on that by copying memberwise and then replacing every
 * reference member with its own clone. The header's Clone gives the copy a cloned mobile
 * sub-header but an empty entry list, so entries have to be cloned and added separately.
 */
using System;
using System.Collections.ObjectModel;

namespace Kingdee.AlleTra.BO.SC.CG
{
    /// <summary>
    /// Owns one PUR_Requisition_Model_FMobBillHead and a list of PUR_Requisition_Save_FEntity rows,
    /// both created in the constructor. FID, hid, FApplicationDate and the Boolean flags are
    /// carried over as they are by the memberwise copy in Clone.
    /// </summary>
    public class PUR_Requisition_Save_FBillHead : ICloneable
    {
        /// <summary>
        /// 单据内码
        /// </summary>
        public Int32 FID { get; set; }
        
        /// <summary>
        /// 单据类型
        /// </summary>
        public Kingdee.AlleTra.BO.pub.NumberField FBillTypeID { get; set; }
        
        /// <summary>
        /// 申请日期
        /// </summary>
        public String FApplicationDate { get; set; }
        
        /// <summary>
        /// 单据类型
        /// </summary>
        public String FRequestType { get; set; }
        
        /// <summary>
        /// 申请组织
        /// </summary>
        public Kingdee.AlleTra.BO.pub.NumberField FApplicationOrgId { get; set; }
        
        /// <summary>
        /// 申请部门
        /// </summary>
        public Kingdee.AlleTra.BO.pub.NumberField FApplicationDeptId { get; set; }
        
        /// <summary>
        /// 币别
        /// </summary>
        public Kingdee.AlleTra.BO.pub.NumberField FCurrencyId { get; set; }
        
        /// <summary>
        /// 含价
        /// </summary>
        public Boolean FISPRICEEXCLUDETAX { get; set; }
        
        /// <summary>
        /// FExchangeTypeId
        /// </summary>
        public Kingdee.AlleTra.BO.pub.NumberField FExchangeTypeId { get; set; }
        
        /// <summary>
        /// 单据转换标识
        /// </summary>
        public Boolean FIsConvert { get; set; }
        
        
        /// <summary>
        /// Created in the constructor and cloned in Clone, so a cloned header gets its own mobile
        /// sub-header with the same field values.
        /// </summary>
        public PUR_Requisition_Model_FMobBillHead FMobBillHead { get; set; }
        
        /// <summary>
        /// Starts as an empty ObservableCollection, and Clone replaces it with a new empty one
        /// rather than copying the rows.
        /// </summary>
        public	ObservableCollection	<PUR_Requisition_Save_FEntity>	 FEntity { get; set; }
        
        /// <summary>
        /// 分布式ID
        /// </summary>
        public String hid { get; set; }
        
        /// <summary>
        /// The five NumberField members and both child objects are created here. Clone later calls
        /// Clone on each of them, so setting any of them to null through its setter makes a later
        /// Clone throw NullReferenceException.
        /// </summary>
        public PUR_Requisition_Save_FBillHead()
        {
            FBillTypeID = new Kingdee.AlleTra.BO.pub.NumberField();
            FApplicationOrgId = new Kingdee.AlleTra.BO.pub.NumberField();
            FApplicationDeptId = new Kingdee.AlleTra.BO.pub.NumberField();
            FCurrencyId = new Kingdee.AlleTra.BO.pub.NumberField();
            FExchangeTypeId = new Kingdee.AlleTra.BO.pub.NumberField();
            
            FEntity = new ObservableCollection<PUR_Requisition_Save_FEntity>();
            FMobBillHead = new PUR_Requisition_Model_FMobBillHead();
        }
        public Object Clone()
        {
            PUR_Requisition_Save_FBillHead cloneBO	=	(PUR_Requisition_Save_FBillHead)this.MemberwiseClone();
            // Without these reassignments, the copy would hold the same NumberField objects as the
            // original after MemberwiseClone.
            cloneBO.FBillTypeID				=	(Kingdee.AlleTra.BO.pub.NumberField)this.FBillTypeID.Clone();
            cloneBO.FApplicationOrgId				=	(Kingdee.AlleTra.BO.pub.NumberField)this.FApplicationOrgId.Clone();
            cloneBO.FApplicationDeptId				=	(Kingdee.AlleTra.BO.pub.NumberField)this.FApplicationDeptId.Clone();
            cloneBO.FCurrencyId				=	(Kingdee.AlleTra.BO.pub.NumberField)this.FCurrencyId.Clone();
            cloneBO.FExchangeTypeId				=	(Kingdee.AlleTra.BO.pub.NumberField)this.FExchangeTypeId.Clone();
            cloneBO.FMobBillHead		=	(PUR_Requisition_Model_FMobBillHead)this.FMobBillHead.Clone();
            // Entry rows are dropped. A header with three FEntity rows clones into one with the
            // same FID, FApplicationDate and flag values but zero rows.
            cloneBO.FEntity			=	new	ObservableCollection<PUR_Requisition_Save_FEntity>();
            return cloneBO;
        }
        
        
    }

    /// <summary>
    /// One requisition line: eight organisation, material and unit references as NumberField
    /// objects, quantities as Double, and the VMI flag, contract number and FMtoNo as value or
    /// string fields.
    /// </summary>
    public class PUR_Requisition_Save_FEntity : ICloneable
    {
        /// <summary>
        /// 需求单位FRequireOrgId
        /// </summary>
        public Kingdee.AlleTra.BO.pub.NumberField FRequireOrgId { get; set; }
        
        /// <summary>
        /// 物料编码
        /// </summary>
        public Kingdee.AlleTra.BO.pub.NumberField FMaterialId { get; set; }
        
        /// <summary>
        /// 物料描述
        /// </summary>
        public String FMaterialDesc { get; set; }
        
        /// <summary>
        /// 申请单位
        /// </summary>
        public Kingdee.AlleTra.BO.pub.NumberField FUnitId { get; set; }
        
        /// <summary>
        /// 申请数量
        /// </summary>
        public Double FReqQty { get; set; }
        
        /// <summary>
        /// 批准数量
        /// </summary>
        public Double FApproveQty { get; set; }
        
        /// <summary>
        /// 采购组织FPurchaseOrgId
        /// </summary>
        public Kingdee.AlleTra.BO.pub.NumberField FPurchaseOrgId { get; set; }
        
        /// <summary>
        /// 收货组织FReceiveOrgId
        /// </summary>
        public Kingdee.AlleTra.BO.pub.NumberField FReceiveOrgId { get; set; }
        
        /// <summary>
        /// 计价单位
        /// </summary>
        public Kingdee.AlleTra.BO.pub.NumberField FPriceUnitId { get; set; }
        
        /// <summary>
        /// 计价数量
        /// </summary>
        public Double FPriceUnitQty { get; set; }
        
        /// <summary>
        /// 申请库存单位
        /// </summary>
        public Kingdee.AlleTra.BO.pub.NumberField FREQSTOCKUNITID { get; set; }
        
        /// <summary>
        /// 申请库存数量
        /// </summary>
        public Double FREQSTOCKQTY { get; set; }
        
        /// <summary>
        /// 基本申请数量
        /// </summary>
        public Double FBaseReqQty { get; set; }
        
        /// <summary>
        /// 销售单位FSalUnitID
        /// </summary>
        public Kingdee.AlleTra.BO.pub.NumberField FSalUnitID { get; set; }
        
        /// <summary>
        /// 销售数量FSalQty
        /// </summary>
        public Double FSalQty { get; set; }
        
        /// <summary>
        /// 基本销售数量FSalBaseQty
        /// </summary>
        public Double FSalBaseQty { get; set; }
        
        /// <summary>
        /// VMI业务FIsVmiBusiness
        /// </summary>
        public Boolean FIsVmiBusiness { get; set; }
        
        /// <summary>
        /// 合同号FContractNumber
        /// </summary>
        public String FContractNumber { get; set; }
        
        /// <summary>
        /// 销售订单号FMtoNo
        /// </summary>
        public String FMtoNo { get; set; }
        
        /// <summary>
        /// All eight NumberField members are created here, so callers can set them directly and
        /// Clone can dereference each one.
        /// </summary>
        public PUR_Requisition_Save_FEntity()
        {
            FRequireOrgId = new Kingdee.AlleTra.BO.pub.NumberField();
            FMaterialId = new Kingdee.AlleTra.BO.pub.NumberField();
            FUnitId = new Kingdee.AlleTra.BO.pub.NumberField();
            FPriceUnitId = new Kingdee.AlleTra.BO.pub.NumberField();
            FPurchaseOrgId = new Kingdee.AlleTra.BO.pub.NumberField();
            FREQSTOCKUNITID = new Kingdee.AlleTra.BO.pub.NumberField();
            FReceiveOrgId = new Kingdee.AlleTra.BO.pub.NumberField();
            FSalUnitID = new Kingdee.AlleTra.BO.pub.NumberField();
        }
        public Object Clone()
        {
            PUR_Requisition_Save_FEntity cloneBO	=	(PUR_Requisition_Save_FEntity)this.MemberwiseClone();
            // Each of the eight NumberField references is replaced with its own clone, while
            // FReqQty, FApproveQty and the other Double quantities are already copied by
            // MemberwiseClone. The order of these assignments does not matter, because each one
            // touches a different property.
            cloneBO.FMaterialId				=	(Kingdee.AlleTra.BO.pub.NumberField)this.FMaterialId.Clone();
            cloneBO.FRequireOrgId				=	(Kingdee.AlleTra.BO.pub.NumberField)this.FRequireOrgId.Clone();
            cloneBO.FUnitId				=	(Kingdee.AlleTra.BO.pub.NumberField)this.FUnitId.Clone();
            cloneBO.FPurchaseOrgId				=	(Kingdee.AlleTra.BO.pub.NumberField)this.FPurchaseOrgId.Clone();
            cloneBO.FReceiveOrgId				=	(Kingdee.AlleTra.BO.pub.NumberField)this.FReceiveOrgId.Clone();
            cloneBO.FPriceUnitId				=	(Kingdee.AlleTra.BO.pub.NumberField)this.FPriceUnitId.Clone();
            cloneBO.FREQSTOCKUNITID				=	(Kingdee.AlleTra.BO.pub.NumberField)this.FREQSTOCKUNITID.Clone();
            cloneBO.FSalUnitID				=	(Kingdee.AlleTra.BO.pub.NumberField)this.FSalUnitID.Clone();
            return cloneBO;
        }
    }

    /// <summary>
    /// The mobile-bill sub-header kept inside the requisition header. Its members are two Booleans,
    /// an Int32 and two strings, none of which can be changed in place.
    /// </summary>
    public class PUR_Requisition_Model_FMobBillHead : ICloneable
    {
        /// <summary>
        /// 移动申请单标识
        /// </summary>
        public Boolean FIsMobBill { get; set; }
        
        /// <summary>
        /// 是否挂起
        /// </summary>
        public Boolean FMobIsPending { get; set; }
        
        /// <summary>
        /// FEntryId
        /// </summary>
        public Int32 FEntryId { get; set; }
        
        /// <summary>
        ///扩展字段(存放移动端JSON串）
        /// </summary>
        public String FExtendField { get; set; }
        
        /// <summary>
        ///标题栏上的“名称”
        /// </summary>
        public String FOrderName { get; set; }
        
        public PUR_Requisition_Model_FMobBillHead()
        {
            // Both strings start as string.Empty rather than null, so code that reads FExtendField
            // or FOrderName on a fresh instance gets an empty string, not a null reference.
            FExtendField = string.Empty;
            FOrderName = string.Empty;
        }
        public Object Clone()
        {
            // A shallow copy is complete here because no member refers to a mutable object, which
            // lets the header's Clone use it directly.
            return this.MemberwiseClone();
        }
        
    }
}
