/*
 * Models a purchase return bill as nested objects: a head with scalar fields and NumberField
 * members, one settlement-info object, and a collection of entry lines, each of which owns three
 * child collections. Every constructor creates all of its NumberField members and collections, so
 * a fresh object can be filled in directly and cloned without a null member. The Clone methods on
 * the head, the settlement info and the entry copy scalar values and replace each NumberField and
 * the settlement object with their own clones. They give the copy new empty collections instead of
 * copying lines. Copying a whole bill with its lines therefore means cloning the head, then
 * cloning each entry, adding it to the copy and adding child rows again.
 */
using System;
using System.Collections.ObjectModel;
using Kingdee.AlleTra.BO.pub;

namespace Kingdee.AlleTra.BO.SC.CG
{
    #region 采购退料单 单据头
    /// <summary>
    /// 采购退料单 单据头
    /// </summary>
    public class PUR_MRB_Save_FBillHead : System.ICloneable
    {
        /// <summary>
        /// 克隆一个相同实例
        /// </summary>
        /// <returns></returns>
        public object Clone() 
        {
            // MemberwiseClone copies hid, FID, FDate and the other value and string members
            // directly. Sharing strings is harmless because they cannot be changed in place, but
            // every reference member still points at the source's objects until the lines below
            // replace it.
            PUR_MRB_Save_FBillHead r = ( PUR_MRB_Save_FBillHead)this.MemberwiseClone();
        	// Each NumberField is swapped for the result of its own Clone, so the copy and the
        	// source no longer hold the same instance. A member that was set to null makes this
        	// line throw NullReferenceException.
        	r.FBillTypeID = (Kingdee.AlleTra.BO.pub.NumberField)this.FBillTypeID.Clone();
        	r.FStockOrgId = (Kingdee.AlleTra.BO.pub.NumberField)this.FStockOrgId.Clone();
        	r.FRequireOrgId = (Kingdee.AlleTra.BO.pub.NumberField)this.FRequireOrgId.Clone();
        	r.FPurchaseOrgId = (Kingdee.AlleTra.BO.pub.NumberField)this.FPurchaseOrgId.Clone();
        	r.FSupplierID = (Kingdee.AlleTra.BO.pub.NumberField)this.FSupplierID.Clone();
        	r.FACCEPTORID = (Kingdee.AlleTra.BO.pub.NumberField)this.FACCEPTORID.Clone();
        	r.FSettleId = (Kingdee.AlleTra.BO.pub.NumberField)this.FSettleId.Clone();
        	r.FCHARGEID = (Kingdee.AlleTra.BO.pub.NumberField)this.FCHARGEID.Clone();
        	r.FOwnerIdHead = (Kingdee.AlleTra.BO.pub.NumberField)this.FOwnerIdHead.Clone();
        	// Settlement info is copied with PUR_MRB_Save_FPURMRBFIN.Clone, which in turn replaces
        	// its four NumberField members.
        	r.FPURMRBFIN = (PUR_MRB_Save_FPURMRBFIN)this.FPURMRBFIN.Clone();
        	// Entry lines are not carried over: the copy gets a new empty collection, so a head
        	// with 3 lines clones to one with 0, and the source keeps sole hold of its original
        	// lines.
        	r.FPURMRBENTRY = new System.Collections.ObjectModel.ObservableCollection<PUR_MRB_Save_FPURMRBENTRY>();
            return r;
        }
		/// <summary>
        /// 构造函数
        /// </summary>
        public  PUR_MRB_Save_FBillHead()
		{
			// All reference members are created up front so callers can set values on them at
			// once, and Clone, which calls Clone on each of them, finds none null.
			this.FBillTypeID = new NumberField();
			this.FStockOrgId = new NumberField();
			this.FRequireOrgId = new NumberField();
			this.FPurchaseOrgId = new NumberField();
			this.FSupplierID = new NumberField();
			this.FACCEPTORID = new NumberField();
			this.FSettleId = new NumberField();
			this.FCHARGEID = new NumberField();
			this.FOwnerIdHead = new NumberField();
			// The settlement-info object is created here too, so its own constructor also creates
			// its four NumberField members.
			this.FPURMRBFIN = new PUR_MRB_Save_FPURMRBFIN();
			// Entry lines start empty; the caller adds each PUR_MRB_Save_FPURMRBENTRY.
			this.FPURMRBENTRY = new System.Collections.ObjectModel.ObservableCollection<PUR_MRB_Save_FPURMRBENTRY>();
		}
	
		/// <summary>
        /// 临时编码
        /// </summary>
        public string hid {get;set;}
		/// <summary>
        /// 内码
        /// </summary>
        public int FID{get;set;}
		/// <summary>
        /// 单据类型
        /// </summary>
        public NumberField FBillTypeID { get; set; }
		/// <summary>
        /// 单据日期
        /// </summary>
        public string FDate {get;set;}
		/// <summary>
        /// 退料类型
        /// </summary>
        public string FMRTYPE {get;set;}
		/// <summary>
        /// 退货方式
        /// </summary>
        public string FMRMODE {get;set;}
		/// <summary>
        /// 收货组织
        /// </summary>
        public NumberField FStockOrgId { get; set; }
		/// <summary>
        /// 需求组织
        /// </summary>
        public NumberField FRequireOrgId { get; set; }
		/// <summary>
        /// 采购组织（供应商组织）
        /// </summary>
        public NumberField FPurchaseOrgId { get; set; }
		/// <summary>
        /// 供应商
        /// </summary>
        public NumberField FSupplierID { get; set; }
		/// <summary>
        /// 收料方
        /// </summary>
        public NumberField FACCEPTORID { get; set; }
		/// <summary>
        /// 结算方
        /// </summary>
        public NumberField FSettleId { get; set; }
		/// <summary>
        /// 付款方
        /// </summary>
        public NumberField FCHARGEID { get; set; }
		/// <summary>
        /// 货主类型
        /// </summary>
        public string FOwnerTypeIdHead {get;set;}
		/// <summary>
        /// 货主
        /// </summary>
        public NumberField FOwnerIdHead { get; set; }
		/// <summary>
        /// 结算信息
        /// </summary>
        public PUR_MRB_Save_FPURMRBFIN FPURMRBFIN {get;set;}
		/// <summary>
        /// 应退物料明细
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<PUR_MRB_Save_FPURMRBENTRY> FPURMRBENTRY {get;set;}
    }
    #endregion
    #region 采购退料单 结算信息
    /// <summary>
    /// 采购退料单 结算信息
    /// </summary>
    public class PUR_MRB_Save_FPURMRBFIN : System.ICloneable
    {
		/// <summary>
        /// 构造函数
        /// </summary>
        public  PUR_MRB_Save_FPURMRBFIN()
		{
			// Only the NumberField members are created; FIsIncludedTax and FISPRICEEXCLUDETAX
			// start false, FEXCHANGERATE starts at 0 and FPRICETIMEPOINT starts null until set.
			this.FSettleOrgId = new NumberField();
			this.FSettleCurrId = new NumberField();
			this.FLOCALCURRID = new NumberField();
			this.FEXCHANGETYPEID = new NumberField();
		}

        /// <summary>
        /// 克隆一个相同实例
        /// </summary>
        /// <returns></returns>
        public object Clone() 
        {
            // The shallow copy carries the two flags, the rate and the price time point. The four
            // NumberField members are then replaced by clones, and a null one makes its line
            // throw.
            PUR_MRB_Save_FPURMRBFIN r = ( PUR_MRB_Save_FPURMRBFIN)this.MemberwiseClone();
        	r.FSettleOrgId = (Kingdee.AlleTra.BO.pub.NumberField)this.FSettleOrgId.Clone();
        	r.FSettleCurrId = (Kingdee.AlleTra.BO.pub.NumberField)this.FSettleCurrId.Clone();
        	r.FLOCALCURRID = (Kingdee.AlleTra.BO.pub.NumberField)this.FLOCALCURRID.Clone();
        	r.FEXCHANGETYPEID = (Kingdee.AlleTra.BO.pub.NumberField)this.FEXCHANGETYPEID.Clone();
            return r;
        }
		/// <summary>
        /// 结算组织
        /// </summary>
        public NumberField FSettleOrgId { get; set; }
		/// <summary>
        /// 结算币别
        /// </summary>
        public NumberField FSettleCurrId { get; set; }
		/// <summary>
        /// 是否含税
        /// </summary>
        public bool FIsIncludedTax{get;set;}
		/// <summary>
        /// 价格时点
        /// </summary>
        public string FPRICETIMEPOINT {get;set;}
		/// <summary>
        /// 本位币
        /// </summary>
        public NumberField FLOCALCURRID { get; set; }
		/// <summary>
        /// 汇率类型
        /// </summary>
        public NumberField FEXCHANGETYPEID { get; set; }
		/// <summary>
        /// 汇率
        /// </summary>
        public double FEXCHANGERATE{get;set;}
		/// <summary>
        /// 价外税
        /// </summary>
        public bool FISPRICEEXCLUDETAX{get;set;}
    }
    #endregion
    #region 采购退料单 单据体（应退物料明细）
    /// <summary>
    /// 采购退料单 单据体（应退物料明细）
    /// </summary>
    public class PUR_MRB_Save_FPURMRBENTRY : System.ICloneable
    {
		/// <summary>
        /// 构造函数
        /// </summary>
        public  PUR_MRB_Save_FPURMRBENTRY()
		{
			// Creates each NumberField and all three child collections so a new line can be filled
			// in directly and cloned without a null member; quantities such as FRMREALQTY start at
			// 0 and flags start false.
			this.FMATERIALID = new NumberField();
			this.FUnitID = new NumberField();
			this.FPRICEUNITID = new NumberField();
			this.FSTOCKID = new NumberField();
			this.FCarryUnitId = new NumberField();
			this.FOWNERID = new NumberField();
			// The cost, tax detail and serial number child collections start empty.
			this.FEntryPruCost = new System.Collections.ObjectModel.ObservableCollection<PUR_MRB_Save_FEntryPruCost>();
			this.FTaxDetailSubEntity = new System.Collections.ObjectModel.ObservableCollection<PUR_MRB_Save_FTaxDetailSubEntity>();
			this.FSerialSubEntity = new System.Collections.ObjectModel.ObservableCollection<PUR_MRB_Save_FSerialSubEntity>();
		}

        /// <summary>
        /// 克隆一个相同实例
        /// </summary>
        /// <returns></returns>
        public object Clone() 
        {
            // Scalars such as FRMREALQTY, FENTRYTAXRATE and FIsStock are copied as they are; the
            // NumberField members that follow are replaced by their own clones.
            PUR_MRB_Save_FPURMRBENTRY r = ( PUR_MRB_Save_FPURMRBENTRY)this.MemberwiseClone();
        	r.FMATERIALID = (Kingdee.AlleTra.BO.pub.NumberField)this.FMATERIALID.Clone();
        	r.FUnitID = (Kingdee.AlleTra.BO.pub.NumberField)this.FUnitID.Clone();
        	r.FPRICEUNITID = (Kingdee.AlleTra.BO.pub.NumberField)this.FPRICEUNITID.Clone();
        	r.FSTOCKID = (Kingdee.AlleTra.BO.pub.NumberField)this.FSTOCKID.Clone();
        	r.FCarryUnitId = (Kingdee.AlleTra.BO.pub.NumberField)this.FCarryUnitId.Clone();
        	r.FOWNERID = (Kingdee.AlleTra.BO.pub.NumberField)this.FOWNERID.Clone();
        	// The three child collections are not copied: a line with 2 serial rows clones to a
        	// line with none, so child rows must be added to the copy separately.
        	r.FEntryPruCost = new System.Collections.ObjectModel.ObservableCollection<PUR_MRB_Save_FEntryPruCost>();
        	r.FTaxDetailSubEntity = new System.Collections.ObjectModel.ObservableCollection<PUR_MRB_Save_FTaxDetailSubEntity>();
        	r.FSerialSubEntity = new System.Collections.ObjectModel.ObservableCollection<PUR_MRB_Save_FSerialSubEntity>();
            return r;
        }
	
		/// <summary>
        /// 行类型
        /// </summary>
        public string FRowType {get;set;}
		/// <summary>
        /// 物料编码
        /// </summary>
        public NumberField FMATERIALID { get; set; }
		/// <summary>
        /// 物料名称
        /// </summary>
        public string FMaterialDesc {get;set;}
		/// <summary>
        /// 单位
        /// </summary>
        public NumberField FUnitID { get; set; }
		/// <summary>
        /// 实退数量
        /// </summary>
        public double FRMREALQTY{get;set;}
		/// <summary>
        /// 需补料数量
        /// </summary>
        public double FREPLENISHQTY{get;set;}
		/// <summary>
        /// 可退数量
        /// </summary>
        public double FKEAPAMTQTY{get;set;}
		/// <summary>
        /// 计价单位
        /// </summary>
        public NumberField FPRICEUNITID { get; set; }
		/// <summary>
        /// 仓库
        /// </summary>
        public NumberField FSTOCKID { get; set; }
		/// <summary>
        /// 是否更新库存
        /// </summary>
        public bool FIsReceiveUpdateStock{get;set;}
		/// <summary>
        /// 赠品
        /// </summary>
        public bool FGiveAway{get;set;}
		/// <summary>
        /// 计价基本数量
        /// </summary>
        public double FPriceBaseQty{get;set;}
		/// <summary>
        /// 调入单位
        /// </summary>
        public NumberField FCarryUnitId { get; set; }
		/// <summary>
        /// 调入数量
        /// </summary>
        public double FCarryQty{get;set;}
		/// <summary>
        /// 基本调入数量
        /// </summary>
        public double FCarryBaseQty{get;set;}
		/// <summary>
        /// 关闭
        /// </summary>
        public bool FBILLINGCLOSE{get;set;}
		/// <summary>
        /// 货主类型
        /// </summary>
        public string FOWNERTYPEID {get;set;}
		/// <summary>
        /// 货主
        /// </summary>
        public NumberField FOWNERID { get; set; }
		/// <summary>
        /// 分录税率
        /// </summary>
        public double FENTRYTAXRATE{get;set;}
		/// <summary>
        /// 需要出库
        /// </summary>
        public bool FIsStock{get;set;}
		/// <summary>
        /// 成本信息
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<PUR_MRB_Save_FEntryPruCost> FEntryPruCost {get;set;}
		/// <summary>
        /// 税额明细
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<PUR_MRB_Save_FTaxDetailSubEntity> FTaxDetailSubEntity {get;set;}
		/// <summary>
        /// 序列号录入
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<PUR_MRB_Save_FSerialSubEntity> FSerialSubEntity {get;set;}
    }
    #endregion
}
