/*
 * Defines single and batch save requests for SP_InStock bills: a header with NumberField
 * references and a collection of entry rows, the entry row itself, and a serial-number row.
 * Constructors give every NumberField and FEntity an instance, so a fresh object can be filled in
 * without null checks. Clone on header and entry copies plain values and gives each reference
 * field its own NumberField. A cloned header starts with an empty FEntity, so rows must be cloned
 * and added one by one.
 */
namespace Kingdee.AlleTra.BO.SC.WMS
{
    public class SP_InStock_Save_FBillHead : System.ICloneable
    {
        /// <summary>
        /// Clone below calls Clone on each of these six NumberField properties, so setting one to
        /// null afterwards makes Clone throw NullReferenceException.
        /// </summary>
        public SP_InStock_Save_FBillHead()
        {
            FTransferBizTypeId = new Kingdee.AlleTra.BO.pub.NumberField();
            FStockOrgId = new Kingdee.AlleTra.BO.pub.NumberField();
            FPrdOrgId = new Kingdee.AlleTra.BO.pub.NumberField();
            FOwnerId0 = new Kingdee.AlleTra.BO.pub.NumberField();
            FCurrId = new Kingdee.AlleTra.BO.pub.NumberField();
            FBillType = new Kingdee.AlleTra.BO.pub.NumberField();
            FEntity = new System.Collections.ObjectModel.ObservableCollection<SP_InStock_Save_FEntity>();
        }
        public int FID { get; set; }
        public Kingdee.AlleTra.BO.pub.NumberField FBillType { get; set; }
        public string FDate { get; set; }
        public Kingdee.AlleTra.BO.pub.NumberField FStockOrgId { get; set; }
        public Kingdee.AlleTra.BO.pub.NumberField FPrdOrgId { get; set; }
        public Kingdee.AlleTra.BO.pub.NumberField FCurrId { get; set; }
        public string FOwnerTypeId0 { get; set; }
        public Kingdee.AlleTra.BO.pub.NumberField FOwnerId0 { get; set; }
        public Kingdee.AlleTra.BO.pub.NumberField FTransferBizTypeId { get; set; }
        public System.Collections.ObjectModel.ObservableCollection<SP_InStock_Save_FEntity> FEntity { get; set; }
        public string hid { get; set; }

        /// <summary>
        /// MemberwiseClone copies FID, and shares the FDate, FOwnerTypeId0 and hid strings. Each
        /// NumberField is then swapped for its own clone. For a head with 3 rows, the clone has 0
        /// rows.
        /// </summary>
        public object Clone()
        {
            SP_InStock_Save_FBillHead r = (SP_InStock_Save_FBillHead)this.MemberwiseClone();
            r.FBillType = (Kingdee.AlleTra.BO.pub.NumberField)this.FBillType.Clone();
            r.FCurrId = (Kingdee.AlleTra.BO.pub.NumberField)this.FCurrId.Clone();
            r.FOwnerId0 = (Kingdee.AlleTra.BO.pub.NumberField)this.FOwnerId0.Clone();
            r.FPrdOrgId = (Kingdee.AlleTra.BO.pub.NumberField)this.FPrdOrgId.Clone();
            r.FStockOrgId = (Kingdee.AlleTra.BO.pub.NumberField)this.FStockOrgId.Clone();
            r.FTransferBizTypeId = (Kingdee.AlleTra.BO.pub.NumberField)this.FTransferBizTypeId.Clone();
            // Without this line the clone would share the source's FEntity collection, and a row
            // added to one would appear in both.
            r.FEntity = new System.Collections.ObjectModel.ObservableCollection<SP_InStock_Save_FEntity>();
            return r;
        }

    }
    /// <summary>
    /// One entry row of an in-stock bill, with ten NumberField references created in the
    /// constructor.
    /// </summary>
    public class SP_InStock_Save_FEntity : System.ICloneable
    {
        /// <summary>
        /// Every NumberField that Clone clones is created here, so Clone never meets null on a
        /// freshly built row.
        /// </summary>
        public SP_InStock_Save_FEntity()
        {
            FBaseUnitId = new Kingdee.AlleTra.BO.pub.NumberField();
            FKeeperId = new Kingdee.AlleTra.BO.pub.NumberField();
            FLot = new Kingdee.AlleTra.BO.pub.NumberField();
            FMaterialId = new Kingdee.AlleTra.BO.pub.NumberField();
            FOwnerId = new Kingdee.AlleTra.BO.pub.NumberField();
            FStockId = new Kingdee.AlleTra.BO.pub.NumberField();
            FStockStatusId = new Kingdee.AlleTra.BO.pub.NumberField();
            FStockUnitId = new Kingdee.AlleTra.BO.pub.NumberField();
            FUnitID = new Kingdee.AlleTra.BO.pub.NumberField();
            FWorkShopId1 = new Kingdee.AlleTra.BO.pub.NumberField();
        }
        /// <summary>
        /// MemberwiseClone carries the quantities, FPrice, FIsAffectCost and string fields such as
        /// FMtoNo. All ten NumberField properties are then cloned, so changing the copy's FStockId
        /// object leaves the source row's FStockId alone.
        /// </summary>
        public object Clone()
        {
            SP_InStock_Save_FEntity r = (SP_InStock_Save_FEntity)this.MemberwiseClone();
            r.FMaterialId = (Kingdee.AlleTra.BO.pub.NumberField)this.FMaterialId.Clone();
            r.FBaseUnitId = (Kingdee.AlleTra.BO.pub.NumberField)this.FBaseUnitId.Clone();
            r.FKeeperId = (Kingdee.AlleTra.BO.pub.NumberField)this.FKeeperId.Clone();
            r.FOwnerId = (Kingdee.AlleTra.BO.pub.NumberField)this.FOwnerId.Clone();
            r.FStockId = (Kingdee.AlleTra.BO.pub.NumberField)this.FStockId.Clone();
            r.FStockStatusId = (Kingdee.AlleTra.BO.pub.NumberField)this.FStockStatusId.Clone();
            r.FStockUnitId = (Kingdee.AlleTra.BO.pub.NumberField)this.FStockUnitId.Clone();
            r.FUnitID = (Kingdee.AlleTra.BO.pub.NumberField)this.FUnitID.Clone();
            r.FWorkShopId1 = (Kingdee.AlleTra.BO.pub.NumberField)this.FWorkShopId1.Clone();
            r.FLot = (Kingdee.AlleTra.BO.pub.NumberField)this.FLot.Clone();
            return r;
        }



        public Kingdee.AlleTra.BO.pub.NumberField FMaterialId { get; set; }
        public string FInStockType { get; set; }
        public Kingdee.AlleTra.BO.pub.NumberField FUnitID { get; set; }
        /// <summary>
        /// Quantities pair by name with units: FMustQty and FRealQty with FUnitID, FStockRealQty
        /// with FStockUnitId, FBaseMustQty and FBaseRealQty with FBaseUnitId. These types only
        /// store them and never convert one into another.
        /// </summary>
        public double FMustQty { get; set; }
        public double FRealQty { get; set; }
        public Kingdee.AlleTra.BO.pub.NumberField FStockId { get; set; }
        public Kingdee.AlleTra.BO.pub.NumberField FWorkShopId1 { get; set; }
        public bool FIsAffectCost { get; set; }
        public string FOwnerTypeId { get; set; }
        public Kingdee.AlleTra.BO.pub.NumberField FOwnerId { get; set; }
        public Kingdee.AlleTra.BO.pub.NumberField FStockUnitId { get; set; }
        public double FStockRealQty { get; set; }
        public Kingdee.AlleTra.BO.pub.NumberField FBaseUnitId { get; set; }
        public double FBaseRealQty { get; set; }
        public double FPrice { get; set; }
        public Kingdee.AlleTra.BO.pub.NumberField FStockStatusId { get; set; }
        public double FBaseMustQty { get; set; }
        public string FKeeperTypeId { get; set; }
        public Kingdee.AlleTra.BO.pub.NumberField FKeeperId { get; set; }
        public string FMtoNo { get; set; }
        public string FProductId { get; set; }
        public string FProductNo { get; set; }
        public Kingdee.AlleTra.BO.pub.NumberField FLot { get; set; }
    }
    /// <summary>
    /// Holds only an int and two strings, so it needs no Clone or constructor setup. Its strings
    /// start as null and FDetailID at 0.
    /// </summary>
    public class SP_InStock_Save_FSerialSubEntity
    {
        public int FDetailID { get; set; }
        public string FSerialNo { get; set; }
        public string FSerialNote { get; set; }
        public SP_InStock_Save_FSerialSubEntity()
        {
        }
    }
    /// <summary>
    /// Batch request: Model starts as an empty collection and takes any number of headers, each
    /// carrying its own rows.
    /// </summary>
    public class SP_InStock_BatchSave : Kingdee.AlleTra.BO.pub.StdHeaderFormSave
    {
        public System.Collections.ObjectModel.ObservableCollection<SP_InStock_Save_FBillHead> Model { get; set; }

        public SP_InStock_BatchSave()
        {
            Model = new System.Collections.ObjectModel.ObservableCollection<SP_InStock_Save_FBillHead>();
        }
    }
    /// <summary>
    /// Single request: Model is one header created in the constructor, and stays non-null unless a
    /// caller replaces it.
    /// </summary>
    public class SP_InStock_Save : Kingdee.AlleTra.BO.pub.StdHeaderFormSave
    {
        public SP_InStock_Save_FBillHead Model { get; set; }

        public SP_InStock_Save()
        {
            Model = new SP_InStock_Save_FBillHead();
        }
    }
}
