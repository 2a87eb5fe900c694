/*
 * Holds the request body for batch-saving work-report bills, as the summaries label them. The
 * batch object inherits the shared save options from StdHeaderFormSave and adds a list of bill
 * heads, and each head holds its own entry rows. Heads and rows wrap their coded references in
 * NumberField or UserIdField objects, which their constructors create so none starts null. Cloning
 * a head copies its header values and nested field objects but gives the copy a new empty row
 * list, so code that duplicates a head must add rows to it separately.
 */
using Kingdee.AlleTra.BO.pub;
using Newtonsoft.Json;
using System;

namespace Kingdee.AlleTra.BO.OP.ANA
{
    /// <summary>
    /// Adds only Model to the inherited save options; each element of Model is one bill head with
    /// its rows.
    /// </summary>
    public class BH_Reg_BatchSave : StdHeaderFormSave
    {
        /// <summary>
        /// 模型
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<BH_Reg_Save_FBillHead> Model { get; set; }

        /// <summary>
        /// Model starts as an empty collection rather than null, so heads can be added straight
        /// away.
        /// </summary>
        public BH_Reg_BatchSave()
        {
            Model = new System.Collections.ObjectModel.ObservableCollection<BH_Reg_Save_FBillHead>();
        }
    }

    /// <summary>
    /// 报工保存单据头
    /// </summary>
    public class BH_Reg_Save_FBillHead : ICloneable
    {
        /// <summary>
        /// Creates the nested field objects and the row list, so a new head can be filled in
        /// without null checks.
        /// </summary>
        public BH_Reg_Save_FBillHead()
        {
            FCreatorId = new UserIdField();
            FPrdOrgId = new NumberField();
            FEntity = new System.Collections.ObjectModel.ObservableCollection<BH_Reg_Save_FEntity>();
        }

        public object Clone()
        {
            // MemberwiseClone copies the numbers and strings by value but shares the reference
            // fields, which the next lines replace.
            BH_Reg_Save_FBillHead o = (BH_Reg_Save_FBillHead)this.MemberwiseClone();
            // Each nested field is cloned, so editing the copy's codes leaves the source
            // untouched; this throws if the field was set to null.
            o.FCreatorId = (UserIdField)this.FCreatorId.Clone();
            o.FPrdOrgId = (NumberField)this.FPrdOrgId.Clone();
            // Rows are not copied: the clone gets a new empty list, so it can carry a different
            // set of rows from the source.
            o.FEntity = new System.Collections.ObjectModel.ObservableCollection<BH_Reg_Save_FEntity>();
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
        /// 总产量
        /// </summary>
        public double FSumFProductionhour { get; set; }

        /// <summary>
        /// 分录
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<BH_Reg_Save_FEntity> FEntity { get; set; }

        /// <summary>
        /// Row行号
        /// </summary>
        public string hid { get; set; }
    }

    /// <summary>
    /// 报工保存单据体
    /// </summary>
    public class BH_Reg_Save_FEntity : ICloneable
    {
        public BH_Reg_Save_FEntity()
        {
            FWORKSHOPID = new NumberField();
            FMaterialId = new NumberField();
        }

        public object Clone()
        {
            // After this shallow copy, the workshop and material code objects are replaced with
            // their own clones, so the returned row shares no mutable object with the source.
            BH_Reg_Save_FEntity o = (BH_Reg_Save_FEntity)this.MemberwiseClone();
            o.FWORKSHOPID = (NumberField)this.FWORKSHOPID.Clone();
            o.FMaterialId = (NumberField)this.FMaterialId.Clone();
            return o;
        }

        /// <summary>
        /// 分录ID
        /// </summary>
        public int FEntryID { get; set; }

        /// <summary>
        /// 生产车间ID
        /// </summary>
        public NumberField FWORKSHOPID { get; set; }

        /// <summary>
        /// 产量
        /// </summary>
        public double FProductionhour { get; set; }

        /// <summary>
        /// 生产名称ID
        /// </summary>
        public NumberField FMaterialId { get; set; }

        /// <summary>
        /// 流程卡号
        /// </summary>
        public string FPRODUCTNO { get; set; }

        /// <summary>
        /// 班组计件工资
        /// </summary>
        public double FPieceworkwage { get; set; }
    }
}
