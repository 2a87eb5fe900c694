/*
 * Holds the request body for batch-saving outsourcing delivery-notice bills, as the summaries
 * label them. A batch object inherits the shared save options and adds a list of bill heads. Each
 * head references its organization, workshop and supplier through NumberField codes and owns a
 * list of material rows. Every row carries three NumberField codes plus a quantity and a lot.
 * Constructors create all these nested objects, and Clone on a head copies the header with fresh
 * field objects but an empty row list.
 */
using Kingdee.AlleTra.BO.pub;
using Newtonsoft.Json;
using System;

namespace Kingdee.AlleTra.BO.OP.ANA
{
    /// <summary>
    /// The batch object itself carries only Model; all save flags come from the base class.
    /// </summary>
    public class Out_Mat_BatchSave : StdHeaderFormSave
    {
        /// <summary>
        /// 模型
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<Out_Mat_Save_FBillHead> Model { get; set; }

        public Out_Mat_BatchSave()
        {
            // Starts empty rather than null so heads can be added at once.
            Model = new System.Collections.ObjectModel.ObservableCollection<Out_Mat_Save_FBillHead>();
        }
    }

    /// <summary>
    /// 委外发货通知单保存单据头
    /// </summary>
    public class Out_Mat_Save_FBillHead : ICloneable
    {
        /// <summary>
        /// All three code fields and the row list are created here, so a new head has no null
        /// members except its strings.
        /// </summary>
        public Out_Mat_Save_FBillHead()
        {
            FPrdOrgId = new NumberField();
            FWORKSHOPID = new NumberField();
            FSUPPLIERID = new NumberField();
            this.FEntity = new System.Collections.ObjectModel.ObservableCollection<Out_Mat_Save_FEntity>();
        }

        public object Clone()
        {
            // The shallow copy shares the field objects with the source; the next three lines give
            // the copy its own instances.
            Out_Mat_Save_FBillHead o = (Out_Mat_Save_FBillHead)this.MemberwiseClone();
            // Cloning throws if the source field was set to null.
            o.FPrdOrgId = (NumberField)this.FPrdOrgId.Clone();
            o.FWORKSHOPID = (NumberField)this.FWORKSHOPID.Clone();
            o.FSUPPLIERID = (NumberField)this.FSUPPLIERID.Clone();
            // Rows are deliberately left out of the copy: the clone starts with an empty list, so
            // its rows must be added separately.
            o.FEntity = new System.Collections.ObjectModel.ObservableCollection<Out_Mat_Save_FEntity>();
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
        /// 发货日期
        /// </summary>
        public string FDate { get; set; }

        /// <summary>
        /// 供应商ID
        /// </summary>
        public NumberField FSUPPLIERID { get; set; }

        /// <summary>
        /// 分录
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<Out_Mat_Save_FEntity> FEntity { get; set; }

        /// <summary>
        /// Row行号
        /// </summary>
        public string hid { get; set; }
    }

    /// <summary>
    /// 委外发货通知单保存单据体
    /// </summary>
    public class Out_Mat_Save_FEntity : ICloneable
    {
        public Out_Mat_Save_FEntity()
        {
            // Creates the parent material, child material and unit code objects, so each starts
            // with an empty code rather than null.
            FParentMaterialId = new NumberField();
            FChildMaterialID = new NumberField();
            FSubUnitID = new NumberField();
        }

        public object Clone()
        {
            // MemberwiseClone copies quantity and the bill-number and lot strings by value; the
            // three code objects are then cloned so the copy can be edited independently.
            Out_Mat_Save_FEntity o = (Out_Mat_Save_FEntity)this.MemberwiseClone();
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
