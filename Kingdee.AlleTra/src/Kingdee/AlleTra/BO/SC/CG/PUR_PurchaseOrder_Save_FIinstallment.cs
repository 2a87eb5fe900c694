/*
 * Describes one payment-plan installment of a purchase order, with its list of actual-payment
 * sub-entries, as plain properties for a save request. The installment owns an
 * ObservableCollection of PUR_PurchaseOrder_Save_FOrderActualPaySubEntity rows, created in its
 * constructor. Cloning copies the installment's own values but gives the copy an empty sub-entry
 * list. Each sub-entry clones by a plain memberwise copy.
 */
using System;
using System.Collections.ObjectModel;

namespace Kingdee.AlleTra.BO.SC.CG
{
    public class PUR_PurchaseOrder_Save_FIinstallment : ICloneable
    {
        public Object Clone()
        {
            PUR_PurchaseOrder_Save_FIinstallment cloneBO =	(PUR_PurchaseOrder_Save_FIinstallment)this.MemberwiseClone();
            // Replacing the list after MemberwiseClone stops the copy and the original from
            // sharing one collection, but the sub-entries are not carried over. Example: an
            // installment with three sub-entries clones into one with the same FENTRYID and
            // amounts but zero sub-entries, so a caller that needs them has to clone and add each
            // one.
            cloneBO.FOrderActualPaySubEntity		= new	ObservableCollection<PUR_PurchaseOrder_Save_FOrderActualPaySubEntity>();
            return cloneBO;
        }
        
        public PUR_PurchaseOrder_Save_FIinstallment()
        {
            // Created here so FOrderActualPaySubEntity is non-null after construction and callers
            // can add rows directly. It stays non-null unless a caller assigns null through the
            // setter.
            FOrderActualPaySubEntity = new ObservableCollection<PUR_PurchaseOrder_Save_FOrderActualPaySubEntity>();
        }
        
        /// <summary>
        /// 付款计划FENTRYID
        /// </summary>
        public Int32 FENTRYID { get; set; }
        
        /// <summary>
        /// 约定付款日期
        /// </summary>
        public String FYFDATE { get; set; }
        
        /// <summary>
        /// 约定付款金额
        /// </summary>
        public String FYFAMOUNT { get; set; }
        
        /// <summary>
        /// 付款比例
        /// </summary>
        public String FYFRATIO { get; set; }
        
        /// <summary>
        /// 实际付款金额（单据乘以追加比例）
        /// </summary>
        public String FACTUALAMOUNT { get; set; }
        
        /// <summary>
        /// 是预付款
        /// </summary>
        public String FISPREPAYMENT { get; set; }
        
        /// <summary>
        /// FRelBillNo
        /// </summary>
        public String FRelBillNo { get; set; }
        
        /// <summary>
        /// 备注
        /// </summary>
        public String FRemarks { get; set; }
        
        /// <summary>
        /// A Double, while the neighbouring amount fields are strings, so this rate is held as a
        /// number rather than as text.
        /// </summary>
        public Double FinsPayAdvanceRate { get; set; }
        
        public String FInsPayAdvanceAmount { get; set; }
        
        public String FInsPrepaidAmount { get; set; }
        
        public String FAPPLYAMOUNT { get; set; }
        
        public String FPayJoinAmount { get; set; }
        
        public String FPayMaterialId { get; set; }
        
        public String FPayMaterialName { get; set; }
        
        public String FMATERIALSEQ { get; set; }
        
        public String FPURCHASEORDERNO { get; set; }
        
        /// <summary>
        /// This property and the quantities FPayPlanQty, FBasePayPlanQty, FAppliedQty and
        /// FActualPayQty are Int32, so they hold whole numbers only and cannot store a fractional
        /// quantity.
        /// </summary>
        public Int32 FOrderEntryId { get; set; }
        
        public Int32 FPayPlanQty { get; set; }
        
        /// <summary>
        /// 计划付款价格
        /// </summary>
        public Double FPayPlanPrice { get; set; }
        
        /// <summary>
        /// 计划价格单位
        /// </summary>
        public String FPAYPLANPRICEUNITID { get; set; }
        
        public Int32 FBasePayPlanQty { get; set; }
        
        /// <summary>
        /// 已请款数量
        /// </summary>
        public Int32 FAppliedQty { get; set; }
        
        public Int32 FActualPayQty { get; set; }
        
        public String FBasePriceUnit { get; set; }
        
        
        public ObservableCollection < PUR_PurchaseOrder_Save_FOrderActualPaySubEntity>	 FOrderActualPaySubEntity { get; set; }
        
    }

    /// <summary>
    /// One actual-payment row under an installment. Every property is an Int32 or a string, so the
    /// MemberwiseClone in Clone yields a copy that shares no mutable state with the original.
    /// </summary>
    public class PUR_PurchaseOrder_Save_FOrderActualPaySubEntity : ICloneable
    {
        public Object Clone()
        {
            return this.MemberwiseClone();
        }
        
        public PUR_PurchaseOrder_Save_FOrderActualPaySubEntity()
        {
        }
        
        /// <summary>
        /// 明细ID
        /// </summary>
        public Int32 FDetailID { get; set; }
        
        /// <summary>
        /// FPAYBILLID
        /// </summary>
        public String FPAYBILLID { get; set; }
        
        /// <summary>
        /// FPAYBILLENTITYID
        /// </summary>
        public String FPAYBILLENTITYID { get; set; }
        
        /// <summary>
        /// FPOORDERID
        /// </summary>
        public String FPOORDERID { get; set; }
        
        /// <summary>
        /// 付款金额
        /// </summary>
        public String FAmount { get; set; }
        
        /// <summary>
        /// 预付款
        /// </summary>
        public String FPREAMOUNT { get; set; }
        
        /// <summary>
        /// FPPSettleOrgId
        /// </summary>
        public String FPPSettleOrgId { get; set; }
        
        /// <summary>
        /// FAPPLYBILLNO
        /// </summary>
        public String FAPPLYBILLNO { get; set; }
        
        /// <summary>
        /// FPREPAYBillNo
        /// </summary>
        public String FPREPAYBillNo { get; set; }
        
        /// <summary>
        /// FPAPPLYAMOUNT
        /// </summary>
        public String FPAPPLYAMOUNT { get; set; }
        
        public String FPPayJoinAmount { get; set; }
        
    }
}
