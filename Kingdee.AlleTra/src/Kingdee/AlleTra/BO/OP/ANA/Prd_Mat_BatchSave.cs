/*
 * Holds the request body for batch-saving production material-issue bills, as the summaries label
 * them. The batch object adds a list of bill heads to the inherited save options. Each head
 * references its organization, workshop and warehouse through NumberField codes and owns a list of
 * material rows. Constructors create every nested object, so only strings start null. Cloning a
 * head copies header values and field objects but not the rows, while cloning a row copies its
 * three code objects.
 */
using Kingdee.AlleTra.BO.pub;
using Newtonsoft.Json;
using System;

namespace Kingdee.AlleTra.BO.OP.ANA
{
    /// <summary>
    /// Carries only Model beyond the base-class save flags.
    /// </summary>
    public class Prd_Mat_BatchSave : StdHeaderFormSave
    {
        /// <summary>
        /// 模型
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<Prd_Mat_Save_FBillHead> Model { get; set; }

        public Prd_Mat_BatchSave()
        {
            // Starts empty rather than null so heads can be added immediately.
            Model = new System.Collections.ObjectModel.ObservableCollection<Prd_Mat_Save_FBillHead>();
        }
    }

    /// <summary>
    /// 生产领料单保存单据头
    /// </summary>
    public class Prd_Mat_Save_FBillHead : ICloneable
    {
        public Prd_Mat_Save_FBillHead()
        {
            // Creates the organization, workshop and warehouse code objects and the row list, so
            // none is null on a new head.
            FPrdOrgId = new NumberField();
            FWORKSHOPID = new NumberField();
            FSTOCKID = new NumberField();
            this.FEntity = new System.Collections.ObjectModel.ObservableCollection<Prd_Mat_Save_FEntity>();
        }

        public object Clone()
        {
            // The shallow copy shares the code objects with the source until they are replaced on
            // the following lines.
            Prd_Mat_Save_FBillHead o = (Prd_Mat_Save_FBillHead)this.MemberwiseClone();
            // Each clone call throws if the matching field on the source was set to null.
            o.FPrdOrgId = (NumberField)this.FPrdOrgId.Clone();
            o.FWORKSHOPID = (NumberField)this.FWORKSHOPID.Clone();
            o.FSTOCKID = (NumberField)this.FSTOCKID.Clone();
            // Rows are not carried over: the copy gets an empty list, so its rows must be added
            // separately.
            o.FEntity = new System.Collections.ObjectModel.ObservableCollection<Prd_Mat_Save_FEntity>();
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
        /// 生产组织ID
        /// </summary>
        public NumberField FPrdOrgId { get; set; }

        /// <summary>
        /// 领料车间ID
        /// </summary>
        public NumberField FWORKSHOPID { get; set; }

        /// <summary>
        /// 领料日期
        /// </summary>
        public string FDate { get; set; }

        /// <summary>
        /// 仓库ID
        /// </summary>
        public NumberField FSTOCKID { get; set; }

        /// <summary>
        /// 分录
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<Prd_Mat_Save_FEntity> FEntity { get; set; }

        /// <summary>
        /// Row行号
        /// </summary>
        public string hid { get; set; }
    }

    /// <summary>
    /// 生产领料单保存单据体
    /// </summary>
    public class Prd_Mat_Save_FEntity : ICloneable
    {
        public Prd_Mat_Save_FEntity()
        {
            // The three code objects start with empty codes, so a row can be filled without null
            // checks.
            FParentMaterialId = new NumberField();
            FChildMaterialID = new NumberField();
            FSubUnitID = new NumberField();
        }

        public object Clone()
        {
            // MemberwiseClone copies quantity and the string fields by value, and the next lines
            // replace the shared code objects with clones.
            Prd_Mat_Save_FEntity o = (Prd_Mat_Save_FEntity)this.MemberwiseClone();
            o.FParentMaterialId = (NumberField)this.FParentMaterialId.Clone();
            o.FChildMaterialID = (NumberField)this.FChildMaterialID.Clone();
            o.FSubUnitID = (NumberField)this.FSubUnitID.Clone();
            return o;
        }

        /// <summary>
        /// 计划领料单编码
        /// </summary>
        public string FReqBillNo { get; set; }

        /// <summary>
        /// 生产任务单编码
        /// </summary>
        public string FPMoBillNo { get; set; }

        /// <summary>
        /// 生产名称ID
        /// </summary>
        public NumberField FParentMaterialId { get; set; }

        /// <summary>
        /// 物料名称ID
        /// </summary>
        public NumberField FChildMaterialID { get; set; }

        /// <summary>
        /// 单位ID
        /// </summary>
        public NumberField FSubUnitID { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public double FWipQty { get; set; }

        /// <summary>
        /// 批次
        /// </summary>
        public string FLot { get; set; }
    }
}
