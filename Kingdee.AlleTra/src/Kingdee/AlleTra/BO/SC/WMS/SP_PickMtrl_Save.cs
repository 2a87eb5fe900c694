/*
 * Holds the picking-request payload: a header with coded references, a picker and a collection of
 * entry lines, wrapped either one per request or many per batch request. Both request types
 * inherit from StdHeaderFormSave and create their header or header collection in their
 * constructor, so callers can fill fields at once. Header Clone copies the header only; the lines
 * must be added to the copy separately.
 */
using System;
using Kingdee.AlleTra.BO.pub;
using Kingdee.AlleTra.BO;

namespace Kingdee.AlleTra.BO.SC.WMS
{
    /// <summary>
    /// Picking header; FPickerId is a StaffField, not a NumberField, and is cloned as a StaffField.
    /// </summary>
    public class PickMtrl_Save_FBillHead : System.ICloneable
    {
        /// <summary>
        /// Each reference property gets a fresh object here, so callers and Clone can use them
        /// without null checks; FDate, FOwnerTypeId0, FBizType and hid stay null until set.
        /// </summary>
        public PickMtrl_Save_FBillHead()
        {
            FBillType = new Kingdee.AlleTra.BO.pub.NumberField();
            FCurrId = new Kingdee.AlleTra.BO.pub.NumberField();
            FOwnerId0 = new Kingdee.AlleTra.BO.pub.NumberField();
            FPrdOrgId = new Kingdee.AlleTra.BO.pub.NumberField();
            FTransferBizTypeId = new Kingdee.AlleTra.BO.pub.NumberField();
            FStockOrgId = new Kingdee.AlleTra.BO.pub.NumberField();
            FWorkShopId = new Kingdee.AlleTra.BO.pub.NumberField();
            // FPickerId must be set here, since Clone casts and clones it without a null check.
            FPickerId = new StaffField();
            // The line collection starts empty; lines are added after construction.
            FEntity = new System.Collections.ObjectModel.ObservableCollection<SP_PickMtrl_Save_FEntity>();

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
        public Kingdee.AlleTra.BO.pub.StaffField FPickerId { get; set; }
        public string hid { get; set; }
        /// <summary>
        /// Being an ObservableCollection, adding or removing lines raises change notifications to
        /// any subscriber.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<SP_PickMtrl_Save_FEntity> FEntity { get; set; }

        /// <summary>
        /// Every NumberField and the picker are cloned, so a change through either header leaves
        /// the other unchanged.
        /// </summary>
        public object Clone()
        {
            // MemberwiseClone copies FID and the strings as they are; the lines after it swap each
            // shared reference for the copy's own object.
            PickMtrl_Save_FBillHead r = (PickMtrl_Save_FBillHead)this.MemberwiseClone();
            // Each of these lines throws NullReferenceException if that property was set to null
            // before cloning.
            r.FBillType = (Kingdee.AlleTra.BO.pub.NumberField)this.FBillType.Clone();
            r.FStockOrgId = (Kingdee.AlleTra.BO.pub.NumberField)this.FStockOrgId.Clone();
            r.FCurrId = (Kingdee.AlleTra.BO.pub.NumberField)this.FCurrId.Clone();
            r.FOwnerId0 = (Kingdee.AlleTra.BO.pub.NumberField)this.FOwnerId0.Clone();
            r.FPrdOrgId = (Kingdee.AlleTra.BO.pub.NumberField)this.FPrdOrgId.Clone();
            r.FWorkShopId = (Kingdee.AlleTra.BO.pub.NumberField)this.FWorkShopId.Clone();
            r.FPickerId = (Kingdee.AlleTra.BO.pub.StaffField)this.FPickerId.Clone();
            r.FTransferBizTypeId = (Kingdee.AlleTra.BO.pub.NumberField)this.FTransferBizTypeId.Clone();
            // The copy starts with no lines of its own.
            r.FEntity = new System.Collections.ObjectModel.ObservableCollection<SP_PickMtrl_Save_FEntity>();
            return r;
        }
    }
    /// <summary>
    /// Batch picking request; each Model entry is one bill.
    /// </summary>
    public class SP_PickMtrl_BatchSave : Kingdee.AlleTra.BO.pub.StdHeaderFormSave
    {
        /// <summary>
        /// Each added header is sent as its own bill within one request.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<PickMtrl_Save_FBillHead> Model { get; set; }

        public SP_PickMtrl_BatchSave()
        {
            // Created empty so callers can add headers without a null check.
            Model = new System.Collections.ObjectModel.ObservableCollection<PickMtrl_Save_FBillHead>();
        }
    }
    public class SP_PickMtrl_Save : Kingdee.AlleTra.BO.pub.StdHeaderFormSave
    {
        public PickMtrl_Save_FBillHead Model { get; set; }

        public SP_PickMtrl_Save()
        {
            // A ready header is created so callers can set its fields directly through Model.
            Model = new PickMtrl_Save_FBillHead();
        }
    }
}
