/*
 * Describes one entry row of a pick-material save request, with material, units, warehouse,
 * product, owner, keeper, stock status and lot held as NumberField references and the quantities
 * held as doubles. The constructor makes every NumberField property non-null from the start. Clone
 * then produces a row whose NumberField members are separate objects from the source's, so editing
 * a reference on one row does not change the other.
 */
using Kingdee.AlleTra.BO.pub;
using System;

namespace Kingdee.AlleTra.BO.SC.WMS
{
    /// <summary>
    /// 单据分录保存对象
    /// </summary>
    public class SP_PickMtrl_Save_FEntity : ICloneable
    {
        /// <summary>
        /// Creates eleven NumberField instances, one for each reference property. Clone calls Clone
        /// on each of them without a null check, so if a caller later assigns null to any of them,
        /// Clone throws NullReferenceException.
        /// </summary>
        public SP_PickMtrl_Save_FEntity()
        {
            FBaseUnitId = new NumberField();
            FKeeperId = new NumberField();
            FLot = new NumberField();
            FMaterialId = new NumberField();
            FOwnerId = new NumberField();
            FParentOwnerId = new NumberField();
            FStockId = new NumberField();
            FStockStatusId = new NumberField();
            FStockUnitId = new NumberField();
            FUnitID = new NumberField();
            FProductId = new NumberField();
            // The five quantities (applied, actual, stock-unit actual, base applied, base actual)
            // start at 0, the same as the default for double, and stay zero until a caller fills
            // them.
            FAppQty = 0;
            FActualQty = 0;
            FStockActualQty = 0;
            FBaseAppQty = 0;
            FBaseActualQty = 0;
        }

        #region ICloneable 成员

        /// <summary>
        /// MemberwiseClone already copies the doubles, the bool and the strings, and sharing
        /// strings is harmless because they are immutable. It would, however, leave both rows
        /// pointing at the same NumberField objects, so each of the eleven is replaced with the
        /// result of its own Clone.
        /// </summary>
        public object Clone()
        {
            var cloneBO = MemberwiseClone() as SP_PickMtrl_Save_FEntity;
            cloneBO.FBaseUnitId = this.FBaseUnitId.Clone() as NumberField;
            cloneBO.FKeeperId = this.FKeeperId.Clone() as NumberField;
            cloneBO.FMaterialId = this.FMaterialId.Clone() as NumberField;
            cloneBO.FOwnerId = this.FOwnerId.Clone() as NumberField;
            cloneBO.FParentOwnerId = this.FParentOwnerId.Clone() as NumberField;
            cloneBO.FUnitID = this.FUnitID.Clone() as NumberField;
            cloneBO.FStockId = this.FStockId.Clone() as NumberField;
            cloneBO.FStockUnitId = this.FStockUnitId.Clone() as NumberField;
            cloneBO.FStockStatusId = this.FStockStatusId.Clone() as NumberField;
            cloneBO.FProductId = this.FProductId.Clone() as NumberField;
            cloneBO.FLot = this.FLot.Clone() as NumberField;
            // Returned as object to satisfy ICloneable, so callers cast the result back to
            // SP_PickMtrl_Save_FEntity.
            return cloneBO;
        }

        #endregion ICloneable 成员

        /// <summary>
        /// 物料
        /// </summary>
        public NumberField FMaterialId { get; set; }

        /// <summary>
        /// 申领数量
        /// </summary>
        public double FAppQty { get; set; }

        /// <summary>
        /// 单位
        /// </summary>
        public NumberField FUnitID { get; set; }

        /// <summary>
        /// 实发数量
        /// </summary>
        public double FActualQty { get; set; }

        /// <summary>
        /// 发料仓库
        /// </summary>
        public NumberField FStockId { get; set; }

        /// <summary>
        /// 业务批号
        /// </summary>
        public string FMtoNo { get; set; }

        /// <summary>
        /// 产品
        /// </summary>
        public NumberField FProductId { get; set; }

        /// <summary>
        /// 产品编码
        /// </summary>
        public string FProductNo { get; set; }

        /// <summary>
        /// 是否影响成本
        /// </summary>
        public bool FIsAffectCost { get; set; }

        /// <summary>
        /// 库存单位
        /// </summary>
        public NumberField FStockUnitId { get; set; }

        /// <summary>
        /// 实发数量(库存单位)
        /// </summary>
        public double FStockActualQty { get; set; }

        /// <summary>
        /// 货主类型
        /// </summary>
        public string FOwnerTypeId { get; set; }

        /// <summary>
        /// 上级货主类型
        /// </summary>
        public string FParentOwnerTypeId { get; set; }

        /// <summary>
        /// 上级货主
        /// </summary>
        public NumberField FParentOwnerId { get; set; }

        /// <summary>
        /// 基本单位
        /// </summary>
        public NumberField FBaseUnitId { get; set; }

        /// <summary>
        /// 实发数量(基本单位)
        /// </summary>
        public double FBaseActualQty { get; set; }

        /// <summary>
        /// 货主
        /// </summary>
        public NumberField FOwnerId { get; set; }

        /// <summary>
        /// 库存状态
        /// </summary>
        public NumberField FStockStatusId { get; set; }

        /// <summary>
        /// 申领数量(基本单位)
        /// </summary>
        public double FBaseAppQty { get; set; }

        /// <summary>
        /// 保管者类型
        /// </summary>
        public string FKeeperTypeId { get; set; }

        /// <summary>
        /// 保管者
        /// </summary>
        public NumberField FKeeperId { get; set; }

        /// <summary>
        /// 批号
        /// </summary>
        public NumberField FLot { get; set; }
    }

    /// <summary> 单据分录（序列号) </summary>
    public class SP_PickMtrl_FEntity_FSerialSubEntity
    {
        /// <summary>
        /// 明细内码
        /// </summary>
        public int FDetailID { get; set; }

        /// <summary>
        /// 序列号
        /// </summary>
        public string FSerialNo { get; set; }

        /// <summary>
        /// 序列号备注
        /// </summary>
        public string FSerialNote { get; set; }
    }

}
