/*
 * Models a miscellaneous stock document for save requests. It has a header carrying bill type,
 * stock organization, department, owner and base currency as NumberField references, plus a
 * collection of entry rows with material, unit, warehouse, location, stock status, quantity,
 * price, owner and keeper. STK_MISCELLANEOUS_Save wraps one header in Model, and
 * STK_MISCELLANEOUS_BatchSave wraps many headers in an ObservableCollection; both derive from
 * StdHeaderFormSave. Constructors leave every reference member non-null, and the Clone methods
 * copy headers and rows so that they share no reference members with the source. A cloned header
 * starts with no rows.
 */
using Kingdee.AlleTra.BO.pub;
using Newtonsoft.Json;
using System;
using System.Collections.ObjectModel;

namespace Kingdee.AlleTra.BO.SC.WMS
{
    /// <summary>
    /// Batch form of the request: Model starts as an empty collection, so a batch that is never
    /// filled holds zero headers rather than null.
    /// </summary>
    public class STK_MISCELLANEOUS_BatchSave : StdHeaderFormSave
    {
        public ObservableCollection<STK_MISCELLANEOUS_FBillHead> Model { get; set; }

        public STK_MISCELLANEOUS_BatchSave()
        {
            Model = new ObservableCollection<STK_MISCELLANEOUS_FBillHead>();
        }
    }

    /// <summary>
    /// Single form of the request: the constructor supplies one fresh header, so Model can be
    /// filled in directly without a null check.
    /// </summary>
    public class STK_MISCELLANEOUS_Save : StdHeaderFormSave
    {
        public STK_MISCELLANEOUS_FBillHead Model { get; set; }

        public STK_MISCELLANEOUS_Save()
        {
            Model = new STK_MISCELLANEOUS_FBillHead();
        }
    }

    public class STK_MISCELLANEOUS_FBillHead : ICloneable
    {
        public STK_MISCELLANEOUS_FBillHead()
        {
            FBillTypeID = new NumberField();
            FStockOrgId = new NumberField();
            FDEPTID = new NumberField();
            FOwnerIdHead = new NumberField();
            FBaseCurrId = new NumberField();
            // FEntity begins empty; rows are added to it after construction.
            FEntity = new ObservableCollection<STK_MISCELLANEOUS_FEntity>();
        }

        #region ICloneable 成员

        /// <summary>
        /// Copies the header's values and gives the clone fresh NumberField instances for the five
        /// reference properties, all cloned without null checks. The result is a header with the
        /// same values and its own empty row list.
        /// </summary>
        public object Clone()
        {
            var cloneBO = MemberwiseClone() as STK_MISCELLANEOUS_FBillHead;
            cloneBO.FBillTypeID = this.FBillTypeID.Clone() as NumberField;
            cloneBO.FStockOrgId = this.FStockOrgId.Clone() as NumberField;
            cloneBO.FDEPTID = this.FDEPTID.Clone() as NumberField;
            cloneBO.FOwnerIdHead = this.FOwnerIdHead.Clone() as NumberField;
            cloneBO.FBaseCurrId = this.FBaseCurrId.Clone() as NumberField;
            // The clone gets a new, empty row collection instead of the source's rows, so it
            // neither shares nor carries any entries. Rows for the clone are copied separately
            // with STK_MISCELLANEOUS_FEntity.Clone and added to it.
            cloneBO.FEntity = new ObservableCollection<STK_MISCELLANEOUS_FEntity>();
            return cloneBO;
        }

        #endregion ICloneable 成员

        /// <summary>
        /// 内码
        /// </summary>
        public int FID { get; set; }

        /// <summary>
        /// 单据类型
        /// </summary>
        public NumberField FBillTypeID { get; set; }

        /// <summary>
        /// 库存组织
        /// </summary>
        public NumberField FStockOrgId { get; set; }

        /// <summary>
        /// 出入库类型
        /// </summary>
        public string FStockDirect { get; set; }

        /// <summary>
        /// 日期
        /// </summary>
        public string FDate { get; set; }

        /// <summary>
        /// 部门
        /// </summary>
        public NumberField FDEPTID { get; set; }

        /// <summary>
        /// 货主类型
        /// </summary>
        public string FOwnerTypeIdHead { get; set; }

        /// <summary>
        /// 货主
        /// </summary>
        public NumberField FOwnerIdHead { get; set; }

        /// <summary>
        /// 本位币
        /// </summary>
        public NumberField FBaseCurrId { get; set; }

        /// <summary>
        /// Entry rows of this document; header Clone does not carry them over.
        /// </summary>
        public ObservableCollection<STK_MISCELLANEOUS_FEntity> FEntity { get; set; }

        /// <summary>
        /// hid is a plain string that MemberwiseClone copies as is during Clone.
        /// </summary>
        public string hid { get; set; }
    }

    public class STK_MISCELLANEOUS_FEntity : ICloneable
    {
        public STK_MISCELLANEOUS_FEntity()
        {
            FMATERIALID = new NumberField();
            FUnitID = new NumberField();
            FSTOCKID = new NumberField();
            // Because FStockLocId is typed object, whatever shape is assigned here is serialized
            // as it stands. A bare object, the default, serializes in Json.NET as an empty JSON
            // object {}.
            FStockLocId = new object();
            FSTOCKSTATUSID = new NumberField();
            FOWNERID = new NumberField();
            FKEEPERID = new NumberField();
        }

        #region ICloneable 成员

        /// <summary>
        /// The six NumberField members are copied through their own Clone, as in the header.
        /// FStockLocId, typed object, is copied by a JSON round trip instead.
        /// </summary>
        public object Clone()
        {
            var cloneBO = MemberwiseClone() as STK_MISCELLANEOUS_FEntity;
            cloneBO.FMATERIALID = this.FMATERIALID.Clone() as NumberField;
            cloneBO.FUnitID = this.FUnitID.Clone() as NumberField;
            cloneBO.FSTOCKID = this.FSTOCKID.Clone() as NumberField;
            cloneBO.FSTOCKSTATUSID = this.FSTOCKSTATUSID.Clone() as NumberField;
            cloneBO.FOWNERID = this.FOWNERID.Clone() as NumberField;
            cloneBO.FKEEPERID = this.FKEEPERID.Clone() as NumberField;
            // Deserializing without a target type makes the clone's FStockLocId a Json.NET token
            // holding the same data, not an instance of the source's runtime type. For example,
            // the default bare object becomes an empty JObject.
            string jsonStr = JsonConvert.SerializeObject(this.FStockLocId);
            cloneBO.FStockLocId = JsonConvert.DeserializeObject(jsonStr);
            return cloneBO;
        }

        #endregion ICloneable 成员

        /// <summary>
        /// 物料编码
        /// </summary>
        public NumberField FMATERIALID { get; set; }

        /// <summary>
        /// 单位
        /// </summary>
        public NumberField FUnitID { get; set; }

        /// <summary>
        /// 仓库
        /// </summary>
        public NumberField FSTOCKID { get; set; }

        /// <summary>
        /// 仓位
        /// </summary>
        public object FStockLocId { get; set; }

        /// <summary>
        /// 库存状态
        /// </summary>
        public NumberField FSTOCKSTATUSID { get; set; }

        /// <summary>
        /// 实收数量
        /// </summary>
        public double FQty { get; set; }

        /// <summary>
        /// 单价
        /// </summary>
        public double FPrice { get; set; }

        /// <summary>
        /// 货主类型
        /// </summary>
        public string FOWNERTYPEID { get; set; }

        /// <summary>
        /// 货主
        /// </summary>
        public NumberField FOWNERID { get; set; }

        /// <summary>
        /// 保管者类型
        /// </summary>
        public string FKEEPERTYPEID { get; set; }

        /// <summary>
        /// 保管者
        /// </summary>
        public NumberField FKEEPERID { get; set; }
    }

}
