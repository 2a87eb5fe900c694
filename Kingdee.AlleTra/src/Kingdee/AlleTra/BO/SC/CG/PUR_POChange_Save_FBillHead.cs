using System;
using Kingdee.AlleTra.BO.pub;

namespace Kingdee.AlleTra.BO.SC.CG
{
    #region 采购变更申请 单据头
    /// <summary>
    /// 采购变更申请 单据头
    /// </summary>
    public class PUR_POChange_Save_FBillHead : System.ICloneable
    {
        /// <summary>
        /// 克隆一个相同实例
        /// </summary>
        /// <returns></returns>
        public object Clone() 
        {
            // MemberwiseClone shares every reference member, so the NumberField references below
            // are replaced with their own copies; strings and ints need no extra work.
            PUR_POChange_Save_FBillHead r = ( PUR_POChange_Save_FBillHead)this.MemberwiseClone();
        	// Cloning each NumberField keeps the copy's supplier, receiver, buyer, currency and
        	// bill type codes apart from the source. A null in any of these properties makes the
        	// clone throw.
        	r.FSupplierId = (Kingdee.AlleTra.BO.pub.NumberField)this.FSupplierId.Clone();
        	r.FSupplyId = (Kingdee.AlleTra.BO.pub.NumberField)this.FSupplyId.Clone();
        	r.FPurchaserId = (Kingdee.AlleTra.BO.pub.NumberField)this.FPurchaserId.Clone();
        	r.FSettleCurrId = (Kingdee.AlleTra.BO.pub.NumberField)this.FSettleCurrId.Clone();
        	r.FBillTypeID = (Kingdee.AlleTra.BO.pub.NumberField)this.FBillTypeID.Clone();
            return r;
        }
		/// <summary>
        /// 构造函数
        /// </summary>
        public  PUR_POChange_Save_FBillHead()
		{
			// All five coded references start as empty NumberFields so Clone never meets a null
			// unless a caller assigns one.
			this.FSupplierId = new NumberField();
			this.FSupplyId = new NumberField();
			this.FPurchaserId = new NumberField();
			this.FSettleCurrId = new NumberField();
			this.FBillTypeID = new NumberField();
		}
	
		/// <summary>
        /// 内码
        /// </summary>
        public int FID{get;set;}
		/// <summary>
        /// 单据编号
        /// </summary>
        public string FBillNo {get;set;}
		/// <summary>
        /// 单据状态
        /// </summary>
        public string FDocumentStatus {get;set;}
		/// <summary>
        /// 单据日期
        /// </summary>
        public string FDate {get;set;}
		/// <summary>
        /// 采购组织
        /// </summary>
        public string FPurchaseOrgId {get;set;}
		/// <summary>
        /// 供应商
        /// </summary>
        public NumberField FSupplierId { get; set; }
		/// <summary>
        /// 收货方
        /// </summary>
        public NumberField FSupplyId { get; set; }
		/// <summary>
        /// 采购组
        /// </summary>
        public string FPurchaserGroupId {get;set;}
		/// <summary>
        /// 采购部门
        /// </summary>
        public string FPurchaseDeptId {get;set;}
		/// <summary>
        /// 采购员
        /// </summary>
        public NumberField FPurchaserId { get; set; }
		/// <summary>
        /// 供应商送货地址
        /// </summary>
        public string FSupplyAddress {get;set;}
		/// <summary>
        /// 变更原因
        /// </summary>
        public string FChangeReason {get;set;}
		/// <summary>
        /// 修改日期
        /// </summary>
        public string FModifyDate {get;set;}
		/// <summary>
        /// 制单人
        /// </summary>
        public string FCreatorId {get;set;}
		/// <summary>
        /// 创建日期
        /// </summary>
        public string FCreateDate {get;set;}
		/// <summary>
        /// 审核人
        /// </summary>
        public string FApproverId {get;set;}
		/// <summary>
        /// 作废日期
        /// </summary>
        public string FCancelDate {get;set;}
		/// <summary>
        /// 审核日期
        /// </summary>
        public string FApproveDate {get;set;}
		/// <summary>
        /// 作废人
        /// </summary>
        public string FCancellerId {get;set;}
		/// <summary>
        /// 作废状态
        /// </summary>
        public string FCancelStatus {get;set;}
		/// <summary>
        /// 修改人
        /// </summary>
        public string FModifierId {get;set;}
		/// <summary>
        /// 收货方联系人
        /// </summary>
        public string FSupplyContact {get;set;}
		/// <summary>
        /// 结算币别
        /// </summary>
        public NumberField FSettleCurrId { get; set; }
		/// <summary>
        /// 单据类型
        /// </summary>
        public NumberField FBillTypeID { get; set; }
		/// <summary>
        /// 业务类型
        /// </summary>
        public string FBusinessType {get;set;}
		/// <summary>
        /// 转订单标记
        /// </summary>
        public string FIsConvert {get;set;}
		/// <summary>
        /// 单据激活标识
        /// </summary>
        public string FIsActive {get;set;}
		/// <summary>
        /// 激活人
        /// </summary>
        public string FActiverId {get;set;}
		/// <summary>
        /// 激活日期
        /// </summary>
        public string FActiveDate {get;set;}
		/// <summary>
        /// 确认状态
        /// </summary>
        public string FConfirmStatus {get;set;}
		/// <summary>
        /// 确认人
        /// </summary>
        public string FConfirmerId {get;set;}
		/// <summary>
        /// 确认日期
        /// </summary>
        public string FConfirmDate {get;set;}
    }
    #endregion
    #region 采购变更申请 单据体
    /// <summary>
    /// 采购变更申请 单据体
    /// </summary>
    public class PUR_POChange_Save_FEntity : System.ICloneable
    {
        /// <summary>
        /// 克隆一个相同实例
        /// </summary>
        /// <returns></returns>
        public object Clone() 
        {
            // After the shallow copy, only the NumberField members still point at the source row;
            // the cloning below gives the copy its own.
            PUR_POChange_Save_FEntity r = ( PUR_POChange_Save_FEntity)this.MemberwiseClone();
        	// Material, unit, BOM, pricing unit and stock unit are copied one by one. Any of them
        	// set to null makes this method throw.
        	r.FMaterialId = (Kingdee.AlleTra.BO.pub.NumberField)this.FMaterialId.Clone();
        	r.FUnitId = (Kingdee.AlleTra.BO.pub.NumberField)this.FUnitId.Clone();
        	r.FBomId = (Kingdee.AlleTra.BO.pub.NumberField)this.FBomId.Clone();
        	r.FPRICEUNITID = (Kingdee.AlleTra.BO.pub.NumberField)this.FPRICEUNITID.Clone();
        	r.FSTOCKUNITID = (Kingdee.AlleTra.BO.pub.NumberField)this.FSTOCKUNITID.Clone();
            return r;
        }
		/// <summary>
        /// 构造函数
        /// </summary>
        public  PUR_POChange_Save_FEntity()
		{
			// Pre-filling each coded reference keeps Clone from hitting null and lets callers set
			// codes without creating the object first.
			this.FMaterialId = new NumberField();
			this.FUnitId = new NumberField();
			this.FBomId = new NumberField();
			this.FPRICEUNITID = new NumberField();
			this.FSTOCKUNITID = new NumberField();
		}
	
		/// <summary>
        /// 单据体标识
        /// </summary>
        public int FEntryID{get;set;}
		/// <summary>
        /// 物料编码
        /// </summary>
        public NumberField FMaterialId { get; set; }
		/// <summary>
        /// 物料名称
        /// </summary>
        public string FMaterialName {get;set;}
		/// <summary>
        /// 规格型号
        /// </summary>
        public string FMaterialModel {get;set;}
		/// <summary>
        /// 物料分类
        /// </summary>
        public string FMaterialCategory {get;set;}
		/// <summary>
        /// 原订单数量
        /// </summary>
        public int FOQty{get;set;}
		/// <summary>
        /// 可用量
        /// </summary>
        public int FSumInQty{get;set;}
		/// <summary>
        /// 变更后数量
        /// </summary>
        public int FNQty{get;set;}
		/// <summary>
        /// 原单价
        /// </summary>
        public double FOPrice{get;set;}
		/// <summary>
        /// 新单价
        /// </summary>
        public double FNPrice{get;set;}
		/// <summary>
        /// 原收货地点
        /// </summary>
        public string FOLocationId {get;set;}
		/// <summary>
        /// 原单分录标识
        /// </summary>
        public int FOFEntryId{get;set;}
		/// <summary>
        /// 备注
        /// </summary>
        public string FNOTE {get;set;}
		/// <summary>
        /// 变更类型
        /// </summary>
        public string FChangeType {get;set;}
		/// <summary>
        /// 新收货地点
        /// </summary>
        public string FNLocationId {get;set;}
		/// <summary>
        /// 原单标识
        /// </summary>
        public int FOFid{get;set;}
		/// <summary>
        /// 单位
        /// </summary>
        public NumberField FUnitId { get; set; }
		/// <summary>
        /// 物料属性
        /// </summary>
        public string FBaseProperty {get;set;}
		/// <summary>
        /// 单价上限
        /// </summary>
        public double FUpPrice{get;set;}
		/// <summary>
        /// 单价下限
        /// </summary>
        public double FDownPrice{get;set;}
		/// <summary>
        /// 原单号
        /// </summary>
        public string FOFBillNo {get;set;}
		/// <summary>
        /// 上游单据类型
        /// </summary>
        public string FSourceBillType {get;set;}
		/// <summary>
        /// 原交货日期
        /// </summary>
        public string FODeliveryDate {get;set;}
		/// <summary>
        /// 变更后交货日期
        /// </summary>
        public string FNDeliveryDate {get;set;}
		/// <summary>
        /// 源单分录的单据体标识
        /// </summary>
        public int FCopyEntryId{get;set;}
		/// <summary>
        /// 表身关连行ID
        /// </summary>
        public string FRowId {get;set;}
		/// <summary>
        /// 父关联行ID
        /// </summary>
        public string FParentRowId {get;set;}
		/// <summary>
        /// 产品类型
        /// </summary>
        public string FProductType {get;set;}
		/// <summary>
        /// 配置分组
        /// </summary>
        public string FGroup {get;set;}
		/// <summary>
        /// BOM版本
        /// </summary>
        public NumberField FBomId { get; set; }
		/// <summary>
        /// 换算基角单位
        /// </summary>
        public string FBaseUnitId {get;set;}
		/// <summary>
        /// 新换算基角数量
        /// </summary>
        public int FNBaseUnitQty{get;set;}
		/// <summary>
        /// 原换算基角数量
        /// </summary>
        public int FOBaseUnitQty{get;set;}
		/// <summary>
        /// 赠品
        /// </summary>
        public string FGiveAway {get;set;}
		/// <summary>
        /// 辅助属性ID
        /// </summary>
        public string FAuxPropId {get;set;}
		/// <summary>
        /// 计价单位
        /// </summary>
        public NumberField FPRICEUNITID { get; set; }
		/// <summary>
        /// 原计价数量
        /// </summary>
        public int FOPRICEQTY{get;set;}
		/// <summary>
        /// 变更后计价数量
        /// </summary>
        public int FNPRICEQTY{get;set;}
		/// <summary>
        /// 库存单位
        /// </summary>
        public NumberField FSTOCKUNITID { get; set; }
		/// <summary>
        /// 原库存数量
        /// </summary>
        public int FOSTOCKQTY{get;set;}
		/// <summary>
        /// 变更后库存数量
        /// </summary>
        public int FNSTOCKQTY{get;set;}
		/// <summary>
        /// 源单业务类型
        /// </summary>
        public string FSRCBIZUNITID {get;set;}
		/// <summary>
        /// 采购基本单位换算系数
        /// </summary>
        public string FPurBaseNum {get;set;}
		/// <summary>
        /// 库存基本单位换算系数
        /// </summary>
        public string FStockBaseDen {get;set;}
		/// <summary>
        /// 变更后库存基本数量
        /// </summary>
        public int FNSTOCKBASEQTY{get;set;}
		/// <summary>
        /// 变更后价格基本数量
        /// </summary>
        public int FNPRICEBASEQTY{get;set;}
		/// <summary>
        /// 原需求组织
        /// </summary>
        public string FORequireOrgId {get;set;}
		/// <summary>
        /// 新需求组织
        /// </summary>
        public string FNRequireOrgId {get;set;}
    }
    #endregion
    #region 采购变更申请 单据体(交货计划)
    /// <summary>
    /// 采购变更申请 单据体(交货计划)
    /// </summary>
    public class PUR_POChange_Save_FDeliEntity : System.ICloneable
    {
        /// <summary>
        /// 克隆一个相同实例
        /// </summary>
        /// <returns></returns>
        public object Clone() 
        {
            // Delivery-plan rows hold only ints and strings, so the shallow copy already stands
            // alone.
            return this.MemberwiseClone();
        }
		/// <summary>
        /// 构造函数
        /// </summary>
        public  PUR_POChange_Save_FDeliEntity()
		{
		}
	
		/// <summary>
        /// 明细标识
        /// </summary>
        public int FDetailID{get;set;}
		/// <summary>
        /// 原交期数量
        /// </summary>
        public int FDeliOQty{get;set;}
		/// <summary>
        /// 新交期数量
        /// </summary>
        public int FDeliNQty{get;set;}
		/// <summary>
        /// 原单单据体分录标识
        /// </summary>
        public int FOFDetailId{get;set;}
		/// <summary>
        /// 原交期日期
        /// </summary>
        public string FDeliODeliveryDate {get;set;}
		/// <summary>
        /// 新交期日期
        /// </summary>
        public string FDeliNDeliveryDate {get;set;}
		/// <summary>
        /// 确认交期数量
        /// </summary>
        public int FDeliCommitQty{get;set;}
		/// <summary>
        /// 确认交期数量
        /// </summary>
        public int FConfirmDeliQty{get;set;}
		/// <summary>
        /// 确认交期日期
        /// </summary>
        public string FConfirmDeliDate {get;set;}
		/// <summary>
        /// 确认备注
        /// </summary>
        public string FConfirmInfo {get;set;}
    }
    #endregion
    #region 采购变更申请 工作流关联
    /// <summary>
    /// 采购变更申请 工作流关联
    /// </summary>
    public class PUR_POChange_Save_FEntity_Link : System.ICloneable
    {
        /// <summary>
        /// 克隆一个相同实例
        /// </summary>
        /// <returns></returns>
        public object Clone() 
        {
            // The link columns are all strings, so MemberwiseClone gives a copy that shares
            // nothing mutable.
            return this.MemberwiseClone();
        }
		/// <summary>
        /// 构造函数
        /// </summary>
        public  PUR_POChange_Save_FEntity_Link()
		{
		}
	
        /// <summary>
        /// The link columns carry the FEntity_Link_ prefix of the entry they belong to; renaming
        /// the entry means renaming each one to match.
        /// </summary>
        public string FLinkId {get;set;}
        public string FEntity_Link_FFlowId {get;set;}
        public string FEntity_Link_FFlowLineId {get;set;}
        public string FEntity_Link_FRuleId {get;set;}
        public string FEntity_Link_FSTableId {get;set;}
        public string FEntity_Link_FSTableName {get;set;}
        public string FEntity_Link_FSBillId {get;set;}
        public string FEntity_Link_FSId {get;set;}
    }
    #endregion
}
