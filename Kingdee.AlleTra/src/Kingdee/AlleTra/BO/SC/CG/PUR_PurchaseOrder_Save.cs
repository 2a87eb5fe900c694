using System;

namespace Kingdee.AlleTra.BO.SC.CG
{
            /// <summary>
            /// Wrapper for a single-order save call. The payload sits under Model, and the
            /// constructor makes sure Model is never null.
            /// </summary>
            public class  PUR_PurchaseOrder_Save
        {
         /// <summary>
        /// 保存接口的数据包  
        /// </summary>
        public PUR_PurchaseOrder_Save_FBillHead Model { get; set; }

        /// <summary>
        /// Model starts as an empty header whose field objects and child collections all already
        /// exist. Callers can therefore fill nested members straight away without null checks.
        /// </summary>
        public PUR_PurchaseOrder_Save()
        {
            Model = new PUR_PurchaseOrder_Save_FBillHead();
        }
	}

    /// <summary>
    /// Wrapper for a batch save call. Model holds one header per purchase order. The other request
    /// members come from the base type.
    /// </summary>
    public  class PUR_PurchaseOrder_BatchSave:pub.StdHeaderFormSave
    {	
        /// <summary>
        /// 批量保存接口的数据包  
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<PUR_PurchaseOrder_Save_FBillHead> Model { get; set; }
        /// <summary>
        /// Starts with an empty collection, never null. A batch with zero orders is sent as an
        /// empty list unless the caller adds headers.
        /// </summary>
        public PUR_PurchaseOrder_BatchSave()
        {
            Model = new System.Collections.ObjectModel.ObservableCollection<PUR_PurchaseOrder_Save_FBillHead>();
        }
	}

    /// <summary>
    /// Purchase order header. It owns the finance block and three child-row collections: clauses,
    /// entries and installments. Its Clone copies the header fields only and does not copy any
    /// child rows.
    /// </summary>
    public  class PUR_PurchaseOrder_Save_FBillHead: ICloneable
    {
			/// <summary>
			/// The copy keeps every scalar header value and gets its own field objects. Its finance
			/// block is a fresh default one, and its clause, entry and installment lists are new
			/// and empty. Callers who need the rows on the copy must clone and add them themselves.
			/// </summary>
			public object Clone()
			{
			   // MemberwiseClone shares every reference with the source, including the field
			   // objects and collections. The lines that follow replace those shared references so
			   // that edits to the copy do not reach the original.
			   var cloneBO = (PUR_PurchaseOrder_Save_FBillHead)this.MemberwiseClone();
                // Each field object is cloned in turn. If it were left shared, setting the
                // supplier on the copy would also change it on the source. Each line assumes the
                // field is not null; the constructor sets them all, but a caller that assigns null
                // will make Clone throw.
                cloneBO.FSupplierId= ( pub.NumberField)this.FSupplierId.Clone();
                cloneBO.FPurchaserId= ( pub.NumberField)this.FPurchaserId.Clone();
                cloneBO.FBillTypeID= ( pub.NumberField)this.FBillTypeID.Clone();
                cloneBO.FSettleId= ( pub.NumberField)this.FSettleId.Clone();
                cloneBO.FChargeId= ( pub.NumberField)this.FChargeId.Clone();
                cloneBO.FCorrespondOrgId= ( pub.NumberField)this.FCorrespondOrgId.Clone();
                // The contact and the confirmer use their own field types, so the casts must match
                // those types and not NumberField.
                cloneBO.FProviderContactId= ( pub.ContactNumberField)this.FProviderContactId.Clone();
                cloneBO.FConfirmerId= ( pub.UserIdField)this.FConfirmerId.Clone();
                // The finance block is replaced with a new default instance, not a clone. Finance
                // values such as the exchange rate, currency and totals are therefore not carried
                // over to the copy.
                cloneBO.FPOOrderFinance= new PUR_PurchaseOrder_Save_FPOOrderFinance();
                // The child collections start empty on the copy. An order cloned in order to
                // produce several variants must have its clauses, entries and installments added
                // back one by one.
                cloneBO.FPOOrderClause= new System.Collections.ObjectModel.ObservableCollection<PUR_PurchaseOrder_Save_FPOOrderClause>();
                cloneBO.FPOOrderEntry= new System.Collections.ObjectModel.ObservableCollection<PUR_PurchaseOrder_Save_FPOOrderEntry>();
                cloneBO.FIinstallment= new System.Collections.ObjectModel.ObservableCollection<PUR_PurchaseOrder_Save_FIinstallment>();
			    return cloneBO;
			}
            /// <summary>
            /// Every field object and every collection is created up front, so a new header never
            /// has a null nested member. This is also what Clone relies on when it calls Clone on
            /// each field object.
            /// </summary>
            public PUR_PurchaseOrder_Save_FBillHead()
            {
                FSupplierId= new pub.NumberField();
                FPurchaserId= new pub.NumberField();
                FBillTypeID= new pub.NumberField();
                FSettleId= new pub.NumberField();
                FChargeId= new pub.NumberField();
                FCorrespondOrgId= new pub.NumberField();
                FProviderContactId= new pub.ContactNumberField();
                FConfirmerId= new pub.UserIdField();
                // The finance block is a single object and not a collection. Every header
                // therefore always carries exactly one finance block.
                FPOOrderFinance= new PUR_PurchaseOrder_Save_FPOOrderFinance();
                FPOOrderClause= new System.Collections.ObjectModel.ObservableCollection<PUR_PurchaseOrder_Save_FPOOrderClause>();
                FPOOrderEntry= new System.Collections.ObjectModel.ObservableCollection<PUR_PurchaseOrder_Save_FPOOrderEntry>();
                FIinstallment= new System.Collections.ObjectModel.ObservableCollection<PUR_PurchaseOrder_Save_FIinstallment>();
            }

			/// <summary>
			/// FID
			/// </summary>
            public  int FID { get; set; }

			/// <summary>
			/// 单据编号
			/// </summary>
            public  string FBillNo { get; set; }

			/// <summary>
			/// 单据状态
			/// </summary>
            public  string FDocumentStatus { get; set; }

			/// <summary>
			/// 日期
			/// </summary>
            public  string FDate { get; set; }

			/// <summary>
			/// 采购组织
			/// </summary>
            public  string FPurchaseOrgId { get; set; }

			/// <summary>
			/// 供应商
			/// </summary>
            public  pub.NumberField FSupplierId { get; set; }

			/// <summary>
			/// 采购组
			/// </summary>
            public  string FPurchaserGroupId { get; set; }

			/// <summary>
			/// 采购部门
			/// </summary>
            public  string FPurchaseDeptId { get; set; }

			/// <summary>
			/// 制单人
			/// </summary>
            public  string FCreatorId { get; set; }

			/// <summary>
			/// 创建日期
			/// </summary>
            public  string FCreateDate { get; set; }

			/// <summary>
			/// 修改人
			/// </summary>
            public  string FModifierId { get; set; }

			/// <summary>
			/// 修改日期
			/// </summary>
            public  string FModifyDate { get; set; }

			/// <summary>
			/// 审核人
			/// </summary>
            public  string FApproverId { get; set; }

			/// <summary>
			/// 审核日期
			/// </summary>
            public  string FApproveDate { get; set; }

			/// <summary>
			/// 作废人
			/// </summary>
            public  string FCancellerId { get; set; }

			/// <summary>
			/// 作废日期
			/// </summary>
            public  string FCancelDate { get; set; }

			/// <summary>
			/// 作废状态
			/// </summary>
            public  string FCancelStatus { get; set; }

			/// <summary>
			/// 关闭状态
			/// </summary>
            public  string FCloseStatus { get; set; }

			/// <summary>
			/// 采购员
			/// </summary>
            public  pub.NumberField FPurchaserId { get; set; }

			/// <summary>
			/// 关闭人
			/// </summary>
            public  string FCloserId { get; set; }

			/// <summary>
			/// 关闭日期
			/// </summary>
            public  string FCloseDate { get; set; }

			/// <summary>
			/// 单据类型
			/// </summary>
            public  pub.NumberField FBillTypeID { get; set; }

			/// <summary>
			/// 结算组织
			/// </summary>
            public  pub.NumberField FSettleId { get; set; }

			/// <summary>
			/// 收费组织
			/// </summary>
            public  pub.NumberField FChargeId { get; set; }

			/// <summary>
			/// 供 应 商
			/// </summary>
            public  string FProviderId { get; set; }

			/// <summary>
			/// 变更人
			/// </summary>
            public  string FChangerId { get; set; }

			/// <summary>
			/// 版本号
			/// </summary>
            public  string FVersionNo { get; set; }

			/// <summary>
			/// 变更日期
			/// </summary>
            public  string FChangeDate { get; set; }

			/// <summary>
			/// 变更原因
			/// </summary>
            public  string FChangeReason { get; set; }

			/// <summary>
			/// 业务类型
			/// </summary>
            public  string FBusinessType { get; set; }

			/// <summary>
			/// 供应商地址
			/// </summary>
            public  string FProviderAddress { get; set; }

			/// <summary>
			/// 指定供应商
			/// </summary>
            public  string FAssignSupplierId { get; set; }

			/// <summary>
			/// 对应组织
			/// </summary>
            public  pub.NumberField FCorrespondOrgId { get; set; }

			/// <summary>
			/// 供应商联系人
			/// </summary>
            public  string FProviderContact { get; set; }

			/// <summary>
			/// 操作员修改标识
			/// </summary>
            public  string FIsModificationOperator { get; set; }

			/// <summary>
			/// 网上订单
			/// </summary>
            public  string FNetOrderBillNo { get; set; }

			/// <summary>
			/// 网上订单ID
			/// </summary>
            public  string FNetOrderBillId { get; set; }

			/// <summary>
			/// 确认状态
			/// </summary>
            public  string FConfirmStatus { get; set; }

			/// <summary>
			/// 确认人
			/// </summary>
            public  pub.UserIdField FConfirmerId { get; set; }

			/// <summary>
			/// 确认日期
			/// </summary>
            public  string FConfirmDate { get; set; }

			/// <summary>
			/// 联系人
			/// </summary>
            public  pub.ContactNumberField FProviderContactId { get; set; }

			/// <summary>
			/// 联系人职务
			/// </summary>
            public  string FProviderJob { get; set; }

			/// <summary>
			/// 联系人电话
			/// </summary>
            public  string FProviderPhone { get; set; }

			/// <summary>
			/// 变更来源单号
			/// </summary>
            public  string FSourceBillNo { get; set; }

			/// <summary>
			/// 变更状态
			/// </summary>
            public  string FChangeStatus { get; set; }

			/// <summary>
			/// 是否已发送
			/// </summary>
            public  string FWHETHERTOSEND { get; set; }

			/// <summary>
			/// Child data that the save call sends along with the header. The header's Clone resets
			/// all of these to empty or default.
			/// </summary>
			public PUR_PurchaseOrder_Save_FPOOrderFinance FPOOrderFinance { get; set; } 		/// <summary>
		/// 分录：FPOOrderClause
		/// </summary>
		public System.Collections.ObjectModel.ObservableCollection<PUR_PurchaseOrder_Save_FPOOrderClause> FPOOrderClause { get; set; }
			 		/// <summary>
		/// 分录：FPOOrderEntry
		/// </summary>
		public System.Collections.ObjectModel.ObservableCollection<PUR_PurchaseOrder_Save_FPOOrderEntry> FPOOrderEntry { get; set; }
			 		/// <summary>
		/// 分录：FIinstallment
		/// </summary>
		public System.Collections.ObjectModel.ObservableCollection<PUR_PurchaseOrder_Save_FIinstallment> FIinstallment { get; set; }
	}

    /// <summary>
    /// Finance terms of the order: price and discount lists, currencies, exchange rate, payment
    /// condition and settlement totals. The amounts are kept as strings and passed on unchanged.
    /// The two rates are doubles and default to 0 until a caller sets them.
    /// </summary>
    public  class PUR_PurchaseOrder_Save_FPOOrderFinance: ICloneable
    {
			/// <summary>
			/// Unlike the header, this Clone keeps every value, because the block has no child
			/// collections. Its field objects are duplicated so that the copy can be edited on its
			/// own.
			/// </summary>
			public object Clone()
			{
			   // Copies the scalar values. The amounts and flags are strings, which are immutable,
			   // so sharing them is harmless.
			   var cloneBO = (PUR_PurchaseOrder_Save_FPOOrderFinance)this.MemberwiseClone();
                // Each reference field is cloned in turn. This assumes the field is non-null,
                // which holds unless a caller has replaced it with null.
                cloneBO.FPriceListId= ( pub.NumberField)this.FPriceListId.Clone();
                cloneBO.FDiscountListId= ( pub.NumberField)this.FDiscountListId.Clone();
                cloneBO.FSettleCurrId= ( pub.NumberField)this.FSettleCurrId.Clone();
                cloneBO.FLocalCurrId= ( pub.NumberField)this.FLocalCurrId.Clone();
                cloneBO.FExchangeTypeId= ( pub.NumberField)this.FExchangeTypeId.Clone();
                cloneBO.FPayConditionId= ( pub.NumberField)this.FPayConditionId.Clone();
                cloneBO.FSettleModeId= ( pub.NumberField)this.FSettleModeId.Clone();
			    return cloneBO;
			}
            /// <summary>
            /// Creates every reference field up front, so the properties of each field object can
            /// be set directly after construction.
            /// </summary>
            public PUR_PurchaseOrder_Save_FPOOrderFinance()
            {
                FPriceListId= new pub.NumberField();
                FDiscountListId= new pub.NumberField();
                FSettleCurrId= new pub.NumberField();
                FLocalCurrId= new pub.NumberField();
                FExchangeTypeId= new pub.NumberField();
                FPayConditionId= new pub.NumberField();
                FSettleModeId= new pub.NumberField();
            }

			/// <summary>
			/// 分录内码
			/// </summary>
            public  int FEntryId { get; set; }

			/// <summary>
			/// 进价金额合计
			/// </summary>
            public  string FBillCost { get; set; }

			/// <summary>
			/// 金额合计
			/// </summary>
            public  string FBillAmount { get; set; }

			/// <summary>
			/// 价税合计
			/// </summary>
            public  string FBillAllAmount { get; set; }

			/// <summary>
			/// 价目表
			/// </summary>
            public  pub.NumberField FPriceListId { get; set; }

			/// <summary>
			/// 折扣表
			/// </summary>
            public  pub.NumberField FDiscountListId { get; set; }

			/// <summary>
			/// 交易币别
			/// </summary>
            public  pub.NumberField FSettleCurrId { get; set; }

			/// <summary>
			/// 税额合计
			/// </summary>
            public  string FBillTaxAmount { get; set; }

			/// <summary>
			/// 价格时间点
			/// </summary>
            public  string FPriceTimePoint { get; set; }

			/// <summary>
			/// 本位币
			/// </summary>
            public  pub.NumberField FLocalCurrId { get; set; }

			/// <summary>
			/// 本位币金额
			/// </summary>
            public  string FBillAmount_LC { get; set; }

			/// <summary>
			/// 本位币税额
			/// </summary>
            public  string FBillTaxAmount_LC { get; set; }

			/// <summary>
			/// 本位币价税合计
			/// </summary>
            public  string FBillAllAmount_LC { get; set; }

			/// <summary>
			/// 汇率类型
			/// </summary>
            public  pub.NumberField FExchangeTypeId { get; set; }

			/// <summary>
			/// 汇率
			/// </summary>
            public  double FExchangeRate { get; set; }

			/// <summary>
			/// 付款条件
			/// </summary>
            public  pub.NumberField FPayConditionId { get; set; }

			/// <summary>
			/// 关联的预付单
			/// </summary>
            public  string FPayAdvanceBillId { get; set; }

			/// <summary>
			/// 是否含税
			/// </summary>
            public  string FIsIncludedTax { get; set; }

			/// <summary>
			/// 结算方式
			/// </summary>
            public  pub.NumberField FSettleModeId { get; set; }

			/// <summary>
			/// 原币可预核销金额
			/// </summary>
            public  string FPreMatchAmountFor { get; set; }

			/// <summary>
			/// 本次结算组织
			/// </summary>
            public  string FSEPSETTLE { get; set; }

			/// <summary>
			/// 预 付款
			/// </summary>
            public  string FPAYADVANCEAMOUNT { get; set; }

			/// <summary>
			/// 供应商本位币与采购订单交易币种间的汇率
			/// </summary>
            public  double FSupToOderExchangeBusRate { get; set; }

			/// <summary>
			/// 聚焦结算组织
			/// </summary>
            public  string FFOCUSSETTLEORGID { get; set; }

			/// <summary>
			/// 是否单价含税
			/// </summary>
            public  string FISPRICEEXCLUDETAX { get; set; }

			/// <summary>
			/// 保证金比例
			/// </summary>
            public  string FDepositRatio { get; set; }

			/// <summary>
			/// 保证金金额
			/// </summary>
            public  string FDeposit { get; set; }

			/// <summary>
			/// 应收关联金额
			/// </summary>
            public  string FRelateDeposit { get; set; }

			/// <summary>
			/// 已申请应收关联金额
			/// </summary>
            public  string FAPPLYRELATEDEPOSIT { get; set; }

			/// <summary>
			/// 已关联退款保证金金额
			/// </summary>
            public  string FRelateRefundDeposit { get; set; }

	}

    /// <summary>
    /// One clause row of the order. It has only an int and strings, so a flat copy is already
    /// independent of the source.
    /// </summary>
    public  class PUR_PurchaseOrder_Save_FPOOrderClause: ICloneable
    {
			/// <summary>
			/// A shallow copy is enough because the row holds no mutable reference members.
			/// </summary>
			public object Clone()
			{
			    return this.MemberwiseClone();
			}

			/// <summary>
			/// 分录内码
			/// </summary>
            public  int FEntryID { get; set; }

			/// <summary>
			/// 条款描述
			/// </summary>
            public  string FClauseDesc { get; set; }

			/// <summary>
			/// 条款ID
			/// </summary>
            public  string FClauseId { get; set; }

			/// <summary>
			/// 条款名称
			/// </summary>
            public  string FClauseName { get; set; }

			/// <summary>
			/// 条款类别
			/// </summary>
            public  string FClauseType { get; set; }

			/// <summary>
			/// 条款内容
			/// </summary>
            public  string FClauseContent { get; set; }

	}

    /// <summary>
    /// One order line. It owns its own delivery-plan rows and tax-detail rows. Its Clone keeps the
    /// line values but drops both child lists.
    /// </summary>
    public  class PUR_PurchaseOrder_Save_FPOOrderEntry: ICloneable
    {
			/// <summary>
			/// The copy keeps all quantities, prices and text, and gets its own field objects. Its
			/// delivery plans and tax details start empty and must be re-added if the copy is to be
			/// saved with them.
			/// </summary>
			public object Clone()
			{
			   // MemberwiseClone copies the ints and doubles by value and shares everything else.
			   // The following lines undo that sharing for the field objects and the child lists.
			   var cloneBO = (PUR_PurchaseOrder_Save_FPOOrderEntry)this.MemberwiseClone();
                // Cloning each field object lets a copied line point to a different material, unit
                // or lot without changing the source line. A null field here makes Clone throw.
                cloneBO.FMaterialId= ( pub.NumberField)this.FMaterialId.Clone();
                cloneBO.FBomId= ( pub.NumberField)this.FBomId.Clone();
                cloneBO.FUnitId= ( pub.NumberField)this.FUnitId.Clone();
                cloneBO.FPriceUnitId= ( pub.NumberField)this.FPriceUnitId.Clone();
                cloneBO.FTaxCombination= ( pub.NumberField)this.FTaxCombination.Clone();
                cloneBO.FLot= ( pub.NumberField)this.FLot.Clone();
                cloneBO.FChargeProjectID= ( pub.NumberField)this.FChargeProjectID.Clone();
                cloneBO.FReceiveDeptId= ( pub.NumberField)this.FReceiveDeptId.Clone();
                cloneBO.FSetPriceUnitID= ( pub.NumberField)this.FSetPriceUnitID.Clone();
                cloneBO.FStockUnitID= ( pub.NumberField)this.FStockUnitID.Clone();
                // New empty lists, not copies. If the source line's delivery plans and tax details
                // are wanted on the copy, clone each row and add it.
                cloneBO.FEntryDeliveryPlan= new System.Collections.ObjectModel.ObservableCollection<PUR_PurchaseOrder_Save_FEntryDeliveryPlan>();
                cloneBO.FTaxDetailSubEntity= new System.Collections.ObjectModel.ObservableCollection<PUR_PurchaseOrder_Save_FTaxDetailSubEntity>();
			    return cloneBO;
			}
            /// <summary>
            /// The constructor creates every field object and both child lists. A new line can
            /// therefore be filled without null checks, and Clone can call Clone on each field.
            /// </summary>
            public PUR_PurchaseOrder_Save_FPOOrderEntry()
            {
                FMaterialId= new pub.NumberField();
                FBomId= new pub.NumberField();
                FUnitId= new pub.NumberField();
                FPriceUnitId= new pub.NumberField();
                FTaxCombination= new pub.NumberField();
                FLot= new pub.NumberField();
                FChargeProjectID= new pub.NumberField();
                FReceiveDeptId= new pub.NumberField();
                FSetPriceUnitID= new pub.NumberField();
                FStockUnitID= new pub.NumberField();
                // The child lists start empty. A line saved without any rows added here carries no
                // delivery plan and no tax details.
                FEntryDeliveryPlan= new System.Collections.ObjectModel.ObservableCollection<PUR_PurchaseOrder_Save_FEntryDeliveryPlan>();
                FTaxDetailSubEntity= new System.Collections.ObjectModel.ObservableCollection<PUR_PurchaseOrder_Save_FTaxDetailSubEntity>();
            }

			/// <summary>
			/// 分录内码
			/// </summary>
            public  int FEntryID { get; set; }

			/// <summary>
			/// 物料编码
			/// </summary>
            public  pub.NumberField FMaterialId { get; set; }

			/// <summary>
			/// 数量
			/// </summary>
            public  int FQty { get; set; }

			/// <summary>
			/// 无税单价
			/// </summary>
            public  double FPrice { get; set; }

			/// <summary>
			/// 折扣率
			/// </summary>
            public  double FEntryDiscountRate { get; set; }

			/// <summary>
			/// 税率
			/// </summary>
            public  double FEntryTaxRate { get; set; }

			/// <summary>
			/// 含税净价
			/// </summary>
            public  double FTaxNetPrice { get; set; }

			/// <summary>
			/// 金额
			/// </summary>
            public  string FEntryAmount { get; set; }

			/// <summary>
			/// 价税合计
			/// </summary>
            public  string FAllAmount { get; set; }

			/// <summary>
			/// 折扣额
			/// </summary>
            public  int FEntryDiscount { get; set; }

			/// <summary>
			/// 备注
			/// </summary>
            public  string FEntryNote { get; set; }

			/// <summary>
			/// 已收货数量
			/// </summary>
            public  int FReceiveQty { get; set; }

			/// <summary>
			/// 已入库数量
			/// </summary>
            public  int FStockInQty { get; set; }

			/// <summary>
			/// 已开票数量
			/// </summary>
            public  int FInvoiceQty { get; set; }

			/// <summary>
			/// 已开票金额
			/// </summary>
            public  string FInvoiceAmount { get; set; }

			/// <summary>
			/// 已付金额
			/// </summary>
            public  string FPayAmount { get; set; }

			/// <summary>
			/// 价格系数
			/// </summary>
            public  string FPriceCoefficient { get; set; }

			/// <summary>
			/// 计价单位数量
			/// </summary>
            public  int FPriceUnitQty { get; set; }

			/// <summary>
			/// 需求部门
			/// </summary>
            public  string FRequireDeptId { get; set; }

			/// <summary>
			/// 需求人
			/// </summary>
            public  int FRequireStaffId { get; set; }

			/// <summary>
			/// 仓库
			/// </summary>
            public  string FLocationId { get; set; }

			/// <summary>
			/// 仓库地址
			/// </summary>
            public  string FLocationAddress { get; set; }

			/// <summary>
			/// 交期控制
			/// </summary>
            public  string FDeliveryControl { get; set; }

			/// <summary>
			/// 交期提前天数
			/// </summary>
            public  string FDeliveryBeforeDays { get; set; }

			/// <summary>
			/// 交期延迟天数
			/// </summary>
            public  string FDeliveryDelayDays { get; set; }

			/// <summary>
			/// 时间提醒
			/// </summary>
            public  string FTimeControl { get; set; }

			/// <summary>
			/// 物料名称
			/// </summary>
            public  string FMaterialName { get; set; }

			/// <summary>
			/// 规格型号
			/// </summary>
            public  string FModel { get; set; }

			/// <summary>
			/// 物料类型
			/// </summary>
            public  string FMaterialType { get; set; }

			/// <summary>
			/// 物料版本号
			/// </summary>
            public  string FMaterialVersion { get; set; }

			/// <summary>
			/// 是否MRP冻结
			/// </summary>
            public  string FMRPFreezeStatus { get; set; }

			/// <summary>
			/// MRP终止状态
			/// </summary>
            public  string FMRPTerminateStatus { get; set; }

			/// <summary>
			/// MRP闭环状态
			/// </summary>
            public  string FMRPCloseStatus { get; set; }

			/// <summary>
			/// 供应商批号
			/// </summary>
            public  string FSupplierLot { get; set; }

			/// <summary>
			/// 剩余收货数量
			/// </summary>
            public  int FRemainReceiveQty { get; set; }

			/// <summary>
			/// 剩余入库数量
			/// </summary>
            public  int FRemainStockINQty { get; set; }

			/// <summary>
			/// 含税单价
			/// </summary>
            public  double FTaxPrice { get; set; }

			/// <summary>
			/// 税额
			/// </summary>
            public  string FEntryTaxAmount { get; set; }

			/// <summary>
			/// 冻结人
			/// </summary>
            public  string FFreezerId { get; set; }

			/// <summary>
			/// 冻结日期
			/// </summary>
            public  string FFreezeDate { get; set; }

			/// <summary>
			/// 终止人
			/// </summary>
            public  string FTerminaterId { get; set; }

			/// <summary>
			/// 终止日期
			/// </summary>
            public  string FTerminateDate { get; set; }

			/// <summary>
			/// 收货组织
			/// </summary>
            public  string FReceiveOrgId { get; set; }

			/// <summary>
			/// 需求组织
			/// </summary>
            public  string FRequireOrgId { get; set; }

			/// <summary>
			/// 进价
			/// </summary>
            public  string FRowCost { get; set; }

			/// <summary>
			/// 付款组织
			/// </summary>
            public  string FEntryPayOrgId { get; set; }

			/// <summary>
			/// 结算组织
			/// </summary>
            public  string FEntrySettleOrgId { get; set; }

			/// <summary>
			/// 采购员
			/// </summary>
            public  string FProcesser { get; set; }

			/// <summary>
			/// 系统价格
			/// </summary>
            public  double FSysPrice { get; set; }

			/// <summary>
			/// 超差上限
			/// </summary>
            public  double FUpPrice { get; set; }

			/// <summary>
			/// 超差下限
			/// </summary>
            public  double FDownPrice { get; set; }

			/// <summary>
			/// 单据折扣
			/// </summary>
            public  string FBillDisApportion { get; set; }

			/// <summary>
			/// 采购计划确认
			/// </summary>
            public  string FPlanConfirm { get; set; }

			/// <summary>
			/// BOM
			/// </summary>
            public  pub.NumberField FBomId { get; set; }

			/// <summary>
			/// 退料数量
			/// </summary>
            public  int FMrbQty { get; set; }

			/// <summary>
			/// 变更标识
			/// </summary>
            public  string FChangeFlag { get; set; }

			/// <summary>
			/// 本位币金额
			/// </summary>
            public  string FAmount_LC { get; set; }

			/// <summary>
			/// 本位币价税合计
			/// </summary>
            public  string FAllAmount_LC { get; set; }

			/// <summary>
			/// 本位币税额
			/// </summary>
            public  string FTaxAmount_LC { get; set; }

			/// <summary>
			/// 已付款计算数量
			/// </summary>
            public  int FBaseAPJoinQty { get; set; }

			/// <summary>
			/// 交付状态
			/// </summary>
            public  string FDeliveryStockStatus { get; set; }

			/// <summary>
			/// 采购单位
			/// </summary>
            public  pub.NumberField FUnitId { get; set; }

			/// <summary>
			/// 计价单位
			/// </summary>
            public  pub.NumberField FPriceUnitId { get; set; }

			/// <summary>
			/// 物料表基本单位
			/// </summary>
            public  string FBaseUnitId { get; set; }

			/// <summary>
			/// 采购基本数量
			/// </summary>
            public  int FBASEMRBQTY { get; set; }

			/// <summary>
			/// 已收货基本数量
			/// </summary>
            public  int FBASERECEIVEQTY { get; set; }

			/// <summary>
			/// 已入库基本数量
			/// </summary>
            public  int FBASESTOCKINQTY { get; set; }

			/// <summary>
			/// 已发生计算数量
			/// </summary>
            public  int FJOINQTY { get; set; }

			/// <summary>
			/// 参与计算采购数量
			/// </summary>
            public  int FBaseJoinQty { get; set; }

			/// <summary>
			/// 辅助属性
			/// </summary>
            public  string FAuxPropId { get; set; }

			/// <summary>
			/// 合同号
			/// </summary>
            public  string FContractNo { get; set; }

			/// <summary>
			/// 物流跟踪号
			/// </summary>
            public  string FReqTraceNo { get; set; }

			/// <summary>
			/// 源单类型
			/// </summary>
            public  string FSrcBillTypeId { get; set; }

			/// <summary>
			/// 源单编号
			/// </summary>
            public  string FSrcBillNo { get; set; }

			/// <summary>
			/// 税组合
			/// </summary>
            public  pub.NumberField FTaxCombination { get; set; }

			/// <summary>
			/// 批号
			/// </summary>
            public  pub.NumberField FLot { get; set; }

			/// <summary>
			/// 建议订货最大量
			/// </summary>
            public  int FDeliveryMaxQty { get; set; }

			/// <summary>
			/// 建议订货最小量
			/// </summary>
            public  int FDeliveryMinQty { get; set; }

			/// <summary>
			/// 位置
			/// </summary>
            public  string FLocation { get; set; }

			/// <summary>
			/// 最晚交期
			/// </summary>
            public  string FDeliveryLastDate { get; set; }

			/// <summary>
			/// 最早交期
			/// </summary>
            public  string FDeliveryEarlyDate { get; set; }

			/// <summary>
			/// 建议订货最大量(基本)
			/// </summary>
            public  int FBaseDeliveryMaxQty { get; set; }

			/// <summary>
			/// 建议订货最小量(基本)
			/// </summary>
            public  int FBaseDeliveryMinQty { get; set; }

			/// <summary>
			/// 换算率
			/// </summary>
            public  int FBaseUnitQty { get; set; }

			/// <summary>
			/// 在库数
			/// </summary>
            public  int FInventoryQty { get; set; }

			/// <summary>
			/// 物料描述
			/// </summary>
            public  string FMaterialDesc { get; set; }

			/// <summary>
			/// 产品类型
			/// </summary>
            public  string FProductType { get; set; }

			/// <summary>
			/// 源内码
			/// </summary>
            public  int FCOPYENTRYID { get; set; }

			/// <summary>
			/// 行ID
			/// </summary>
            public  string FRowId { get; set; }

			/// <summary>
			/// 上级行ID
			/// </summary>
            public  string FParentRowId { get; set; }

			/// <summary>
			/// 分组
			/// </summary>
            public  string FGroup { get; set; }

			/// <summary>
			/// 检验全退数量
			/// </summary>
            public  int FBASECHECKRETQTY { get; set; }

			/// <summary>
			/// 已退入库基本数量
			/// </summary>
            public  int FBASESTOCKRETQTY { get; set; }

			/// <summary>
			/// 检验全退数量
			/// </summary>
            public  int FCHECKRETQTY { get; set; }

			/// <summary>
			/// 已退入库数量
			/// </summary>
            public  int FSTOCKRETQTY { get; set; }

			/// <summary>
			/// 合并前流程ID
			/// </summary>
            public  string FBFLowId { get; set; }

			/// <summary>
			/// 外部物料编码
			/// </summary>
            public  string FSupMatId { get; set; }

			/// <summary>
			/// 外部物料名称
			/// </summary>
            public  string FSupMatName { get; set; }

			/// <summary>
			/// 是否有库存
			/// </summary>
            public  string FIsInventory { get; set; }

			/// <summary>
			/// 结算方式
			/// </summary>
            public  string FEntrySettleModeId { get; set; }

			/// <summary>
			/// 交货日期
			/// </summary>
            public  string FDeliveryDate { get; set; }

			/// <summary>
			/// MTO号
			/// </summary>
            public  string FMtoNo { get; set; }

			/// <summary>
			/// 赠品
			/// </summary>
            public  string FGiveAway { get; set; }

			/// <summary>
			/// 开票货币结算组织
			/// </summary>
            public  string FCentSettleOrgId { get; set; }

			/// <summary>
			/// 付款货币结算组织
			/// </summary>
            public  string FDispSettleOrgId { get; set; }

			/// <summary>
			/// 累计应付金额
			/// </summary>
            public  string FAPJoinAmount { get; set; }

			/// <summary>
			/// 费用项目ID
			/// </summary>
            public  pub.NumberField FChargeProjectID { get; set; }

			/// <summary>
			/// 收料部门
			/// </summary>
            public  pub.NumberField FReceiveDeptId { get; set; }

			/// <summary>
			/// 上限价
			/// </summary>
            public  double FMaxPrice { get; set; }

			/// <summary>
			/// 下限价
			/// </summary>
            public  double FMinPrice { get; set; }

			/// <summary>
			/// 涉及库存
			/// </summary>
            public  string FIsStock { get; set; }

			/// <summary>
			/// 累计已生单标准AP
			/// </summary>
            public  int FConsumeSumQty { get; set; }

			/// <summary>
			/// 累计已生单基本
			/// </summary>
            public  int FBaseConsumeSumQty { get; set; }

			/// <summary>
			/// 参与应付基本数量
			/// </summary>
            public  int FBaseSalJoinQty { get; set; }

			/// <summary>
			/// 参与应付数量
			/// </summary>
            public  int FSalJoinQty { get; set; }

			/// <summary>
			/// 网上预订单分录内码
			/// </summary>
            public  int FNetOrderEntryId { get; set; }

			/// <summary>
			/// 计价基本数量
			/// </summary>
            public  int FPriceBaseQty { get; set; }

			/// <summary>
			/// 计价单位
			/// </summary>
            public  pub.NumberField FSetPriceUnitID { get; set; }

			/// <summary>
			/// 销售单位
			/// </summary>
            public  string FSalUnitID { get; set; }

			/// <summary>
			/// 销售数量
			/// </summary>
            public  int FSalQty { get; set; }

			/// <summary>
			/// 销售基本数量
			/// </summary>
            public  int FSalBaseQty { get; set; }

			/// <summary>
			/// 库存单位
			/// </summary>
            public  pub.NumberField FStockUnitID { get; set; }

			/// <summary>
			/// 库存数量
			/// </summary>
            public  int FStockQty { get; set; }

			/// <summary>
			/// 库存基本数量
			/// </summary>
            public  int FStockBaseQty { get; set; }

			/// <summary>
			/// 货主类型
			/// </summary>
            public  string FSRCBIZUNITID { get; set; }

			/// <summary>
			/// 采购基本单位换算率
			/// </summary>
            public  string FPurBaseNum { get; set; }

			/// <summary>
			/// 库存基本单位换算率
			/// </summary>
            public  string FStockBaseDen { get; set; }

			/// <summary>
			/// 已累计出库基本数量
			/// </summary>
            public  int FSTOCKJOINBASEQTY { get; set; }

			/// <summary>
			/// 参与应收库存基本数量
			/// </summary>
            public  int FStockBaseSalJoinQty { get; set; }

			/// <summary>
			/// 参与应付库存基本数量
			/// </summary>
            public  int FStockBaseAPJoinQty { get; set; }

			/// <summary>
			/// 已入库库存基本数量
			/// </summary>
            public  int FSTOCKBASESTOCKINQTY { get; set; }

			/// <summary>
			/// 价目表明细内码
			/// </summary>
            public  string FPriceListEntry { get; set; }

			/// <summary>
			/// 业务组织
			/// </summary>
            public  string FSubOrgId { get; set; }

			/// <summary>
			/// 是否启用配额
			/// </summary>
            public  string FIsQuota { get; set; }

			/// <summary>
			/// 来源单据类型ID
			/// </summary>
            public  string FDEMANDTYPE { get; set; }

			/// <summary>
			/// 来源单据编号
			/// </summary>
            public  string FDEMANDBILLNO { get; set; }

			/// <summary>
			/// 来源单据行号
			/// </summary>
            public  string FDEMANDBILLENTRYSEQ { get; set; }

			/// <summary>
			/// 来源单据分录内码
			/// </summary>
            public  int FDEMANDBILLENTRYID { get; set; }

			/// <summary>
			/// 行类型
			/// </summary>
            public  string FRowType { get; set; }

			/// <summary>
			/// 父件物料编码
			/// </summary>
            public  string FPARENTMATID { get; set; }

			/// <summary>
			/// 父件物料BOM
			/// </summary>
            public  string FPARENTBOMID { get; set; }

			/// <summary>
			/// 价目表折扣
			/// </summary>
            public  int FPriceDiscount { get; set; }

			/// <summary>
			/// 价目表条目
			/// </summary>
            public  int FPRILSTENTRYID { get; set; }

			/// <summary>
			/// 二维码
			/// </summary>
            public  string FBarcode { get; set; }

			/// <summary>
			/// 采购组织
			/// </summary>
            public  string FBranchId { get; set; }

			/// <summary>
			/// 累计前付款
			/// </summary>
            public  int FBASEFINAPQTY { get; set; }

			/// <summary>
			/// 累计红字发票数量
			/// </summary>
            public  int FBASECHECKCUTPAYQTY { get; set; }

			/// <summary>
			/// 物料合同号
			/// </summary>
            public  string FContractNumber { get; set; }

			/// <summary>
			/// Child rows of this order line. The line's Clone resets both lists to empty.
			/// </summary>
			public  System.Collections.ObjectModel.ObservableCollection<PUR_PurchaseOrder_Save_FEntryDeliveryPlan> FEntryDeliveryPlan { get; set; }
			 		public  System.Collections.ObjectModel.ObservableCollection<PUR_PurchaseOrder_Save_FTaxDetailSubEntity> FTaxDetailSubEntity { get; set; }
	}

    /// <summary>
    /// One delivery-plan row under an order line. It holds only ints and strings, so a memberwise
    /// copy is already independent of the source.
    /// </summary>
    public  class PUR_PurchaseOrder_Save_FEntryDeliveryPlan: ICloneable
    {
			/// <summary>
			/// A shallow copy is enough because the row has no mutable reference members.
			/// </summary>
			public object Clone()
			{
			    return this.MemberwiseClone();
			}

			/// <summary>
			/// 明细内码
			/// </summary>
            public  int FDetailId { get; set; }

			/// <summary>
			/// 已收货数量
			/// </summary>
            public  int FDeliCommitQty { get; set; }

			/// <summary>
			/// 剩余送货数量
			/// </summary>
            public  int FDeliRemainQty { get; set; }

			/// <summary>
			/// 计量数量
			/// </summary>
            public  int FPlanQty { get; set; }

			/// <summary>
			/// 收货仓库
			/// </summary>
            public  string FELocationId { get; set; }

			/// <summary>
			/// 收货仓库地址
			/// </summary>
            public  string FELocationAddress { get; set; }

			/// <summary>
			/// 计量基本数量
			/// </summary>
            public  int FBasePlanQty { get; set; }

			/// <summary>
			/// 已收货基本数量
			/// </summary>
            public  int FBaseDeliCommitQty { get; set; }

			/// <summary>
			/// 剩余送货基本数量
			/// </summary>
            public  int FBaseDeliRemainQty { get; set; }

			/// <summary>
			/// 送货单位
			/// </summary>
            public  string FPlanUnitID { get; set; }

			/// <summary>
			/// 基本计量单位
			/// </summary>
            public  string FPlanBaseUnitID { get; set; }

			/// <summary>
			/// 交货日期
			/// </summary>
            public  string FDeliveryDate_Plan { get; set; }

			/// <summary>
			/// 供应商日期
			/// </summary>
            public  string FSUPPLIERDELIVERYDATE { get; set; }

			/// <summary>
			/// LT数
			/// </summary>
            public  string FTRLT { get; set; }

			/// <summary>
			/// 预计到货日期
			/// </summary>
            public  string FPREARRIVALDATE { get; set; }

			/// <summary>
			/// 供应商确认数量
			/// </summary>
            public  int FConfirmDeliQty { get; set; }

			/// <summary>
			/// 供应商确认交货日期
			/// </summary>
            public  string FConfirmDeliDate { get; set; }

			/// <summary>
			/// 供应商确认信息
			/// </summary>
            public  string FConfirmInfo { get; set; }

			/// <summary>
			/// 外部仓库
			/// </summary>
            public  string FELocation { get; set; }

	}

    /// <summary>
    /// One tax-detail row under an order line. It holds only ints, doubles and strings, so a flat
    /// copy shares nothing mutable with the source.
    /// </summary>
    public  class PUR_PurchaseOrder_Save_FTaxDetailSubEntity: ICloneable
    {
			/// <summary>
			/// A shallow copy is enough here. Any mutable member added later must be copied
			/// explicitly.
			/// </summary>
			public object Clone()
			{
			    return this.MemberwiseClone();
			}

			/// <summary>
			/// 子单据体内码
			/// </summary>
            public  int FDetailID { get; set; }

			/// <summary>
			/// 多税率ID
			/// </summary>
            public  string FTaxRateId { get; set; }

			/// <summary>
			/// 多税率
			/// </summary>
            public  double FTaxRate { get; set; }

			/// <summary>
			/// 税额
			/// </summary>
            public  string FTaxAmount { get; set; }

			/// <summary>
			/// 预估基础分配比例
			/// </summary>
            public  string FCostPercent { get; set; }

			/// <summary>
			/// 预估基础分配金额
			/// </summary>
            public  string FCostAmount { get; set; }

			/// <summary>
			/// 待抵扣进项税额
			/// </summary>
            public  string FVAT { get; set; }

			/// <summary>
			/// 销售方代扣代缴
			/// </summary>
            public  string FSellerWithholding { get; set; }

			/// <summary>
			/// 购买方代扣代缴
			/// </summary>
            public  string FBuyerWithholding { get; set; }

	}
}
