/*
 * Defines the request shapes for saving PUR_POXChange data: a single-head wrapper, a batch wrapper
 * holding an observable list of heads, and separate row types for finance, clause, entry, delivery
 * plan, tax detail and installment data. Every wrapper's Model and every NumberField property is
 * created in a constructor, so a fresh object can be filled field by field without null checks.
 * Types with NumberField properties clone in two steps: MemberwiseClone copies the value and
 * string fields, then each NumberField is replaced by the result of its own Clone. The head holds
 * no reference to any row type, so cloning a head copies no rows.
 */
using Kingdee.AlleTra.BO.pub;
using System.Collections.ObjectModel;
using System;

namespace Kingdee.AlleTra.BO.SC.CG
{
    /// <summary>
    /// Wraps exactly one head under Model, as opposed to the batch form below, which holds a list.
    /// </summary>
    public class PUR_POXChange_Save
    {
        
        public PUR_POXChange_Save_FBillHead Model { get; set; }
        
        /// <summary>
        /// Model is built here, so callers can write through it straight away, e.g. new
        /// PUR_POXChange_Save().Model.FBillNo. Assigning null to Model later removes that
        /// guarantee.
        /// </summary>
        public PUR_POXChange_Save()
        {
            this.Model = new PUR_POXChange_Save_FBillHead();
        }
        
    }

    /// <summary>
    /// Batch counterpart of PUR_POXChange_Save. It derives from StdHeaderFormSave and holds any
    /// number of heads instead of one.
    /// </summary>
    public class PUR_POXChange_BatchSave : StdHeaderFormSave
    {
        /// <summary>
        /// ObservableCollection raises change notifications when heads are added, removed or
        /// replaced. It does not raise them when a property inside a head changes.
        /// </summary>
        public ObservableCollection<PUR_POXChange_Save_FBillHead> Model { get; set; }
        /// <summary>
        /// Starts with an empty collection rather than null, so Add can be called at once; a batch
        /// with no Add calls holds zero heads.
        /// </summary>
        public PUR_POXChange_BatchSave()
        {
            this.Model = new ObservableCollection<PUR_POXChange_Save_FBillHead>();
        }
    }

    /// <summary>
    /// Header record for one PUR_POXChange bill. Six properties are NumberField objects and the
    /// rest are int or string, so only those six need special handling when copying.
    /// </summary>
    public class PUR_POXChange_Save_FBillHead : ICloneable
    {
        /// <summary>
        /// The constructor and Clone must list the same NumberField properties. A property cloned
        /// but not constructed would throw NullReferenceException, and one constructed but not
        /// cloned would be shared between copy and original.
        /// </summary>
        public System.Object Clone()
        {
            // MemberwiseClone copies FID and every string reference. At this point the six
            // NumberField properties still point at the original's objects, and the lines below
            // replace them.
            PUR_POXChange_Save_FBillHead varCopy = (PUR_POXChange_Save_FBillHead)this.MemberwiseClone();
            // Each line requires the property to be non-null, which the constructor ensures unless
            // a caller has since set it to null. For example, after b =
            // (PUR_POXChange_Save_FBillHead)a.Clone(), b.FSupplierId holds the object returned by
            // a.FSupplierId.Clone() rather than a's reference. The cast throws
            // InvalidCastException if that Clone returns another type.
            varCopy.FSupplierId = (NumberField)this.FSupplierId.Clone();
            varCopy.FPurchaserId = (NumberField)this.FPurchaserId.Clone();
            varCopy.FBillTypeID = (NumberField)this.FBillTypeID.Clone();
            varCopy.FSettleId = (NumberField)this.FSettleId.Clone();
            varCopy.FChargeId = (NumberField)this.FChargeId.Clone();
            varCopy.FCorrespondOrgId = (NumberField)this.FCorrespondOrgId.Clone();
            return varCopy;
        }
        
        /// <summary>
        /// Creates each of the six NumberField properties so that Clone and callers can dereference
        /// them. All other properties keep their defaults: FID 0 and strings null.
        /// </summary>
        public PUR_POXChange_Save_FBillHead()
        {
            this.FSupplierId = new NumberField();
            this.FPurchaserId = new NumberField();
            this.FBillTypeID = new NumberField();
            this.FSettleId = new NumberField();
            this.FChargeId = new NumberField();
            this.FCorrespondOrgId = new NumberField();
        }
        /// <summary>
        /// FID is an int, so an unset head reports 0 rather than null. FBillNo and the status
        /// fields are plain strings with no format enforced here.
        /// </summary>
        public int FID { get; set; }
        public string FBillNo { get; set; }
        public string FDocumentStatus { get; set; }
        public string FDate { get; set; }
        public string FPurchaseOrgId { get; set; }
        public NumberField FSupplierId { get; set; }
        public string FPurchaserGroupId { get; set; }
        public string FPurchaseDeptId { get; set; }
        public string FCreatorId { get; set; }
        public string FCreateDate { get; set; }
        public string FModifierId { get; set; }
        public string FModifyDate { get; set; }
        public string FApproverId { get; set; }
        public string FApproveDate { get; set; }
        public string FCancellerId { get; set; }
        public string FCancelDate { get; set; }
        public string FCancelStatus { get; set; }
        public string FCloseStatus { get; set; }
        public NumberField FPurchaserId { get; set; }
        public string FCloserId { get; set; }
        public string FCloseDate { get; set; }
        public NumberField FBillTypeID { get; set; }
        public NumberField FSettleId { get; set; }
        public NumberField FChargeId { get; set; }
        public string FProviderId { get; set; }
        public string FChangerId { get; set; }
        public string FVersionNo { get; set; }
        public string FChangeDate { get; set; }
        public string FChangeReason { get; set; }
        public string FBusinessType { get; set; }
        public string FProviderAddress { get; set; }
        public string FAssignSupplierId { get; set; }
        public NumberField FCorrespondOrgId { get; set; }
        public string FProviderContact { get; set; }
        public string FIsModificationOperator { get; set; }
        public string FNetOrderBillNo { get; set; }
        public string FNetOrderBillId { get; set; }
        public string FConfirmStatus { get; set; }
        public string FConfirmerId { get; set; }
        public string FConfirmDate { get; set; }
        public string FProviderContactId { get; set; }
        public string FProviderJob { get; set; }
        public string FProviderPhone { get; set; }
        public string FSourceBillNo { get; set; }
        public string FChangeStatus { get; set; }
        public string FWHETHERTOSEND { get; set; }
        public string FBillTypeIdX { get; set; }
        public string FPKIDX_H { get; set; }
        public string FActiverId { get; set; }
        public string FActiveDate { get; set; }
        public string FIsActive { get; set; }
    }

    /// <summary>
    /// Finance row with seven NumberField properties. Amounts are strings, while FExchangeRate and
    /// FSupToOderExchangeBusRate are doubles, so those two default to 0 rather than null when left
    /// unset.
    /// </summary>
    public class PUR_POXChange_Save_FPOOrderFinance : ICloneable
    {
        /// <summary>
        /// Follows the same two-step copy as the head, applied to the seven NumberField properties.
        /// Each must be non-null when Clone runs.
        /// </summary>
        public System.Object Clone()
        {
            // After this line the copy shares the original's NumberField objects until each one is
            // reassigned just below.
            PUR_POXChange_Save_FPOOrderFinance varCopy = (PUR_POXChange_Save_FPOOrderFinance)this.MemberwiseClone();
            varCopy.FPriceListId = (NumberField)this.FPriceListId.Clone();
            varCopy.FDiscountListId = (NumberField)this.FDiscountListId.Clone();
            varCopy.FSettleCurrId = (NumberField)this.FSettleCurrId.Clone();
            varCopy.FLocalCurrId = (NumberField)this.FLocalCurrId.Clone();
            varCopy.FExchangeTypeId = (NumberField)this.FExchangeTypeId.Clone();
            varCopy.FPayConditionId = (NumberField)this.FPayConditionId.Clone();
            varCopy.FSettleModeId = (NumberField)this.FSettleModeId.Clone();
            return varCopy;
        }
        
        /// <summary>
        /// Builds all seven NumberField properties; FEntryId stays 0 and the string amounts stay
        /// null.
        /// </summary>
        public PUR_POXChange_Save_FPOOrderFinance()
        {
            this.FPriceListId = new NumberField();
            this.FDiscountListId = new NumberField();
            this.FSettleCurrId = new NumberField();
            this.FLocalCurrId = new NumberField();
            this.FExchangeTypeId = new NumberField();
            this.FPayConditionId = new NumberField();
            this.FSettleModeId = new NumberField();
        }
        public int FEntryId { get; set; }
        public string FBillCost { get; set; }
        public string FBillAmount { get; set; }
        public string FBillAllAmount { get; set; }
        public NumberField FPriceListId { get; set; }
        public NumberField FDiscountListId { get; set; }
        public NumberField FSettleCurrId { get; set; }
        public string FBillTaxAmount { get; set; }
        public string FPriceTimePoint { get; set; }
        public NumberField FLocalCurrId { get; set; }
        public string FBillAmount_LC { get; set; }
        public string FBillTaxAmount_LC { get; set; }
        public string FBillAllAmount_LC { get; set; }
        public NumberField FExchangeTypeId { get; set; }
        /// <summary>
        /// As a double, this rate is copied by value in Clone, so changing it on a copy never
        /// reaches the original.
        /// </summary>
        public double FExchangeRate { get; set; }
        public NumberField FPayConditionId { get; set; }
        public string FPayAdvanceBillId { get; set; }
        public string FIsIncludedTax { get; set; }
        public NumberField FSettleModeId { get; set; }
        public string FPreMatchAmountFor { get; set; }
        public string FSEPSETTLE { get; set; }
        public string FPAYADVANCEAMOUNT { get; set; }
        public double FSupToOderExchangeBusRate { get; set; }
        public string FFOCUSSETTLEORGID { get; set; }
        public string FISPRICEEXCLUDETAX { get; set; }
        public string FDepositRatio { get; set; }
        public string FDeposit { get; set; }
        public string FRelateDeposit { get; set; }
        public string FAPPLYRELATEDEPOSIT { get; set; }
        public string FRelateRefundDeposit { get; set; }
        public string FPKIdX_F { get; set; }
        public string FPARTOFENTRYIDS { get; set; }
    }

    /// <summary>
    /// All members are an int and strings, so the plain MemberwiseClone below gives an independent
    /// copy and the empty constructor has nothing to set up.
    /// </summary>
    public class PUR_POXChange_Save_FPOOrderClause : ICloneable
    {
        public System.Object Clone()
        {
            return this.MemberwiseClone();
        }
        
        public PUR_POXChange_Save_FPOOrderClause()
        {
        }
        public int FEntryID { get; set; }
        public string FClauseDesc { get; set; }
        public string FClauseId { get; set; }
        public string FClauseName { get; set; }
        public string FClauseType { get; set; }
        public string FClauseContent { get; set; }
        public string FPKIDX_C { get; set; }
    }

    /// <summary>
    /// Entry row with ten NumberField properties. Quantities are int, prices and rates are double,
    /// and most amounts are strings. Only the NumberField properties need explicit copying in
    /// Clone.
    /// </summary>
    public class PUR_POXChange_Save_FPOOrderEntry : ICloneable
    {
        /// <summary>
        /// Shallow copy first, then each of the ten NumberField properties is replaced with its own
        /// Clone result. A property added as NumberField must be added here and in the constructor,
        /// or the copy will share it or Clone will throw.
        /// </summary>
        public System.Object Clone()
        {
            PUR_POXChange_Save_FPOOrderEntry varCopy = (PUR_POXChange_Save_FPOOrderEntry)this.MemberwiseClone();
            // Each line dereferences the original's property, so none of these ten may be null
            // when Clone is called.
            varCopy.FMaterialId = (NumberField)this.FMaterialId.Clone();
            varCopy.FBomId = (NumberField)this.FBomId.Clone();
            varCopy.FUnitId = (NumberField)this.FUnitId.Clone();
            varCopy.FPriceUnitId = (NumberField)this.FPriceUnitId.Clone();
            varCopy.FTaxCombination = (NumberField)this.FTaxCombination.Clone();
            varCopy.FLot = (NumberField)this.FLot.Clone();
            varCopy.FChargeProjectID = (NumberField)this.FChargeProjectID.Clone();
            varCopy.FReceiveDeptId = (NumberField)this.FReceiveDeptId.Clone();
            varCopy.FSetPriceUnitID = (NumberField)this.FSetPriceUnitID.Clone();
            varCopy.FStockUnitID = (NumberField)this.FStockUnitID.Clone();
            return varCopy;
        }
        
        /// <summary>
        /// Creates all ten NumberField properties. Quantity properties such as FQty start at 0 and
        /// strings start null, so an unfilled numeric field cannot be told apart from an explicit
        /// zero.
        /// </summary>
        public PUR_POXChange_Save_FPOOrderEntry()
        {
            this.FMaterialId = new NumberField();
            this.FBomId = new NumberField();
            this.FUnitId = new NumberField();
            this.FPriceUnitId = new NumberField();
            this.FTaxCombination = new NumberField();
            this.FLot = new NumberField();
            this.FChargeProjectID = new NumberField();
            this.FReceiveDeptId = new NumberField();
            this.FSetPriceUnitID = new NumberField();
            this.FStockUnitID = new NumberField();
        }
        public int FEntryID { get; set; }
        public NumberField FMaterialId { get; set; }
        /// <summary>
        /// Being an int, FQty holds only whole numbers; an assigned value is stored as given, with
        /// no range check here.
        /// </summary>
        public int FQty { get; set; }
        /// <summary>
        /// FPrice and the neighbouring rate and price fields are doubles. FEntryAmount and
        /// FAllAmount that follow are strings, so this class does not keep amounts in step with
        /// price times quantity.
        /// </summary>
        public double FPrice { get; set; }
        public double FEntryDiscountRate { get; set; }
        public double FEntryTaxRate { get; set; }
        public double FTaxNetPrice { get; set; }
        public string FEntryAmount { get; set; }
        public string FAllAmount { get; set; }
        public int FEntryDiscount { get; set; }
        public string FEntryNote { get; set; }
        public int FReceiveQty { get; set; }
        public int FStockInQty { get; set; }
        public int FInvoiceQty { get; set; }
        public string FInvoiceAmount { get; set; }
        public string FPayAmount { get; set; }
        public string FPriceCoefficient { get; set; }
        public int FPriceUnitQty { get; set; }
        public string FRequireDeptId { get; set; }
        public int FRequireStaffId { get; set; }
        public string FLocationId { get; set; }
        public string FLocationAddress { get; set; }
        public string FDeliveryControl { get; set; }
        public string FDeliveryBeforeDays { get; set; }
        public string FDeliveryDelayDays { get; set; }
        public string FTimeControl { get; set; }
        public string FMaterialName { get; set; }
        public string FModel { get; set; }
        public string FMaterialType { get; set; }
        public string FMaterialVersion { get; set; }
        public string FMRPFreezeStatus { get; set; }
        public string FMRPTerminateStatus { get; set; }
        public string FMRPCloseStatus { get; set; }
        public string FSupplierLot { get; set; }
        public int FRemainReceiveQty { get; set; }
        public int FRemainStockINQty { get; set; }
        public double FTaxPrice { get; set; }
        public string FEntryTaxAmount { get; set; }
        public string FFreezerId { get; set; }
        public string FFreezeDate { get; set; }
        public string FTerminaterId { get; set; }
        public string FTerminateDate { get; set; }
        public string FReceiveOrgId { get; set; }
        public string FRequireOrgId { get; set; }
        public string FRowCost { get; set; }
        public string FEntryPayOrgId { get; set; }
        public string FEntrySettleOrgId { get; set; }
        public string FProcesser { get; set; }
        public double FSysPrice { get; set; }
        public double FUpPrice { get; set; }
        public double FDownPrice { get; set; }
        public string FBillDisApportion { get; set; }
        public string FPlanConfirm { get; set; }
        public NumberField FBomId { get; set; }
        public int FMrbQty { get; set; }
        public string FChangeFlag { get; set; }
        public string FAmount_LC { get; set; }
        public string FAllAmount_LC { get; set; }
        public string FTaxAmount_LC { get; set; }
        public int FBaseAPJoinQty { get; set; }
        public string FDeliveryStockStatus { get; set; }
        public NumberField FUnitId { get; set; }
        public NumberField FPriceUnitId { get; set; }
        public string FBaseUnitId { get; set; }
        public int FBASEMRBQTY { get; set; }
        public int FBASERECEIVEQTY { get; set; }
        public int FBASESTOCKINQTY { get; set; }
        public int FJOINQTY { get; set; }
        public int FBaseJoinQty { get; set; }
        public string FAuxPropId { get; set; }
        public string FContractNo { get; set; }
        public string FReqTraceNo { get; set; }
        public string FSrcBillTypeId { get; set; }
        public string FSrcBillNo { get; set; }
        public NumberField FTaxCombination { get; set; }
        public NumberField FLot { get; set; }
        public int FDeliveryMaxQty { get; set; }
        public int FDeliveryMinQty { get; set; }
        public string FLocation { get; set; }
        public string FDeliveryLastDate { get; set; }
        public string FDeliveryEarlyDate { get; set; }
        public int FBaseDeliveryMaxQty { get; set; }
        public int FBaseDeliveryMinQty { get; set; }
        public int FBaseUnitQty { get; set; }
        public int FInventoryQty { get; set; }
        public string FMaterialDesc { get; set; }
        public string FProductType { get; set; }
        public int FCOPYENTRYID { get; set; }
        public string FRowId { get; set; }
        public string FParentRowId { get; set; }
        public string FGroup { get; set; }
        public int FBASECHECKRETQTY { get; set; }
        public int FBASESTOCKRETQTY { get; set; }
        public int FCHECKRETQTY { get; set; }
        public int FSTOCKRETQTY { get; set; }
        public string FBFLowId { get; set; }
        public string FSupMatId { get; set; }
        public string FSupMatName { get; set; }
        public string FIsInventory { get; set; }
        public string FEntrySettleModeId { get; set; }
        public string FDeliveryDate { get; set; }
        public string FMtoNo { get; set; }
        public string FGiveAway { get; set; }
        public string FCentSettleOrgId { get; set; }
        public string FDispSettleOrgId { get; set; }
        public string FAPJoinAmount { get; set; }
        public NumberField FChargeProjectID { get; set; }
        public NumberField FReceiveDeptId { get; set; }
        public double FMaxPrice { get; set; }
        public double FMinPrice { get; set; }
        public string FIsStock { get; set; }
        public int FConsumeSumQty { get; set; }
        public int FBaseConsumeSumQty { get; set; }
        public int FBaseSalJoinQty { get; set; }
        public int FSalJoinQty { get; set; }
        public int FNetOrderEntryId { get; set; }
        public int FPriceBaseQty { get; set; }
        public NumberField FSetPriceUnitID { get; set; }
        public string FSalUnitID { get; set; }
        public int FSalQty { get; set; }
        public int FSalBaseQty { get; set; }
        public NumberField FStockUnitID { get; set; }
        public int FStockQty { get; set; }
        public int FStockBaseQty { get; set; }
        public string FSRCBIZUNITID { get; set; }
        public string FPurBaseNum { get; set; }
        public string FStockBaseDen { get; set; }
        public int FSTOCKJOINBASEQTY { get; set; }
        public int FStockBaseSalJoinQty { get; set; }
        public int FStockBaseAPJoinQty { get; set; }
        public int FSTOCKBASESTOCKINQTY { get; set; }
        public string FPriceListEntry { get; set; }
        public string FSubOrgId { get; set; }
        public string FIsQuota { get; set; }
        public string FDEMANDTYPE { get; set; }
        public string FDEMANDBILLNO { get; set; }
        public string FDEMANDBILLENTRYSEQ { get; set; }
        public int FDEMANDBILLENTRYID { get; set; }
        public string FRowType { get; set; }
        public string FPARENTMATID { get; set; }
        public string FPARENTBOMID { get; set; }
        public int FPriceDiscount { get; set; }
        public int FPRILSTENTRYID { get; set; }
        public string FBarcode { get; set; }
        public string FBranchId { get; set; }
        public int FBASEFINAPQTY { get; set; }
        public int FBASECHECKCUTPAYQTY { get; set; }
        public string FContractNumber { get; set; }
        public string FPKIDX { get; set; }
        /// <summary>
        /// These three trailing properties are strings, unlike the int FQty and double FPrice and
        /// FTaxPrice above, so each stores its own text independently of those fields.
        /// </summary>
        public string FQtyX { get; set; }
        public string FPriceX { get; set; }
        public string FTaxPriceX { get; set; }
    }

    /// <summary>
    /// Delivery plan row with only int and string members. MemberwiseClone alone yields an
    /// independent copy.
    /// </summary>
    public class PUR_POXChange_Save_FEntryDeliveryPlan : ICloneable
    {
        public System.Object Clone()
        {
            return this.MemberwiseClone();
        }
        
        public PUR_POXChange_Save_FEntryDeliveryPlan()
        {
        }
        /// <summary>
        /// Quantities here are ints that default to 0, and the class does not check plan, committed
        /// and remaining values against each other.
        /// </summary>
        public int FDetailId { get; set; }
        public int FDeliCommitQty { get; set; }
        public int FDeliRemainQty { get; set; }
        public int FPlanQty { get; set; }
        public string FELocationId { get; set; }
        public string FELocationAddress { get; set; }
        public int FBasePlanQty { get; set; }
        public int FBaseDeliCommitQty { get; set; }
        public int FBaseDeliRemainQty { get; set; }
        public string FPlanUnitID { get; set; }
        public string FPlanBaseUnitID { get; set; }
        public string FDeliveryDate_Plan { get; set; }
        public string FSUPPLIERDELIVERYDATE { get; set; }
        public string FTRLT { get; set; }
        public string FPREARRIVALDATE { get; set; }
        public int FConfirmDeliQty { get; set; }
        public string FConfirmDeliDate { get; set; }
        public string FConfirmInfo { get; set; }
        public string FELocation { get; set; }
        public string FPKIDX_D { get; set; }
    }

    /// <summary>
    /// Here FTaxRate is a double while the tax amounts stay strings. Any converter fed both this
    /// type and the string-rate tax rows in the PUR_MRB types must handle both representations.
    /// </summary>
    public class PUR_POXChange_Save_FTaxDetailSubEntity : ICloneable
    {
        /// <summary>
        /// Every member is a value type or string, so a shallow copy is already independent.
        /// </summary>
        public System.Object Clone()
        {
            return this.MemberwiseClone();
        }
        
        public PUR_POXChange_Save_FTaxDetailSubEntity()
        {
        }
        public int FDetailID { get; set; }
        public string FTaxRateId { get; set; }
        public double FTaxRate { get; set; }
        public string FTaxAmount { get; set; }
        public string FCostPercent { get; set; }
        public string FCostAmount { get; set; }
        public string FVAT { get; set; }
        public string FSellerWithholding { get; set; }
        public string FBuyerWithholding { get; set; }
    }
    
    /// <summary>
    /// Installment row mixing int quantities, double rate and price, and string amounts and dates.
    /// It has no reference-type members besides strings, so MemberwiseClone suffices.
    /// </summary>
    public class PUR_POXChange_Save_FIinstallment : ICloneable
    {
        public System.Object Clone()
        {
            return this.MemberwiseClone();
        }
        
        public PUR_POXChange_Save_FIinstallment()
        {
        }
        public int FENTRYID { get; set; }
        public string FYFDATE { get; set; }
        public string FYFAMOUNT { get; set; }
        public string FYFRATIO { get; set; }
        public string FACTUALAMOUNT { get; set; }
        public string FISPREPAYMENT { get; set; }
        public string FRelBillNo { get; set; }
        public string FRemarks { get; set; }
        /// <summary>
        /// As a double, FinsPayAdvanceRate defaults to 0 and is copied by value. The advance and
        /// prepaid amounts after it are strings that this class does not derive from the rate.
        /// </summary>
        public double FinsPayAdvanceRate { get; set; }
        public string FInsPayAdvanceAmount { get; set; }
        public string FInsPrepaidAmount { get; set; }
        public string FAPPLYAMOUNT { get; set; }
        public string FPayJoinAmount { get; set; }
        public string FPayMaterialId { get; set; }
        public string FPayMaterialName { get; set; }
        public string FMATERIALSEQ { get; set; }
        public string FPURCHASEORDERNO { get; set; }
        /// <summary>
        /// FOrderEntryId is an int that defaults to 0, and nothing in the class checks it against
        /// any entry row's FEntryID.
        /// </summary>
        public int FOrderEntryId { get; set; }
        public int FPayPlanQty { get; set; }
        public double FPayPlanPrice { get; set; }
        public string FPAYPLANPRICEUNITID { get; set; }
        public int FBasePayPlanQty { get; set; }
        public int FAppliedQty { get; set; }
        public int FActualPayQty { get; set; }
        public string FBasePriceUnit { get; set; }
        public string FPKIDX_R { get; set; }
    }

}
