/*
 * Holds the request body for batch-saving piecework wage accounting bills, as the summaries label
 * them. The batch object adds a list of bill heads to the inherited save options. Each head holds
 * a creator id, an organization code, totals and its own list of workshop rows. Constructors
 * create every nested object, so nothing starts null except strings. Cloning a head duplicates the
 * header and its field objects but leaves the copy with no rows.
 */
using Kingdee.AlleTra.BO.pub;
using Newtonsoft.Json;
using System;

namespace Kingdee.AlleTra.BO.OP.ANA
{
    /// <summary>
    /// Only Model is added here; the save flags sent with it come from StdHeaderFormSave's defaults
    /// unless changed.
    /// </summary>
    public class PW_Sal_BatchSave : StdHeaderFormSave
    {
        /// <summary>
        /// 模型
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<PW_Sal_Save_FBillHead> Model { get; set; }

        public PW_Sal_BatchSave()
        {
            // An empty collection, not null, so callers can add heads without creating the list.
            Model = new System.Collections.ObjectModel.ObservableCollection<PW_Sal_Save_FBillHead>();
        }
    }

    /// <summary>
    /// 计件工资核算保存单据头
    /// </summary>
    public class PW_Sal_Save_FBillHead : ICloneable
    {
        public PW_Sal_Save_FBillHead()
        {
            // Creates the creator and organization field objects and the row list, so a new head
            // can be filled without null checks.
            FCreatorId = new UserIdField();
            FPrdOrgId = new NumberField();
            FEntity = new System.Collections.ObjectModel.ObservableCollection<PW_Sal_Save_FEntity>();
        }

        public object Clone()
        {
            // The shallow copy shares the field objects with the source until the next lines
            // replace them.
            PW_Sal_Save_FBillHead o = (PW_Sal_Save_FBillHead)this.MemberwiseClone();
            // Throws if FCreatorId was set to null on the source.
            o.FCreatorId = (UserIdField)this.FCreatorId.Clone();
            o.FPrdOrgId = (NumberField)this.FPrdOrgId.Clone();
            // The clone gets an empty row list rather than the source's rows, so rows must be
            // added to it separately.
            o.FEntity = new System.Collections.ObjectModel.ObservableCollection<PW_Sal_Save_FEntity>();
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
        public System.Collections.ObjectModel.ObservableCollection<PW_Sal_Save_FEntity> FEntity { get; set; }

        /// <summary>
        /// Row行号
        /// </summary>
        public string hid { get; set; }
    }

    /// <summary>
    /// 计件工资核算保存单据体
    /// </summary>
    public class PW_Sal_Save_FEntity : ICloneable
    {
        public PW_Sal_Save_FEntity()
        {
            // Creates both code objects so a new row holds empty codes rather than nulls.
            FWORKSHOPID = new NumberField();
            FMaterialId = new NumberField();
        }

        public object Clone()
        {
            // Numbers and strings are copied by value; the workshop and material codes are then
            // cloned so the row copy shares no mutable object with the source.
            PW_Sal_Save_FEntity o = (PW_Sal_Save_FEntity)this.MemberwiseClone();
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
