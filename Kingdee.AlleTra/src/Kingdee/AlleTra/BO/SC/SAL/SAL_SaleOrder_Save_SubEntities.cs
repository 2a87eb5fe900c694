using System;
using Kingdee.AlleTra.BO.pub;
namespace Kingdee.AlleTra.BO.SC.SAL
{
    #region 销售订单 财务信息 单据体
    /// <summary>
    /// 销售订单 财务信息 单据体
    /// </summary>
    public class SAL_SaleOrder_Save_FSaleOrderFinance : System.ICloneable
    {
        /// <summary>
        /// 克隆一个相同实例
        /// </summary>
        /// <returns></returns>
        public object Clone() 
        {
            // MemberwiseClone copies every field as is, so value fields and strings are safe to
            // share, but each NumberField below would still point at the original's object.
            SAL_SaleOrder_Save_FSaleOrderFinance r = ( SAL_SaleOrder_Save_FSaleOrderFinance)this.MemberwiseClone();
        	// Each coded reference is cloned on its own so editing the copy's code never changes
        	// the source row. If any of these properties was set to null, this line throws.
        	r.FLocalCurrId = (Kingdee.AlleTra.BO.pub.NumberField)this.FLocalCurrId.Clone();
        	r.FExchangeTypeId = (Kingdee.AlleTra.BO.pub.NumberField)this.FExchangeTypeId.Clone();
        	r.FDiscountListId = (Kingdee.AlleTra.BO.pub.NumberField)this.FDiscountListId.Clone();
        	r.FSettleCurrId = (Kingdee.AlleTra.BO.pub.NumberField)this.FSettleCurrId.Clone();
        	r.FPriceListId = (Kingdee.AlleTra.BO.pub.NumberField)this.FPriceListId.Clone();
        	r.FSettleModeId = (Kingdee.AlleTra.BO.pub.NumberField)this.FSettleModeId.Clone();
            return r;
        }
		/// <summary>
        /// 构造函数
        /// </summary>
        public  SAL_SaleOrder_Save_FSaleOrderFinance()
		{
			// Every coded reference starts as an empty NumberField rather than null, so callers
			// can set its code directly and Clone can call Clone on it without a null check.
			this.FLocalCurrId = new NumberField();
			this.FExchangeTypeId = new NumberField();
			this.FDiscountListId = new NumberField();
			this.FSettleCurrId = new NumberField();
			this.FPriceListId = new NumberField();
			this.FSettleModeId = new NumberField();
		}
	
		/// <summary>
        /// 单据体标识
        /// </summary>
        public int FEntryId{get;set;}
		/// <summary>
        /// 本位币
        /// </summary>
        public NumberField FLocalCurrId { get; set; }
		/// <summary>
        /// 汇率类型
        /// </summary>
        public NumberField FExchangeTypeId { get; set; }
		/// <summary>
        /// 汇率
        /// </summary>
        public double FExchangeRate {get;set;}
		/// <summary>
        /// 预收比例(%)
        /// </summary>
        public double FPayAdvanceRate {get;set;}
		/// <summary>
        /// 预收金额
        /// </summary>
        public string FPayAdvanceAmount {get;set;}
		/// <summary>
        /// 折扣表
        /// </summary>
        public NumberField FDiscountListId { get; set; }
		/// <summary>
        /// 结算币别
        /// </summary>
        public NumberField FSettleCurrId { get; set; }
		/// <summary>
        /// 本位币税额
        /// </summary>
        public string FBillTaxAmount_LC {get;set;}
		/// <summary>
        /// 本位币金额
        /// </summary>
        public string FBillAmount_LC {get;set;}
		/// <summary>
        /// 价税合计
        /// </summary>
        public string FBillAllAmount {get;set;}
		/// <summary>
        /// 价税合计（本位币）
        /// </summary>
        public string FBillAllAmount_LC {get;set;}
		/// <summary>
        /// 价目表
        /// </summary>
        public NumberField FPriceListId { get; set; }
		/// <summary>
        /// 税额
        /// </summary>
        public string FBillTaxAmount {get;set;}
		/// <summary>
        /// 金额
        /// </summary>
        public string FBillAmount {get;set;}
		/// <summary>
        /// 含税价
        /// </summary>
        public string FIsIncludedTax {get;set;}
		/// <summary>
        /// 是否需预收款
        /// </summary>
        public string FNeedPayAdvance {get;set;}
		/// <summary>
        /// 应收单型
        /// </summary>
        public string FRecBillId {get;set;}
		/// <summary>
        /// 应收条件
        /// </summary>
        public string FRecConditionId {get;set;}
		/// <summary>
        /// 结算方式
        /// </summary>
        public NumberField FSettleModeId { get; set; }
		/// <summary>
        /// 订单可关联备货量
        /// </summary>
        public string FJoinStockAmount {get;set;}
		/// <summary>
        /// 计入发货匹配的订单量
        /// </summary>
        public string FJoinOrderAmount {get;set;}
		/// <summary>
        /// 信用检查状态
        /// </summary>
        public string FCreChkStatus {get;set;}
		/// <summary>
        /// 信用账期（天）
        /// </summary>
        public string FCreChkDays {get;set;}
		/// <summary>
        /// 信用额度
        /// </summary>
        public string FCreChkAmount {get;set;}
		/// <summary>
        /// 资金预算状态
        /// </summary>
        public string FCrePreBatAndMonStatus {get;set;}
		/// <summary>
        /// 批次预算超支处理
        /// </summary>
        public string FCrePreBatchOver {get;set;}
		/// <summary>
        /// 月度预算超支处理
        /// </summary>
        public string FCreMonControlOver {get;set;}
		/// <summary>
        /// 价外税
        /// </summary>
        public string FIsPriceExcludeTax {get;set;}
		/// <summary>
        /// 价格最低档
        /// </summary>
        public string FMarginLevel {get;set;}
		/// <summary>
        /// 挂靠保证金
        /// </summary>
        public string FAssociateMargin {get;set;}
		/// <summary>
        /// 返利基数
        /// </summary>
        public string FMargin {get;set;}
		/// <summary>
        /// 背靠背返利基数
        /// </summary>
        public string FAssRefundMargin {get;set;}
		/// <summary>
        /// 超支金额
        /// </summary>
        public string FCreChkOverAmount {get;set;}
		/// <summary>
        /// 关联出库完直接转做出口
        /// </summary>
        public string FOverOrgTransDirect {get;set;}
    }
    #endregion
    #region 销售订单 税额明细 单据体
    /// <summary>
    /// 销售订单 税额明细 单据体
    /// </summary>
    public class SAL_SaleOrder_Save_FTaxDetailSubEntity : System.ICloneable
    {
        /// <summary>
        /// 克隆一个相同实例
        /// </summary>
        /// <returns></returns>
        public object Clone() 
        {
            // This row holds only value types and strings, so the shallow copy from
            // MemberwiseClone is already independent of the source; a reference-type field added
            // later would need its own copy here.
            return this.MemberwiseClone();
        }
		/// <summary>
        /// 构造函数
        /// </summary>
        public  SAL_SaleOrder_Save_FTaxDetailSubEntity()
		{
		}
	
		/// <summary>
        /// 明细标识
        /// </summary>
        public int FDetailID{get;set;}
		/// <summary>
        /// 关联税率
        /// </summary>
        public string FTaxRateId {get;set;}
		/// <summary>
        /// 税率(%)
        /// </summary>
        public double FTaxRate {get;set;}
		/// <summary>
        /// 税额
        /// </summary>
        public string FTaxAmount {get;set;}
		/// <summary>
        /// 成本分摊比(%)
        /// </summary>
        public string FCostPercent {get;set;}
		/// <summary>
        /// 成本分摊额
        /// </summary>
        public string FCostAmount {get;set;}
		/// <summary>
        /// 增值税额
        /// </summary>
        public string FVAT {get;set;}
		/// <summary>
        /// 买方代扣代缴
        /// </summary>
        public string FBuyerWithholding {get;set;}
		/// <summary>
        /// 卖方代扣代缴
        /// </summary>
        public string FSellerWithholding {get;set;}
    }
    #endregion
    #region 销售订单 收款汇总 单据体
    /// <summary>
    /// 销售订单 收款汇总 单据体
    /// </summary>
    public class SAL_SaleOrder_Save_FSaleOrderPlan : System.ICloneable
    {
        /// <summary>
        /// 克隆一个相同实例
        /// </summary>
        /// <returns></returns>
        public object Clone() 
        {
            // Only ints, doubles and strings live here, so MemberwiseClone alone yields a copy
            // that shares nothing mutable with the original.
            return this.MemberwiseClone();
        }
		/// <summary>
        /// 构造函数
        /// </summary>
        public  SAL_SaleOrder_Save_FSaleOrderPlan()
		{
		}
	
		/// <summary>
        /// 明细标识
        /// </summary>
        public int FEntryID{get;set;}
		/// <summary>
        /// 需收款
        /// </summary>
        public string FNeedRecAdvance {get;set;}
		/// <summary>
        /// 预收比例(%)
        /// </summary>
        public double FRecAdvanceRate {get;set;}
		/// <summary>
        /// 最迟回款日期
        /// </summary>
        public string FMustDate {get;set;}
		/// <summary>
        /// 预收金额
        /// </summary>
        public string FRecAdvanceAmount {get;set;}
		/// <summary>
        /// 收款金额
        /// </summary>
        public string FRecAmount {get;set;}
		/// <summary>
        /// 关联到单据编号
        /// </summary>
        public string FRelBillNo {get;set;}
		/// <summary>
        /// 备注
        /// </summary>
        public string FReMark {get;set;}
		/// <summary>
        /// 应收单型
        /// </summary>
        public string FReceiveType {get;set;}
		/// <summary>
        /// 控制发货
        /// </summary>
        public string FControlSend {get;set;}
		/// <summary>
        /// 计划维度物料
        /// </summary>
        public string FPlanMaterialId {get;set;}
		/// <summary>
        /// 计划维度物料名称文本
        /// </summary>
        public string FPlanMaterialName {get;set;}
		/// <summary>
        /// 物料序号
        /// </summary>
        public string FMaterialSeq {get;set;}
		/// <summary>
        /// 销售订单分录内码
        /// </summary>
        public int FOrderEntryId{get;set;}
		/// <summary>
        /// 已匹配金额
        /// </summary>
        public string FASSAMOUNTFOR {get;set;}
		/// <summary>
        /// 已抵扣金额
        /// </summary>
        public string FASSDEDAMOUNTFOR {get;set;}
		/// <summary>
        /// 收款满足发货
        /// </summary>
        public string FIsOutStockByRecamount {get;set;}
		/// <summary>
        /// 计划维度物料行ID
        /// </summary>
        public string FMaterialRowID {get;set;}
    }
    #endregion
    #region 销售订单 预收匹配明细 单据体
    /// <summary>
    /// 销售订单 预收匹配明细 单据体
    /// </summary>
    public class SAL_SaleOrder_Save_FSaleOrderPlanEntry : System.ICloneable
    {
        /// <summary>
        /// 克隆一个相同实例
        /// </summary>
        /// <returns></returns>
        public object Clone() 
        {
            // All members are value types or strings, so the shallow copy is enough; editing the
            // clone leaves the source row untouched.
            return this.MemberwiseClone();
        }
		/// <summary>
        /// 构造函数
        /// </summary>
        public  SAL_SaleOrder_Save_FSaleOrderPlanEntry()
		{
		}
	
		/// <summary>
        /// 明细标识
        /// </summary>
        public int FDETAILID{get;set;}
		/// <summary>
        /// 实际收款
        /// </summary>
        public string FActRecAmount {get;set;}
		/// <summary>
        /// 预收款单号
        /// </summary>
        public string FADVANCENO {get;set;}
		/// <summary>
        /// 预收款单行号
        /// </summary>
        public string FADVANCESEQ {get;set;}
		/// <summary>
        /// 剩余收款
        /// </summary>
        public string FRemainAmount {get;set;}
		/// <summary>
        /// 预收款单分录内码
        /// </summary>
        public int FADVANCEENTRYID{get;set;}
		/// <summary>
        /// 预收款单内码
        /// </summary>
        public string FADVANCEID {get;set;}
		/// <summary>
        /// 已收金额
        /// </summary>
        public string FPreMatchAmountFor {get;set;}
		/// <summary>
        /// 预收款核算组织
        /// </summary>
        public string FPESettleOrgId {get;set;}
    }
    #endregion
    #region 销售订单 物流跟踪 单据体
    /// <summary>
    /// 销售订单 物流跟踪 单据体
    /// </summary>
    public class SAL_SaleOrder_Save_FSalOrderTrace : System.ICloneable
    {
        /// <summary>
        /// 克隆一个相同实例
        /// </summary>
        /// <returns></returns>
        public object Clone() 
        {
            // A shallow copy is enough because every member is an int or a string.
            return this.MemberwiseClone();
        }
		/// <summary>
        /// 构造函数
        /// </summary>
        public  SAL_SaleOrder_Save_FSalOrderTrace()
		{
		}
	
		/// <summary>
        /// 明细标识
        /// </summary>
        public int FEntryID{get;set;}
		/// <summary>
        /// 物流公司
        /// </summary>
        public string FLogComId {get;set;}
		/// <summary>
        /// 托运单号
        /// </summary>
        public string FCarryBillNo {get;set;}
		/// <summary>
        /// 最新跟踪状态
        /// </summary>
        public string FTraceStatus {get;set;}
		/// <summary>
        /// 配送时间
        /// </summary>
        public string FDelTime {get;set;}
		/// <summary>
        /// 电话
        /// </summary>
        public string FPhoneNumber {get;set;}
    }
    #endregion
    #region 销售订单 物流跟踪 单据体(跟踪明细)
    /// <summary>
    /// 销售订单 物流跟踪 单据体(跟踪明细)
    /// </summary>
    public class SAL_SaleOrder_Save_FSalOrderTraceDetail : System.ICloneable
    {
        /// <summary>
        /// 克隆一个相同实例
        /// </summary>
        /// <returns></returns>
        public object Clone() 
        {
            // There are no reference-type members besides strings, so MemberwiseClone gives a
            // fully separate row.
            return this.MemberwiseClone();
        }
		/// <summary>
        /// 构造函数
        /// </summary>
        public  SAL_SaleOrder_Save_FSalOrderTraceDetail()
		{
		}
	
		/// <summary>
        /// 明细标识
        /// </summary>
        public int FDetailID{get;set;}
		/// <summary>
        /// 时间
        /// </summary>
        public string FTraceTime {get;set;}
		/// <summary>
        /// 跟踪明细
        /// </summary>
        public string FTraceDetail {get;set;}
    }
    #endregion
    #region 销售订单 工作流关联
    /// <summary>
    /// 销售订单 工作流关联
    /// </summary>
    public class SAL_SaleOrder_Save_FSaleOrderEntry_Link : System.ICloneable
    {
        /// <summary>
        /// 克隆一个相同实例
        /// </summary>
        /// <returns></returns>
        public object Clone() 
        {
            // Every link column is a string or a double, so the shallow copy cannot share state with
            // the source.
            return this.MemberwiseClone();
        }
		/// <summary>
        /// 构造函数
        /// </summary>
        public  SAL_SaleOrder_Save_FSaleOrderEntry_Link()
		{
		}
	
        /// <summary>
        /// The link fields carry the entry-name prefix FSaleOrderEntry_Link_ in their property
        /// names, so renaming the entry means renaming every one of them to match.
        /// </summary>
        public string FLinkId {get;set;}
        public string FSaleOrderEntry_Link_FFlowId {get;set;}
        public string FSaleOrderEntry_Link_FFlowLineId {get;set;}
        public string FSaleOrderEntry_Link_FRuleId {get;set;}
        public string FSaleOrderEntry_Link_FSTableId {get;set;}
        public string FSaleOrderEntry_Link_FSTableName {get;set;}
        public string FSaleOrderEntry_Link_FSBillId {get;set;}
        public string FSaleOrderEntry_Link_FSId {get;set;}
        /// <summary>
        /// Each base quantity comes as a pair: the Old member is a string and the current one is a
        /// double, so the two are not the same type and are set separately.
        /// </summary>
        public string FSaleOrderEntry_Link_FBaseUnitQtyOld {get;set;}
        public double FSaleOrderEntry_Link_FBaseUnitQty {get;set;}
        public string FSaleOrderEntry_Link_FStockBaseQtyOld {get;set;}
        public double FSaleOrderEntry_Link_FStockBaseQty {get;set;}
        public string FSaleOrderEntry_Link_FPurBaseQtyOld {get;set;}
        public double FSaleOrderEntry_Link_FPurBaseQty {get;set;}
        public string FSaleOrderEntry_Link_FLnkTrackerId {get;set;}
        public string FSaleOrderEntry_Link_FLnkSState {get;set;}
        public string FSaleOrderEntry_Link_FLnkAmount {get;set;}
        public string FSaleOrderEntry_Link_FLnkSeOrder2MoTrackerId {get;set;}
        public string FSaleOrderEntry_Link_FLnkSeOrder2MoSState {get;set;}
        public string FSaleOrderEntry_Link_FLnkSeOrder2MoAmount {get;set;}
    }
    #endregion
}
