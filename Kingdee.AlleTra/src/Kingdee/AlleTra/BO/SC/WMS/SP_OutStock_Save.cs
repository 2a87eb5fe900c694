/*
 * Defines the save request shapes for SP_OutStock bills: a header with NumberField references and
 * entry rows, the entry row, a serial-number row, a link row, and a batch request whose Model
 * holds many headers. Header and entry constructors give every NumberField and FEntity an
 * instance. Header Clone rebuilds each reference from its FNumber alone and resets FEntity to
 * empty, while entry Clone calls Clone on each NumberField. A cloned head therefore carries no
 * rows, and rows are copied separately. The serial and link rows are plain holders with no Clone.
 */
using System;
using Kingdee.AlleTra.BO.pub;
using Kingdee.AlleTra.BO;
using Kingdee.AlleTra.BO.SC.WMS;

namespace Kingdee.AlleTra.BO.SC.WMS
{
    public class SP_OutStock_Save_FBillHead : System.ICloneable
    {
        /// <summary>
        /// Clone reads FNumber from each of these six NumberField properties, so one set to null
        /// later makes Clone throw NullReferenceException.
        /// </summary>
        public SP_OutStock_Save_FBillHead()
        {
            FBillType = new Kingdee.AlleTra.BO.pub.NumberField();
            FStockOrgId = new Kingdee.AlleTra.BO.pub.NumberField();
            FPrdOrgId = new Kingdee.AlleTra.BO.pub.NumberField();
            FCurrId = new Kingdee.AlleTra.BO.pub.NumberField();
            FOwnerId0 = new Kingdee.AlleTra.BO.pub.NumberField();
            FTransferBizTypeId = new Kingdee.AlleTra.BO.pub.NumberField();
            FEntity = new System.Collections.ObjectModel.ObservableCollection<SP_OutStock_Save_FEntity>();


        }

        /// <summary>
        /// Unlike the entry Clone, this one does not call NumberField.Clone. Each copy is a new
        /// NumberField whose FNumber equals the source's, while its other members keep what the
        /// NumberField constructor gives them. Example: a source FStockOrgId.FNumber of "S1" yields
        /// a distinct FStockOrgId also holding "S1". Setting the clone's value to "S2" leaves the
        /// source at "S1".
        /// </summary>
        public object Clone()
        {
            SP_OutStock_Save_FBillHead r = (SP_OutStock_Save_FBillHead)this.MemberwiseClone();
            r.FBillType = new Kingdee.AlleTra.BO.pub.NumberField() { FNumber = this.FBillType.FNumber };
            r.FStockOrgId = new Kingdee.AlleTra.BO.pub.NumberField() { FNumber = this.FStockOrgId.FNumber };
            r.FPrdOrgId = new Kingdee.AlleTra.BO.pub.NumberField() { FNumber = this.FPrdOrgId.FNumber };
            r.FCurrId = new Kingdee.AlleTra.BO.pub.NumberField() { FNumber = this.FCurrId.FNumber };
            r.FOwnerId0 = new Kingdee.AlleTra.BO.pub.NumberField() { FNumber = this.FOwnerId0.FNumber };
            r.FTransferBizTypeId = new Kingdee.AlleTra.BO.pub.NumberField() { FNumber = this.FTransferBizTypeId.FNumber };
            // A fresh empty collection, so a clone of a head with rows has none and never shares
            // rows with its source.
            r.FEntity = new System.Collections.ObjectModel.ObservableCollection<SP_OutStock_Save_FEntity>();
            return r;
        }
        public int FID { get; set; }
        public Kingdee.AlleTra.BO.pub.NumberField FBillType { get; set; }
        public string FDate { get; set; }
        public Kingdee.AlleTra.BO.pub.NumberField FStockOrgId { get; set; }
        public string FBizType { get; set; }
        public Kingdee.AlleTra.BO.pub.NumberField FPrdOrgId { get; set; }
        public Kingdee.AlleTra.BO.pub.NumberField FCurrId { get; set; }
        public string FOwnerTypeId0 { get; set; }
        public Kingdee.AlleTra.BO.pub.NumberField FOwnerId0 { get; set; }
        public Kingdee.AlleTra.BO.pub.NumberField FTransferBizTypeId { get; set; }
        public System.Collections.ObjectModel.ObservableCollection<SP_OutStock_Save_FEntity> FEntity { get; set; }
        public string hid { get; set; }
    }
    /// <summary>
    /// One entry row of an out-stock bill, with ten NumberField references created in the
    /// constructor and cloned in Clone.
    /// </summary>
    public class SP_OutStock_Save_FEntity : System.ICloneable
    {
        public SP_OutStock_Save_FEntity()
        {
            FMaterialId = new Kingdee.AlleTra.BO.pub.NumberField();
            FUnitID = new Kingdee.AlleTra.BO.pub.NumberField();
            FStockId = new Kingdee.AlleTra.BO.pub.NumberField();
            FWorkShopId1 = new Kingdee.AlleTra.BO.pub.NumberField();
            FOwnerId = new Kingdee.AlleTra.BO.pub.NumberField();
            FStockUnitId = new Kingdee.AlleTra.BO.pub.NumberField();
            FBaseUnitId = new Kingdee.AlleTra.BO.pub.NumberField();
            FStockStatusId = new Kingdee.AlleTra.BO.pub.NumberField();
            FKeeperId = new Kingdee.AlleTra.BO.pub.NumberField();
            FLot = new Kingdee.AlleTra.BO.pub.NumberField();
        }
        /// <summary>
        /// MemberwiseClone carries the quantities, FIsAffectCost and the string fields. Each of the
        /// ten NumberField properties is then replaced by its own Clone result, so copy and source
        /// share no reference object.
        /// </summary>
        public object Clone()
        {
            SP_OutStock_Save_FEntity r = (SP_OutStock_Save_FEntity)this.MemberwiseClone();
            r.FMaterialId = (Kingdee.AlleTra.BO.pub.NumberField)this.FMaterialId.Clone();
            r.FUnitID = (Kingdee.AlleTra.BO.pub.NumberField)this.FUnitID.Clone();
            r.FStockId = (Kingdee.AlleTra.BO.pub.NumberField)this.FStockId.Clone();
            r.FWorkShopId1 = (Kingdee.AlleTra.BO.pub.NumberField)this.FWorkShopId1.Clone();
            r.FOwnerId = (Kingdee.AlleTra.BO.pub.NumberField)this.FOwnerId.Clone();
            r.FStockUnitId = (Kingdee.AlleTra.BO.pub.NumberField)this.FStockUnitId.Clone();
            r.FBaseUnitId = (Kingdee.AlleTra.BO.pub.NumberField)this.FBaseUnitId.Clone();
            r.FStockStatusId = (Kingdee.AlleTra.BO.pub.NumberField)this.FStockStatusId.Clone();
            r.FKeeperId = (Kingdee.AlleTra.BO.pub.NumberField)this.FKeeperId.Clone();
            r.FLot = (Kingdee.AlleTra.BO.pub.NumberField)this.FLot.Clone();
            return r;
        }

        public Kingdee.AlleTra.BO.pub.NumberField FMaterialId { get; set; }
        public string FOutStockType { get; set; }
        public Kingdee.AlleTra.BO.pub.NumberField FUnitID { get; set; }
        /// <summary>
        /// FOutQty, FStockOutQty and FBaseOutQty pair by name with FUnitID, FStockUnitId and
        /// FBaseUnitId. These types only store them and never convert one into another.
        /// </summary>
        public double FOutQty { get; set; }
        public Kingdee.AlleTra.BO.pub.NumberField FStockId { get; set; }
        public Kingdee.AlleTra.BO.pub.NumberField FWorkShopId1 { get; set; }
        public bool FIsAffectCost { get; set; }
        public string FOwnerTypeId { get; set; }
        public Kingdee.AlleTra.BO.pub.NumberField FOwnerId { get; set; }
        public Kingdee.AlleTra.BO.pub.NumberField FStockUnitId { get; set; }
        public double FStockOutQty { get; set; }
        public Kingdee.AlleTra.BO.pub.NumberField FBaseUnitId { get; set; }
        public double FBaseOutQty { get; set; }
        public Kingdee.AlleTra.BO.pub.NumberField FStockStatusId { get; set; }
        public string FKeeperTypeId { get; set; }
        public Kingdee.AlleTra.BO.pub.NumberField FKeeperId { get; set; }
        public string FMtoNo { get; set; }
        public string FProductId { get; set; }
        public string FProductNo { get; set; }
        public Kingdee.AlleTra.BO.pub.NumberField FLot { get; set; }

    }

    /// <summary>
    /// Serial-number row whose FDetailID is a string, unlike the int FDetailID of the in-stock
    /// serial row. All four strings start as null.
    /// </summary>
    public class SP_OutStock_Save_FSerialSubEntity
    {
        public string FDetailID { get; set; }
        public string FSerialNo { get; set; }
        public string FSerialId { get; set; }
        public string FSerialNote { get; set; }
        public SP_OutStock_Save_FSerialSubEntity()
        {
        }
    }
    /// <summary>
    /// Every field is a string, including the old and new base and secondary quantities, so any
    /// numeric meaning is left to whatever reads them. The entry row holds no reference to this
    /// type.
    /// </summary>
    public class SP_OutStock_Save_FEntity_Link
    {
        public string FLinkId { get; set; }
        public string FEntity_Link_FFlowId { get; set; }
        public string FEntity_Link_FFlowLineId { get; set; }
        public string FEntity_Link_FRuleId { get; set; }
        public string FEntity_Link_FSTableId { get; set; }
        public string FEntity_Link_FSTableName { get; set; }
        public string FEntity_Link_FSBillId { get; set; }
        public string FEntity_Link_FSId { get; set; }
        public string FEntity_Link_FBaseOutQtyOld { get; set; }
        public string FEntity_Link_FBaseOutQty { get; set; }
        public string FEntity_Link_FSecOutQtyOld { get; set; }
        public string FEntity_Link_FSecOutQty { get; set; }
        public SP_OutStock_Save_FEntity_Link()
        {
        }
    }
    /// <summary>
    /// Batch request only: Model starts as an empty collection of headers, and each added head
    /// carries its own FEntity rows.
    /// </summary>
    public class SP_OutStock_BatchSave : Kingdee.AlleTra.BO.pub.StdHeaderFormSave
    {
        public System.Collections.ObjectModel.ObservableCollection<SP_OutStock_Save_FBillHead> Model { get; set; }

        public SP_OutStock_BatchSave()
        {
            Model = new System.Collections.ObjectModel.ObservableCollection<SP_OutStock_Save_FBillHead>();
        }
    }
}
