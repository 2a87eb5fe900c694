using System;

namespace Kingdee.AlleTra.BO.SC.CG
{
        /// <summary>
        /// One link row tying an order entry back to its upstream bill, table and conversion rule.
        /// It holds only strings and ints, so each instance can be copied flat.
        /// </summary>
        public class PUR_POXChange_Save_FPOOrderEntry_Link : ICloneable
    {
            /// <summary>
            /// The copy shares no mutable state with the source. Every property is either a value
            /// type or an immutable string.
            /// </summary>
            public object Clone()
            {
                // MemberwiseClone copies the ints by value and the string references as they are.
                // Adding any mutable reference member later would require copying it explicitly
                // here.
                return this.MemberwiseClone();
            }

            /// <summary>
            /// 关系ID
            /// </summary>
            public  string FLinkId { get; set; }

            /// <summary>
            /// 本次流程ID
            /// </summary>
            public  string FPOOrderEntry_Link_FFlowId { get; set; }

            /// <summary>
            /// 本次流程行ID
            /// </summary>
            public  string FPOOrderEntry_Link_FFlowLineId { get; set; }

            /// <summary>
            /// 转换规则ID
            /// </summary>
            public  string FPOOrderEntry_Link_FRuleId { get; set; }

            /// <summary>
            /// 上游表ID
            /// </summary>
            public  string FPOOrderEntry_Link_FSTableId { get; set; }

            /// <summary>
            /// 上游表名
            /// </summary>
            public  string FPOOrderEntry_Link_FSTableName { get; set; }

            /// <summary>
            /// 上游单据内码
            /// </summary>
            public  string FPOOrderEntry_Link_FSBillId { get; set; }

            /// <summary>
            /// 上游内码
            /// </summary>
            public  string FPOOrderEntry_Link_FSId { get; set; }

            /// <summary>
            /// 本次转换基本单位换算率
            /// </summary>
            public  string FPOOrderEntry_Link_FBaseUnitQtyOld { get; set; }

            /// <summary>
            /// 上次转换基本单位换算率
            /// </summary>
            public  int FPOOrderEntry_Link_FBaseUnitQty { get; set; }

            /// <summary>
            /// 本次转换库存单位换算率
            /// </summary>
            public  string FPOOrderEntry_Link_FStockBaseQtyOld { get; set; }

            /// <summary>
            /// 上次转换库存单位换算率
            /// </summary>
            public  int FPOOrderEntry_Link_FStockBaseQty { get; set; }

            /// <summary>
            /// 本次转换销售单位换算率
            /// </summary>
            public  string FPOOrderEntry_Link_FSalBaseQtyOld { get; set; }

            /// <summary>
            /// 上次转换销售单位换算率
            /// </summary>
            public  int FPOOrderEntry_Link_FSalBaseQty { get; set; }

    }
}
