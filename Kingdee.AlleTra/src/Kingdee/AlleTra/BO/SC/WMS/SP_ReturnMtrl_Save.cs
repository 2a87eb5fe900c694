/*
 * Defines the single and batch save request shapes for SP_ReturnMtrl bills: a header with
 * NumberField references and entry rows, the entry row, a serial-number row and a link row. Header
 * and entry constructors give every NumberField and FEntity an instance, and both Clone methods
 * rely on that by calling Clone on each NumberField. A cloned header gets an empty FEntity, so
 * rows are cloned and added one at a time. SP_ReturnMtrl_Save holds one header in Model, and
 * SP_ReturnMtrl_BatchSave holds a collection of them.
 */
namespace Kingdee.AlleTra.BO.SC.WMS
{
    public class SP_ReturnMtrl_Save_FBillHead : System.ICloneable
    {
        /// <summary>
        /// Clone calls Clone on each of these seven NumberField properties, so setting any to null
        /// afterwards makes Clone throw NullReferenceException.
        /// </summary>
        public SP_ReturnMtrl_Save_FBillHead()
        {
            FBillType = new Kingdee.AlleTra.BO.pub.NumberField();
            FStockOrgId = new Kingdee.AlleTra.BO.pub.NumberField();
            FCurrId = new Kingdee.AlleTra.BO.pub.NumberField();
            FOwnerId0 = new Kingdee.AlleTra.BO.pub.NumberField();
            FPrdOrgId = new Kingdee.AlleTra.BO.pub.NumberField();
            FWorkShopId = new Kingdee.AlleTra.BO.pub.NumberField();
            FTransferBizTypeId = new Kingdee.AlleTra.BO.pub.NumberField();
            FEntity = new System.Collections.ObjectModel.ObservableCollection<SP_ReturnMtrl_Save_FEntity>();
        }

        /// <summary>
        /// MemberwiseClone copies FID, and shares the FDate, FOwnerTypeId0, FBizType and hid
        /// strings. The seven NumberField properties, FWorkShopId among them, are then replaced by
        /// their own clones.
        /// </summary>
        public object Clone()
        {
            SP_ReturnMtrl_Save_FBillHead r = (SP_ReturnMtrl_Save_FBillHead)this.MemberwiseClone();
            r.FBillType = (Kingdee.AlleTra.BO.pub.NumberField)this.FBillType.Clone();
            r.FStockOrgId = (Kingdee.AlleTra.BO.pub.NumberField)this.FStockOrgId.Clone();
            r.FCurrId = (Kingdee.AlleTra.BO.pub.NumberField)this.FCurrId.Clone();
            r.FOwnerId0 = (Kingdee.AlleTra.BO.pub.NumberField)this.FOwnerId0.Clone();
            r.FPrdOrgId = (Kingdee.AlleTra.BO.pub.NumberField)this.FPrdOrgId.Clone();
            r.FWorkShopId = (Kingdee.AlleTra.BO.pub.NumberField)this.FWorkShopId.Clone();
            r.FTransferBizTypeId = (Kingdee.AlleTra.BO.pub.NumberField)this.FTransferBizTypeId.Clone();
            // Rows are not copied: a head with 2 rows clones to a head with 0, and adding rows to
            // the clone leaves the source's FEntity unchanged.
            r.FEntity = new System.Collections.ObjectModel.ObservableCollection<SP_ReturnMtrl_Save_FEntity>();
            return r;
        }

        public int FID { get; set; }
        public Kingdee.AlleTra.BO.pub.NumberField FBillType { get; set; }
        public string FDate { get; set; }
        public Kingdee.AlleTra.BO.pub.NumberField FStockOrgId { get; set; }
        public Kingdee.AlleTra.BO.pub.NumberField FCurrId { get; set; }
        public string FOwnerTypeId0 { get; set; }
        public Kingdee.AlleTra.BO.pub.NumberField FOwnerId0 { get; set; }
        public Kingdee.AlleTra.BO.pub.NumberField FPrdOrgId { get; set; }
        public Kingdee.AlleTra.BO.pub.NumberField FWorkShopId { get; set; }
        public Kingdee.AlleTra.BO.pub.NumberField FTransferBizTypeId { get; set; }
        public string FBizType { get; set; }
        public string hid { get; set; }
        public System.Collections.ObjectModel.ObservableCollection<SP_ReturnMtrl_Save_FEntity> FEntity { get; set; }
    }
    /// <summary>
    /// One entry row of a return bill. FProductId and FReturnReason are NumberField references
    /// here, unlike the string FProductId of the in-stock and out-stock rows, giving twelve
    /// reference fields in all.
    /// </summary>
    public class SP_ReturnMtrl_Save_FEntity : System.ICloneable
    {
        /// <summary>
        /// All twelve NumberField properties are created, so Clone, which clones every one of them,
        /// works on a freshly built row.
        /// </summary>
        public SP_ReturnMtrl_Save_FEntity()
        {
            FMaterialId = new Kingdee.AlleTra.BO.pub.NumberField();
            FUnitID = new Kingdee.AlleTra.BO.pub.NumberField();
            FStockId = new Kingdee.AlleTra.BO.pub.NumberField();
            FStockUnitId = new Kingdee.AlleTra.BO.pub.NumberField();
            FBaseUnitId = new Kingdee.AlleTra.BO.pub.NumberField();
            FOwnerId = new Kingdee.AlleTra.BO.pub.NumberField();
            FParentOwnerId = new Kingdee.AlleTra.BO.pub.NumberField();
            FKeeperId = new Kingdee.AlleTra.BO.pub.NumberField();
            FStockStatusId = new Kingdee.AlleTra.BO.pub.NumberField();
            FProductId = new Kingdee.AlleTra.BO.pub.NumberField();
            FReturnReason = new Kingdee.AlleTra.BO.pub.NumberField();
            FLot = new Kingdee.AlleTra.BO.pub.NumberField();
        }
        /// <summary>
        /// MemberwiseClone copies FEntryID, the quantities, FIsAffectCost and the strings such as
        /// FReturnType and FMtoNo. Each NumberField, including FParentOwnerId and FReturnReason, is
        /// then cloned, so edits to the copy's references stay on the copy.
        /// </summary>
        public object Clone()
        {
            SP_ReturnMtrl_Save_FEntity r = (SP_ReturnMtrl_Save_FEntity)this.MemberwiseClone();
            r.FMaterialId = (Kingdee.AlleTra.BO.pub.NumberField)this.FMaterialId.Clone();
            r.FUnitID = (Kingdee.AlleTra.BO.pub.NumberField)this.FUnitID.Clone();
            r.FStockId = (Kingdee.AlleTra.BO.pub.NumberField)this.FStockId.Clone();
            r.FStockUnitId = (Kingdee.AlleTra.BO.pub.NumberField)this.FStockUnitId.Clone();
            r.FBaseUnitId = (Kingdee.AlleTra.BO.pub.NumberField)this.FBaseUnitId.Clone();
            r.FOwnerId = (Kingdee.AlleTra.BO.pub.NumberField)this.FOwnerId.Clone();
            r.FParentOwnerId = (Kingdee.AlleTra.BO.pub.NumberField)this.FParentOwnerId.Clone();
            r.FKeeperId = (Kingdee.AlleTra.BO.pub.NumberField)this.FKeeperId.Clone();
            r.FStockStatusId = (Kingdee.AlleTra.BO.pub.NumberField)this.FStockStatusId.Clone();
            r.FProductId = (Kingdee.AlleTra.BO.pub.NumberField)this.FProductId.Clone();
            r.FReturnReason = (Kingdee.AlleTra.BO.pub.NumberField)this.FReturnReason.Clone();
            r.FLot = (Kingdee.AlleTra.BO.pub.NumberField)this.FLot.Clone();
            return r;
        }
        public int FEntryID { get; set; }
        public Kingdee.AlleTra.BO.pub.NumberField FMaterialId { get; set; }
        public Kingdee.AlleTra.BO.pub.NumberField FUnitID { get; set; }
        /// <summary>
        /// Quantities pair by name with units: FAPPQty and FQty with FUnitID, FStockQty with
        /// FStockUnitId, and FBaseAppQty and FBaseQty with FBaseUnitId. Nothing here converts
        /// between them.
        /// </summary>
        public double FAPPQty { get; set; }
        public double FQty { get; set; }
        public string FReturnType { get; set; }
        public Kingdee.AlleTra.BO.pub.NumberField FReturnReason { get; set; }
        public Kingdee.AlleTra.BO.pub.NumberField FStockId { get; set; }
        public string FMtoNo { get; set; }
        public Kingdee.AlleTra.BO.pub.NumberField FProductId { get; set; }
        public string FProductNo { get; set; }
        public bool FIsAffectCost { get; set; }
        public Kingdee.AlleTra.BO.pub.NumberField FStockUnitId { get; set; }
        public double FStockQty { get; set; }
        public Kingdee.AlleTra.BO.pub.NumberField FBaseUnitId { get; set; }
        public double FBaseAppQty { get; set; }
        public double FBaseQty { get; set; }
        /// <summary>
        /// Owner, parent owner and keeper each pair a type-id string with a NumberField. The two
        /// halves are set independently and never checked against each other.
        /// </summary>
        public string FOwnerTypeId { get; set; }
        public Kingdee.AlleTra.BO.pub.NumberField FOwnerId { get; set; }
        public string FParentOwnerTypeId { get; set; }
        public Kingdee.AlleTra.BO.pub.NumberField FParentOwnerId { get; set; }
        public string FKeeperTypeId { get; set; }
        public Kingdee.AlleTra.BO.pub.NumberField FKeeperId { get; set; }
        public Kingdee.AlleTra.BO.pub.NumberField FStockStatusId { get; set; }
        public Kingdee.AlleTra.BO.pub.NumberField FLot { get; set; }
    }

    /// <summary>
    /// Its constructor sets FSerialNote, FSerialNo and FSerialId to empty strings, so a fresh row
    /// has no null strings, and FDetailID starts at 0.
    /// </summary>
    public class SP_ReturnMtrl_Save_FSerialSubEntity
    {
        public int FDetailID { get; set; }
        public string FSerialNo { get; set; }
        public string FSerialId { get; set; }
        public string FSerialNote { get; set; }
        public SP_ReturnMtrl_Save_FSerialSubEntity()
        {
            FSerialNote = string.Empty;
            FSerialNo = string.Empty;
            FSerialId = string.Empty;
        }
    }
    /// <summary>
    /// Its old and new base quantities are doubles that start at 0, while its id fields are strings
    /// that start as null. It has no Clone.
    /// </summary>
    public class SP_ReturnMtrl_Save_FEntity_Link
    {
        public string FLinkId { get; set; }
        public string FEntity_Link_FFlowId { get; set; }
        public string FEntity_Link_FFlowLineId { get; set; }
        public string FEntity_Link_FRuleId { get; set; }
        public string FEntity_Link_FSTableId { get; set; }
        public string FEntity_Link_FSTableName { get; set; }
        public string FEntity_Link_FSBillId { get; set; }
        public string FEntity_Link_FSId { get; set; }
        public double FEntity_Link_FBaseQtyOld { get; set; }
        public double FEntity_Link_FBaseQty { get; set; }
        public SP_ReturnMtrl_Save_FEntity_Link()
        {
        }
    }
    /// <summary>
    /// Single request: Model is one header created up front, and stays non-null unless a caller
    /// replaces it.
    /// </summary>
    public class SP_ReturnMtrl_Save : Kingdee.AlleTra.BO.pub.StdHeaderFormSave
    {
        public SP_ReturnMtrl_Save_FBillHead Model { get; set; }

        public SP_ReturnMtrl_Save()
        {
            Model = new SP_ReturnMtrl_Save_FBillHead();
        }
    }
    /// <summary>
    /// Batch request: Model begins empty and takes any number of headers, each with its own rows.
    /// </summary>
    public class SP_ReturnMtrl_BatchSave : Kingdee.AlleTra.BO.pub.StdHeaderFormSave
    {
        public System.Collections.ObjectModel.ObservableCollection<SP_ReturnMtrl_Save_FBillHead> Model { get; set; }

        public SP_ReturnMtrl_BatchSave()
        {
            Model = new System.Collections.ObjectModel.ObservableCollection<SP_ReturnMtrl_Save_FBillHead>();
        }
    }
}
