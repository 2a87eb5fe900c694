/*
 * Holds the request body for batch-saving attendance bills, as the summaries label them. A batch
 * object adds a list of bill heads to the inherited save options. Each head holds a creator id, an
 * organization code, headcount and hour totals, and a list of rows. Constructors create all nested
 * objects, and cloning a head copies its header fields but gives the copy an empty row list.
 */
using Kingdee.AlleTra.BO.pub;
using Newtonsoft.Json;
using System;

namespace Kingdee.AlleTra.BO.OP.ANA
{
    public class WH_Reg_BatchSave : StdHeaderFormSave
    {
        public WH_Reg_BatchSave()
        {
            // Model starts empty rather than null, so heads can be added at once.
            Model = new System.Collections.ObjectModel.ObservableCollection<WH_Reg_Save_FBillHead>();
        }

        /// <summary>
        /// 模型
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<WH_Reg_Save_FBillHead> Model { get; set; }
    }

    /// <summary>
    /// 五类出勤保存单据头
    /// </summary>
    public class WH_Reg_Save_FBillHead : ICloneable
    {
        public WH_Reg_Save_FBillHead()
        {
            // Creates the creator and organization field objects and the row list, so a new head
            // can be filled without null checks.
            FCreatorId = new UserIdField();
            FPrdOrgId = new NumberField();
            FEntity = new System.Collections.ObjectModel.ObservableCollection<WH_Reg_Save_FEntity>();
        }

        public object Clone()
        {
            // The shallow copy shares the field objects with the source; the next lines replace
            // them with separate clones.
            WH_Reg_Save_FBillHead o = (WH_Reg_Save_FBillHead)this.MemberwiseClone();
            // Throws if FCreatorId or FPrdOrgId on the source was set to null.
            o.FCreatorId = (UserIdField)this.FCreatorId.Clone();
            o.FPrdOrgId = (NumberField)this.FPrdOrgId.Clone();
            // Rows are not copied: the clone starts with an empty list, so its rows must be added
            // separately.
            o.FEntity = new System.Collections.ObjectModel.ObservableCollection<WH_Reg_Save_FEntity>();
            return o;
        }

        /// <summary>
        /// 单据Id
        /// </summary>
        public int FID { get; set; }

        /// <summary>
        /// 单据编号
        /// </summary>
        public string FBillNo { get; set; }

        /// <summary>
        /// 创建人Id
        /// </summary>
        public UserIdField FCreatorId { get; set; }

        /// <summary>
        /// 制单日期
        /// </summary>
        public string FCreateDate { get; set; }

        /// <summary>
        /// 报工日期
        /// </summary>
        public string FDate { get; set; }

        /// <summary>
        /// 生产组织ID
        /// </summary>
        public NumberField FPrdOrgId { get; set; }

        /// <summary>
        /// 总人数
        /// </summary>
        public int FSumpeople { get; set; }

        /// <summary>
        /// 总工时
        /// </summary>
        public double FSumFProductionhour { get; set; }

        /// <summary>
        /// 分录
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<WH_Reg_Save_FEntity> FEntity { get; set; }

        /// <summary>
        /// Row行号
        /// </summary>
        public string hid { get; set; }
    }
}
