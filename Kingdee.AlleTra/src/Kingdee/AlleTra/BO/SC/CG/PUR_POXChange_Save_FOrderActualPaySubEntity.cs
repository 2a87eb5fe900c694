using System;

namespace Kingdee.AlleTra.BO.SC.CG
{
        /// <summary>
        /// One payment-application row attached to a purchase order change. Every property is a
        /// value type or a string, so a memberwise copy is already independent of the source.
        /// </summary>
        public class PUR_POXChange_Save_FOrderActualPaySubEntity : ICloneable
    {
            /// <summary>
            /// Returns a separate row: changing an int or reassigning a string on the copy leaves
            /// this row untouched. Strings are immutable, so sharing the same string references
            /// cannot leak edits between the two.
            /// </summary>
            public object Clone()
            {
                // A shallow copy is enough here because the class holds no mutable reference-type
                // members. If a collection or a field object is ever added, it must be copied here
                // as well, or the copy will share it.
                return this.MemberwiseClone();
            }

            /// <summary>
            /// 内码
            /// </summary>
            public  int FDetailID { get; set; }

            /// <summary>
            /// 付款申请
            /// </summary>
            public  string FPAYBILLID { get; set; }

            /// <summary>
            /// 付款申请单体
            /// </summary>
            public  string FPAYBILLENTITYID { get; set; }

            /// <summary>
            /// 采购订单
            /// </summary>
            public  string FPOORDERID { get; set; }

            /// <summary>
            /// 付款申请金额
            /// </summary>
            public  string FAmount { get; set; }

            /// <summary>
            /// 预付款用途
            /// </summary>
            public  string FPREAMOUNT { get; set; }

            /// <summary>
            /// 预核销结算组织
            /// </summary>
            public  string FPPSettleOrgId { get; set; }

            /// <summary>
            /// 预核销申请单
            /// </summary>
            public  string FAPPLYBILLNO { get; set; }

            /// <summary>
            /// 预付款单
            /// </summary>
            public  string FPREPAYBillNo { get; set; }

            /// <summary>
            /// 已付款金额
            /// </summary>
            public  string FPAPPLYAMOUNT { get; set; }

            /// <summary>
            /// 参与应付金额
            /// </summary>
            public  string FPPayJoinAmount { get; set; }

            /// <summary>
            /// 售后接口来源分录ID（预处理生成付款申请订单接口备用）
            /// </summary>
            public  string FPKIDX_RE { get; set; }

    }
}
