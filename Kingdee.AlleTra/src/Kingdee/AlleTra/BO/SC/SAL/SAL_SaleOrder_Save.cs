using Kingdee.AlleTra.BO.pub;
using System;
using System.Collections.ObjectModel;

namespace Kingdee.AlleTra.BO.SC.SAL
{
    /// <summary>
    /// Single sales order save request. Unlike the batch form it does not derive from
    /// StdHeaderFormSave.
    /// </summary>
    public class SAL_SaleOrder_Save
    {
        public SAL_SaleOrder_Save_FBillHead Model { get; set; }

        public SAL_SaleOrder_Save()
        {
            Model = new SAL_SaleOrder_Save_FBillHead();
        }
    }

    /// <summary>
    /// Batch form of the sales order save: several order heads in one request.
    /// </summary>
    public class SAL_SaleOrder_Save_BatchSave : StdHeaderFormSave
    {
        /// <summary>
        /// Starts empty; callers add one head per order.
        /// </summary>
        public ObservableCollection<SAL_SaleOrder_Save_FBillHead> Model { get; set; }

        public SAL_SaleOrder_Save_BatchSave()
        {
            Model = new ObservableCollection<SAL_SaleOrder_Save_FBillHead>();
        }
    }

    /// <summary>
    /// Sales order header. Most references here are plain strings; only the four NumberField
    /// properties need their own copies when cloning.
    /// </summary>
    public class SAL_SaleOrder_Save_FBillHead : ICloneable
    {
        #region ICloneable 成员

        /// <summary>
        /// Copies the header with its own FSettleId, FChargeId, FBillTypeID and FCorrespondOrgId;
        /// all other properties are strings or an int and are copied by MemberwiseClone. A null
        /// NumberField on the source makes this throw.
        /// </summary>
        public object Clone()
        {
            // MemberwiseClone first, then each NumberField is replaced with its own copy so edits
            // on the copy do not reach the source.
            var cloneBO = MemberwiseClone() as SAL_SaleOrder_Save_FBillHead;
            cloneBO.FSettleId = this.FSettleId.Clone() as NumberField;
            cloneBO.FChargeId = this.FChargeId.Clone() as NumberField;
            cloneBO.FBillTypeID = this.FBillTypeID.Clone() as NumberField;
            cloneBO.FCorrespondOrgId = this.FCorrespondOrgId.Clone() as NumberField;
            return cloneBO;
        }

        #endregion ICloneable 成员

        /// <summary>
        /// Only the NumberField properties are created here; every string property stays null until
        /// set.
        /// </summary>
        public SAL_SaleOrder_Save_FBillHead()
        {
            FSettleId = new NumberField();
            FChargeId = new NumberField();
            FBillTypeID = new NumberField();
            FCorrespondOrgId = new NumberField();
        }

        /// <summary>
        /// 主键
        /// </summary>
        public int FID { get; set; }

        /// <summary>
        /// 单据编号
        /// </summary>
        public string FBillNo { get; set; }

        /// <summary>
        /// 单据状态
        /// </summary>
        public string FDocumentStatus { get; set; }

        /// <summary>
        /// 销售组织
        /// </summary>
        public string FSaleOrgId { get; set; }

        /// <summary>
        /// 单据日期
        /// </summary>
        public string FDate { get; set; }

        /// <summary>
        /// 客户
        /// </summary>
        public string FCustId { get; set; }

        /// <summary>
        /// 销售部门
        /// </summary>
        public string FSaleDeptId { get; set; }

        /// <summary>
        /// 销售组
        /// </summary>
        public string FSaleGroupId { get; set; }

        /// <summary>
        /// 业务员
        /// </summary>
        public string FSalerId { get; set; }

        /// <summary>
        /// 客户联系人
        /// </summary>
        public string FReceiveId { get; set; }

        /// <summary>
        /// 收票方
        /// </summary>
        public NumberField FSettleId { get; set; }

        /// <summary>
        /// 收票地址
        /// </summary>
        public string FSettleAddress { get; set; }

        /// <summary>
        /// 开票方
        /// </summary>
        public NumberField FChargeId { get; set; }

        /// <summary>
        /// 创建人
        /// </summary>
        public string FCreatorId { get; set; }

        /// <summary>
        /// 创建日期
        /// </summary>
        public string FCreateDate { get; set; }

        /// <summary>
        /// 修改人
        /// </summary>
        public string FModifierId { get; set; }

        /// <summary>
        /// 修改日期
        /// </summary>
        public string FModifyDate { get; set; }

        /// <summary>
        /// 审核人
        /// </summary>
        public string FApproverId { get; set; }

        /// <summary>
        /// 审核日期
        /// </summary>
        public string FApproveDate { get; set; }

        /// <summary>
        /// 关闭状态
        /// </summary>
        public string FCloseStatus { get; set; }

        /// <summary>
        /// 关闭人
        /// </summary>
        public string FCloserId { get; set; }

        /// <summary>
        /// 关闭时间
        /// </summary>
        public string FCloseDate { get; set; }

        /// <summary>
        /// 作废状态
        /// </summary>
        public string FCancelStatus { get; set; }

        /// <summary>
        /// 作废人
        /// </summary>
        public string FCancellerId { get; set; }

        /// <summary>
        /// 作废日期
        /// </summary>
        public string FCancelDate { get; set; }

        /// <summary>
        /// 版本号
        /// </summary>
        public string FVersionNo { get; set; }

        /// <summary>
        /// 变更人
        /// </summary>
        public string FChangerId { get; set; }

        /// <summary>
        /// 变更日期
        /// </summary>
        public string FChangeDate { get; set; }

        /// <summary>
        /// 变更原因
        /// </summary>
        public string FChangeReason { get; set; }

        /// <summary>
        /// 单据类型
        /// </summary>
        public NumberField FBillTypeID { get; set; }

        /// <summary>
        /// 业务类型
        /// </summary>
        public string FBusinessType { get; set; }

        /// <summary>
        /// 交货方式
        /// </summary>
        public string FHeadDeliveryWay { get; set; }

        /// <summary>
        /// 交货地点
        /// </summary>
        public string FReceiveAddress { get; set; }

        /// <summary>
        /// 货主地点编码
        /// </summary>
        public string FHEADLOCID { get; set; }

        /// <summary>
        /// 信用检查结果
        /// </summary>
        public string FCreditCheckResult { get; set; }

        /// <summary>
        /// 对应组织
        /// </summary>
        public NumberField FCorrespondOrgId { get; set; }

        /// <summary>
        /// 收货人
        /// </summary>
        public string FReceiveContact { get; set; }

        /// <summary>
        /// 单据来源编码
        /// </summary>
        public string FNetOrderBillNo { get; set; }

        /// <summary>
        /// 单据来源ID
        /// </summary>
        public string FNetOrderBillId { get; set; }

        /// <summary>
        /// 商机
        /// </summary>
        public string FOppID { get; set; }

        /// <summary>
        /// 销售阶段
        /// </summary>
        public string FSalePhaseID { get; set; }

        /// <summary>
        /// 是否初始化
        /// </summary>
        public string FISINIT { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string FNote { get; set; }

        /// <summary>
        /// 移动接单
        /// </summary>
        public string FIsMobile { get; set; }

        /// <summary>
        /// 签阅状态
        /// </summary>
        public string FSignStatus { get; set; }

        /// <summary>
        /// 允许直接变更
        /// </summary>
        public string FIsDirectChange { get; set; }

        /// <summary>
        /// 手工关闭
        /// </summary>
        public string FManualClose { get; set; }

        /// <summary>
        /// 收货人
        /// </summary>
        public string FLinkMan { get; set; }

        /// <summary>
        /// 收货人电话
        /// </summary>
        public string FLinkPhone { get; set; }

        /// <summary>
        /// 修改稿
        /// </summary>
        public string FXFG { get; set; }

        /// <summary>
        /// 产品书
        /// </summary>
        public string FCPSB { get; set; }

        /// <summary>
        /// 产品图纸
        /// </summary>
        public string FCPZL { get; set; }

        /// <summary>
        /// 交货日期
        /// </summary>
        public string FDate1 { get; set; }

        /// <summary>
        /// 生成打印日期
        /// </summary>
        public string FDate2 { get; set; }

        /// <summary>
        /// 增加附件
        /// </summary>
        public string F_ora_Combo { get; set; }

        /// <summary>
        /// 部件制作
        /// </summary>
        public string F_BJZL { get; set; }

        /// <summary>
        /// 合同评审表
        /// </summary>
        public string F_HTPSB { get; set; }

        /// <summary>
        /// 产品变更表
        /// </summary>
        public string F_CPBSB { get; set; }

        /// <summary>
        /// 配件单
        /// </summary>
        public string F_PJD { get; set; }

        /// <summary>
        /// 订单变更单
        /// </summary>
        public string F_DDBGD { get; set; }

        /// <summary>
        /// 订单返工单
        /// </summary>
        public string F_DDFGD { get; set; }

        /// <summary>
        /// 包装材料
        /// </summary>
        public string F_BZCL { get; set; }

        /// <summary>
        /// 开工日期
        /// </summary>
        public string F_KGRQ { get; set; }

        /// <summary>
        /// 完工日期
        /// </summary>
        public string F_WGRQ { get; set; }
    }

    /// <summary>
    /// 单据体条款服务
    /// </summary>
    public class SAL_SaleOrder_Save_FSaleOrderClause : ICloneable
    {
        #region ICloneable 成员

        /// <summary>
        /// Every property of a clause is an int or a string, so the shallow copy from
        /// MemberwiseClone already gives an independent clause.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }

        #endregion ICloneable 成员

        /// <summary>
        /// 分录内码
        /// </summary>
        public int FEntryID { get; set; }

        /// <summary>
        /// 标准条款编码
        /// </summary>
        public string FClauseId { get; set; }

        /// <summary>
        /// 标准条款名称
        /// </summary>
        public string FClauseName { get; set; }

        /// <summary>
        /// 条款类型
        /// </summary>
        public string FClauseType { get; set; }

        /// <summary>
        /// 条款内容
        /// </summary>
        public string FClauseContent { get; set; }

        /// <summary>
        /// 条款备注
        /// </summary>
        public string FClauseDesc { get; set; }
    }

    /// <summary>
    /// 单据体BODY
    /// </summary>
    public class SAL_SaleOrder_Save_FSaleOrderEntry : ICloneable
    {
        #region ICloneable 成员

        /// <summary>
        /// Copies the order line with its own NumberField references. All other properties are
        /// ints, doubles or strings, so MemberwiseClone is enough for them. Any NumberField
        /// property that is null on the source makes this throw.
        /// </summary>
        public object Clone()
        {
            // The nine NumberField properties follow; a new NumberField property added to the line
            // must be added here too, or the copy and the source will share it.
            var cloneBO = MemberwiseClone() as SAL_SaleOrder_Save_FSaleOrderEntry;
            cloneBO.FMaterialId = this.FMaterialId.Clone() as NumberField;
            cloneBO.FUnitID = this.FUnitID.Clone() as NumberField;
            cloneBO.FBomId = this.FBomId.Clone() as NumberField;
            cloneBO.FPriceUnitId = this.FPriceUnitId.Clone() as NumberField;
            cloneBO.FStockOrgId = this.FStockOrgId.Clone() as NumberField;
            cloneBO.FTaxCombination = this.FTaxCombination.Clone() as NumberField;
            cloneBO.FLot = this.FLot.Clone() as NumberField;
            cloneBO.FSetPriceUnitID = this.FSetPriceUnitID.Clone() as NumberField;
            cloneBO.FStockUnitID = this.FStockUnitID.Clone() as NumberField;
            return cloneBO;
        }

        #endregion ICloneable 成员

        /// <summary>
        /// NumberField properties start as empty objects so Clone can call Clone on them; the many
        /// string properties stay null and the counts start at zero.
        /// </summary>
        public SAL_SaleOrder_Save_FSaleOrderEntry()
        {
            FMaterialId = new NumberField();
            FUnitID = new NumberField();
            FBomId = new NumberField();
            FPriceUnitId = new NumberField();
            FStockOrgId = new NumberField();
            FTaxCombination = new NumberField();
            FLot = new NumberField();
            FSetPriceUnitID = new NumberField();
            FStockUnitID = new NumberField();
        }

        /// <summary>
        /// 分录内码
        /// </summary>
        public int FEntryID { get; set; }

        /// <summary>
        /// 物料
        /// </summary>
        public NumberField FMaterialId { get; set; }

        /// <summary>
        /// 物料名称
        /// </summary>
        public string FMaterialName { get; set; }

        /// <summary>
        /// 规格型号
        /// </summary>
        public string FMaterialModel { get; set; }

        /// <summary>
        /// 物料属性
        /// </summary>
        public string FMaterialType { get; set; }

        /// <summary>
        /// 单位
        /// </summary>
        public NumberField FUnitID { get; set; }

        /// <summary>
        /// 无税单价
        /// </summary>
        public double FPrice { get; set; }

        /// <summary>
        /// 含税单价
        /// </summary>
        public double FTaxPrice { get; set; }

        /// <summary>
        /// BOM版本
        /// </summary>
        public NumberField FBomId { get; set; }

        /// <summary>
        /// 计价单位
        /// </summary>
        public NumberField FPriceUnitId { get; set; }

        /// <summary>
        /// 计价单位换算量
        /// </summary>
        public int FPriceUnitQty { get; set; }

        /// <summary>
        /// 计价换算系数
        /// </summary>
        public string FPriceCoefficient { get; set; }

        /// <summary>
        /// 折扣率%
        /// </summary>
        public double FDiscountRate { get; set; }

        /// <summary>
        /// 折扣额
        /// </summary>
        public int FDiscount { get; set; }

        /// <summary>
        /// 税率
        /// </summary>
        public double FEntryTaxRate { get; set; }

        /// <summary>
        /// 税额
        /// </summary>
        public string FEntryTaxAmount { get; set; }

        /// <summary>
        /// 价税合计
        /// </summary>
        public string FAllAmount { get; set; }

        /// <summary>
        /// 税后净价
        /// </summary>
        public double FTaxNetPrice { get; set; }

        /// <summary>
        /// 基本单位数量
        /// </summary>
        public int FBaseUnitQty { get; set; }

        /// <summary>
        /// 交货控制
        /// </summary>
        public string FDeliveryControl { get; set; }

        /// <summary>
        /// 最大交货数量
        /// </summary>
        public int FDeliveryMaxQty { get; set; }

        /// <summary>
        /// 最小交货数量
        /// </summary>
        public int FDeliveryMinQty { get; set; }

        /// <summary>
        /// 到货在途期
        /// </summary>
        public string FTransportLeadTime1 { get; set; }

        /// <summary>
        /// 折前总金额
        /// </summary>
        public string FBefDisAllAmt { get; set; }

        /// <summary>
        /// 折前无税金额
        /// </summary>
        public string FBefDisAmt { get; set; }

        /// <summary>
        /// 折前税额本位币
        /// </summary>
        public string FTaxAmount_LC { get; set; }

        /// <summary>
        /// 折前无税金额本位币
        /// </summary>
        public string FAmount_LC { get; set; }

        /// <summary>
        /// 折前价税合计本位币
        /// </summary>
        public string FAllAmount_LC { get; set; }

        /// <summary>
        /// 关闭状态
        /// </summary>
        public string FMrpCloseStatus { get; set; }

        /// <summary>
        /// 冻结状态
        /// </summary>
        public string FMrpFreezeStatus { get; set; }

        /// <summary>
        /// 冻结人
        /// </summary>
        public string FFreezerId { get; set; }

        /// <summary>
        /// 冻结时间
        /// </summary>
        public string FFreezeDate { get; set; }

        /// <summary>
        /// 终止状态
        /// </summary>
        public string FMrpTerminateStatus { get; set; }

        /// <summary>
        /// 终止人
        /// </summary>
        public string FTerminaterId { get; set; }

        /// <summary>
        /// 终止时间
        /// </summary>
        public string FTerminateDate { get; set; }

        /// <summary>
        /// 参与发货基本关联数量
        /// </summary>
        public int FBaseDeliJoinQty { get; set; }

        /// <summary>
        /// 累计发货通知数量
        /// </summary>
        public int FDeliQty { get; set; }

        /// <summary>
        /// 累计出库数量
        /// </summary>
        public int FStockOutQty { get; set; }

        /// <summary>
        /// 累计退货通知数量
        /// </summary>
        public int FRetNoticeQty { get; set; }

        /// <summary>
        /// 累计退货数量
        /// </summary>
        public int FReturnQty { get; set; }

        /// <summary>
        /// 未出库数量
        /// </summary>
        public int FRemainOutQty { get; set; }

        /// <summary>
        /// 参与开票基本关联数量
        /// </summary>
        public int FBaseInvoiceJoinQty { get; set; }

        /// <summary>
        /// 已计划开票量
        /// </summary>
        public int FInvoiceJoinQty { get; set; }

        /// <summary>
        /// 开票数量
        /// </summary>
        public int FInvoiceQty { get; set; }

        /// <summary>
        /// 累计开票金额
        /// </summary>
        public string FInvoiceAmount { get; set; }

        /// <summary>
        /// 已收款金额
        /// </summary>
        public string FReceiveAmount { get; set; }

        /// <summary>
        /// 参与生成采购订单关联数量
        /// </summary>
        public int FBasePurJoinQty { get; set; }

        /// <summary>
        /// 采购关联数量
        /// </summary>
        public int FPurJoinQty { get; set; }

        /// <summary>
        /// 累计采购申请数量
        /// </summary>
        public int FPurReqQty { get; set; }

        /// <summary>
        /// 累计下达采购订单数量
        /// </summary>
        public int FPurOrderQty { get; set; }

        /// <summary>
        /// 收货组织
        /// </summary>
        public string FReceiptOrgId { get; set; }

        /// <summary>
        /// 收票组织
        /// </summary>
        public string FSettleOrgIds { get; set; }

        /// <summary>
        /// 无税金额
        /// </summary>
        public string FAmount { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string FEntryNote { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public int FQty { get; set; }

        /// <summary>
        /// 底价(元)
        /// </summary>
        public double FLimitDownPrice { get; set; }

        /// <summary>
        /// 系统单价
        /// </summary>
        public double FSysPrice { get; set; }

        /// <summary>
        /// 出库组织
        /// </summary>
        public NumberField FStockOrgId { get; set; }

        /// <summary>
        /// 累计出库数量(基本单位)
        /// </summary>
        public int FBaseStockOutQty { get; set; }

        /// <summary>
        /// 累计发货通知数量(基本单位)
        /// </summary>
        public int FBaseDeliQty { get; set; }

        /// <summary>
        /// 累计退货通知数量(基本单位)
        /// </summary>
        public int FBaseRetNoticeQty { get; set; }

        /// <summary>
        /// 累计退货数量(基本单位)
        /// </summary>
        public int FBaseReturnQty { get; set; }

        /// <summary>
        /// 累计采购申请数量(基本单位)
        /// </summary>
        public int FBasePurReqQty { get; set; }

        /// <summary>
        /// 累计下达采购订单数量(基本单位)
        /// </summary>
        public int FBasePurOrderQty { get; set; }

        /// <summary>
        /// 基本单位
        /// </summary>
        public string FBaseUnitId { get; set; }

        /// <summary>
        /// 变更标记
        /// </summary>
        public string FChangeFlag { get; set; }

        /// <summary>
        /// 地图编码
        /// </summary>
        public string FMapId { get; set; }

        /// <summary>
        /// 货主类型
        /// </summary>
        public string FOwnerTypeId { get; set; }

        /// <summary>
        /// 货主
        /// </summary>
        public string FOwnerId { get; set; }

        /// <summary>
        /// 是否赠品
        /// </summary>
        public string FIsFree { get; set; }

        /// <summary>
        /// 锁库数量
        /// </summary>
        public int FLOCKQTY { get; set; }

        /// <summary>
        /// 锁货标记
        /// </summary>
        public string FLOCKFLAG { get; set; }

        /// <summary>
        /// 生产日期
        /// </summary>
        public string FProduceDate { get; set; }

        /// <summary>
        /// 有效期至
        /// </summary>
        public string FExpiryDate { get; set; }

        /// <summary>
        /// 有效期单位
        /// </summary>
        public string FExpUnit { get; set; }

        /// <summary>
        /// 有效期
        /// </summary>
        public string FExpPeriod { get; set; }

        /// <summary>
        /// 物料是否生产件
        /// </summary>
        public string FMaterialIsProduce { get; set; }

        /// <summary>
        /// 税组合代码
        /// </summary>
        public NumberField FTaxCombination { get; set; }

        /// <summary>
        /// 批号
        /// </summary>
        public NumberField FLot { get; set; }

        /// <summary>
        /// 地图名称
        /// </summary>
        public string FMapName { get; set; }

        /// <summary>
        /// 辅助属性
        /// </summary>
        public string FAuxPropId { get; set; }

        /// <summary>
        /// 退货方式
        /// </summary>
        public string FReturnType { get; set; }

        /// <summary>
        /// 预计发货日期
        /// </summary>
        public string FDeliveryDate { get; set; }

        /// <summary>
        /// 参与调拨基本关联数量
        /// </summary>
        public int FTransJoinQty { get; set; }

        /// <summary>
        /// 参与调拨辅助关联数量(基本单位)
        /// </summary>
        public int FBaseTransJoinQty { get; set; }

        /// <summary>
        /// 来源类型
        /// </summary>
        public string FSrcType { get; set; }

        /// <summary>
        /// 源单编码
        /// </summary>
        public string FSrcBillNo { get; set; }

        /// <summary>
        /// 销售最大交货数量(基本单位)
        /// </summary>
        public int FBaseDeliveryMaxQty { get; set; }

        /// <summary>
        /// 销售最小交货数量(基本单位)
        /// </summary>
        public int FBaseDeliveryMinQty { get; set; }

        /// <summary>
        /// 参与委外入库基本数量
        /// </summary>
        public int FOEMInStockJoinQty { get; set; }

        /// <summary>
        /// 参与委外入库关联基本单位数量
        /// </summary>
        public int FBaseOEMInStockJoinQty { get; set; }

        /// <summary>
        /// 基本参与应收数量
        /// </summary>
        public int FBaseARJoinQty { get; set; }

        /// <summary>
        /// 是否退货
        /// </summary>
        public string FIsReturn { get; set; }

        /// <summary>
        /// 可用量
        /// </summary>
        public int FInventoryQty { get; set; }

        /// <summary>
        /// 业务流程
        /// </summary>
        public string FBFLowId { get; set; }

        /// <summary>
        /// 已采取措施
        /// </summary>
        public string FIsInventory { get; set; }

        /// <summary>
        /// 基本参与应收数量(不可修改)
        /// </summary>
        public int FBASEARQTY { get; set; }

        /// <summary>
        /// 应收关联金额(应收单)
        /// </summary>
        public string FARJOINAMOUNT { get; set; }

        /// <summary>
        /// 应收金额(应收单)
        /// </summary>
        public string FARAMOUNT { get; set; }

        /// <summary>
        /// 未出库量(销售单位)
        /// </summary>
        public int FBaseRemainOutQty { get; set; }

        /// <summary>
        /// 累计退货通知数量（不可修改）
        /// </summary>
        public int FReBackQty { get; set; }

        /// <summary>
        /// 累计退货通知数量（基本单位，不可修改）
        /// </summary>
        public int FBaseReBackQty { get; set; }

        /// <summary>
        /// 参与应收基本数量
        /// </summary>
        public int FARQTY { get; set; }

        /// <summary>
        /// 委外加工物料
        /// </summary>
        public string FMaterialIsSubContract { get; set; }

        /// <summary>
        /// 可出库量
        /// </summary>
        public int FCanOutQty { get; set; }

        /// <summary>
        /// 可出库量(基本单位)
        /// </summary>
        public int FBaseCanOutQty { get; set; }

        /// <summary>
        /// 可退货量
        /// </summary>
        public int FCanReturnQty { get; set; }

        /// <summary>
        /// 可退货量(基本单位)
        /// </summary>
        public int FBaseCanReturnQty { get; set; }

        /// <summary>
        /// 参与AP基本数量
        /// </summary>
        public int FBASEAPQTY { get; set; }

        /// <summary>
        /// AP关联冲减金额
        /// </summary>
        public string FAPAMOUNT { get; set; }

        /// <summary>
        /// 业务批号
        /// </summary>
        public string FMtoNo { get; set; }

        /// <summary>
        /// 优先级
        /// </summary>
        public string FPriority { get; set; }

        /// <summary>
        /// 预约类型
        /// </summary>
        public string FReserveType { get; set; }

        /// <summary>
        /// 最早计划交货时间
        /// </summary>
        public string FMinPlanDeliveryDate { get; set; }

        /// <summary>
        /// 发货协同状态
        /// </summary>
        public string FDeliveryStatus { get; set; }

        /// <summary>
        /// 源单数量
        /// </summary>
        public int FOldQty { get; set; }

        /// <summary>
        /// 促销匹配类型
        /// </summary>
        public string FPromotionMatchType { get; set; }

        /// <summary>
        /// 价格表分录
        /// </summary>
        public string FPriceListEntry { get; set; }

        /// <summary>
        /// 已下达生产订单数量
        /// </summary>
        public int FAwaitQty { get; set; }

        /// <summary>
        /// 可用库存
        /// </summary>
        public int FAvailableQty { get; set; }

        /// <summary>
        /// 供货组织
        /// </summary>
        public string FSupplyOrgId { get; set; }

        /// <summary>
        /// 销售订单明细内码
        /// </summary>
        public int FNetOrderEntryId { get; set; }

        /// <summary>
        /// 计价基本数量
        /// </summary>
        public int FPriceBaseQty { get; set; }

        /// <summary>
        /// 计价单位
        /// </summary>
        public NumberField FSetPriceUnitID { get; set; }

        /// <summary>
        /// 库存单位
        /// </summary>
        public NumberField FStockUnitID { get; set; }

        /// <summary>
        /// 数量(库存)
        /// </summary>
        public int FStockQty { get; set; }

        /// <summary>
        /// 数量(基本单位)
        /// </summary>
        public int FStockBaseQty { get; set; }

        /// <summary>
        /// 可出库量(基本单位)
        /// </summary>
        public int FStockBaseCanOutQty { get; set; }

        /// <summary>
        /// 可退货量(基本单位)
        /// </summary>
        public int FStockBaseCanReturnQty { get; set; }

        /// <summary>
        /// 参与应收关联基本单位数量
        /// </summary>
        public int FStockBaseARJoinQty { get; set; }

        /// <summary>
        /// 参与调拨关联基本单位数量
        /// </summary>
        public int FStockBaseTransJoinQty { get; set; }

        /// <summary>
        /// 服务条款
        /// </summary>
        public string FServiceContext { get; set; }

        /// <summary>
        /// 参与采购关联基本单位数量
        /// </summary>
        public int FStockBasePurJoinQty { get; set; }

        /// <summary>
        /// 基本单位换算率
        /// </summary>
        public string FSalBaseNum { get; set; }

        /// <summary>
        /// 库存基本分母
        /// </summary>
        public string FStockBaseDen { get; set; }

        /// <summary>
        /// 源业务单位
        /// </summary>
        public string FSRCBIZUNITID { get; set; }

        /// <summary>
        /// 数量(采购单位)
        /// </summary>
        public int FPurBaseQty { get; set; }

        /// <summary>
        /// 采购单位
        /// </summary>
        public string FPurUnitID { get; set; }

        /// <summary>
        /// 数量(采购基本单位)
        /// </summary>
        public int FPurQty { get; set; }

        /// <summary>
        /// 参与应收关联基本单位数量(基本单位)
        /// </summary>
        public int FSalBaseARJoinQty { get; set; }

        /// <summary>
        /// 累计出库数量(基本单位的参考分子)
        /// </summary>
        public int FSTOCKBASESTOCKOUTQTY { get; set; }

        /// <summary>
        /// 累计退货通知数量(基本单位的参考分子)
        /// </summary>
        public int FSTOCKBASEREBACKQTY { get; set; }

        /// <summary>
        /// 最大出库超交率%
        /// </summary>
        public string FOUTLMTUNIT { get; set; }

        /// <summary>
        /// 最大出库超交率%
        /// </summary>
        public string FOutLmtUnitID { get; set; }

        /// <summary>
        /// 参与调拨退货数量
        /// </summary>
        public int FTRANSRETURNQTY { get; set; }

        /// <summary>
        /// 参与调拨退货数量(不可用)
        /// </summary>
        public int FTRANSRETURNBASEQTY { get; set; }

        /// <summary>
        /// 参与寄售结算数量
        /// </summary>
        public int FCONSIGNSETTQTY { get; set; }

        /// <summary>
        /// 参与寄售结算数量(不可用)
        /// </summary>
        public int FCONSIGNSETTBASEQTY { get; set; }

        /// <summary>
        /// 剩余数量
        /// </summary>
        public int FLeftQty { get; set; }

        /// <summary>
        /// 源单可用量
        /// </summary>
        public string FCurrentInventory { get; set; }

        /// <summary>
        /// 行类型
        /// </summary>
        public string FRowType { get; set; }

        /// <summary>
        /// 父项内码
        /// </summary>
        public string FParentMatId { get; set; }

        /// <summary>
        /// 行ID
        /// </summary>
        public string FRowId { get; set; }

        /// <summary>
        /// 父行ID
        /// </summary>
        public string FParentRowId { get; set; }

        /// <summary>
        /// 入库结算价 - 本位币系初始化数据使用，其他情况在通道过滤后赋空值
        /// </summary>
        public double FInStockPrice { get; set; }

        /// <summary>
        /// SO发货仓找不到上游单据的默认仓库
        /// </summary>
        public string FSOStockId { get; set; }

        /// <summary>
        /// SO发货仓位找不到上游单据的默认仓位
        /// </summary>
        public string FSOStockLocalId { get; set; }

        /// <summary>
        /// 计价(采购单位&采购基本单位)
        /// </summary>
        public string FPurPriceUnitId { get; set; }

        /// <summary>
        /// MRP计算
        /// </summary>
        public string FISMRP { get; set; }

        /// <summary>
        /// downTime时间戳
        /// </summary>
        public string FBarcode { get; set; }

        /// <summary>
        /// 零售门店
        /// </summary>
        public string FBranchId { get; set; }

        /// <summary>
        /// 推荐导购员
        /// </summary>
        public string FRetailSaleProm { get; set; }

        /// <summary>
        /// 基本参与应付数量(不可修改)
        /// </summary>
        public int FBASEFINARQTY { get; set; }

        /// <summary>
        /// 参与应收关联基本单位数量(基本单位)
        /// </summary>
        public int FSALBASEFINARQTY { get; set; }

        /// <summary>
        /// 整单折扣List
        /// </summary>
        public string FEntryDiscountList { get; set; }

        /// <summary>
        /// 最低售价
        /// </summary>
        public int FPriceDiscount { get; set; }

        /// <summary>
        /// 销售分成
        /// </summary>
        public string FRoyaltyitem { get; set; }
    }

    /// <summary> 计划跟踪行 </summary>
    public class SAL_SaleOrder_Save_FOrderEntryPlan : ICloneable
    {
        #region ICloneable 成员

        /// <summary>
        /// Copies a delivery plan row; FStockId is the only reference property besides strings, so
        /// it is the only one cloned separately.
        /// </summary>
        public object Clone()
        {
            // Ints and strings are copied by MemberwiseClone; strings are immutable, so sharing
            // them is harmless.
            var cloneBO = MemberwiseClone() as SAL_SaleOrder_Save_FOrderEntryPlan;
            cloneBO.FStockId = this.FStockId.Clone() as NumberField;
            return cloneBO;
        }

        #endregion ICloneable 成员

        /// <summary>
        /// FStockId starts as an empty NumberField so Clone never meets a null here unless a caller
        /// assigns one.
        /// </summary>
        public SAL_SaleOrder_Save_FOrderEntryPlan()
        {
            FStockId = new NumberField();
        }

        /// <summary>
        /// 明细内码
        /// </summary>
        public int FDetailID { get; set; }

        /// <summary>
        /// 发货组织
        /// </summary>
        public NumberField FStockId { get; set; }

        /// <summary>
        /// 计划单位
        /// </summary>
        public string FPlanUnitId { get; set; }

        /// <summary>
        /// 要求数量
        /// </summary>
        public int FPlanQty { get; set; }

        /// <summary>
        /// 承诺数量
        /// </summary>
        public int FDeliCommitQty { get; set; }

        /// <summary>
        /// 计划剩余数量
        /// </summary>
        public int FDeliRemainQty { get; set; }

        /// <summary>
        /// 交货地点编码
        /// </summary>
        public string FDetailLocId { get; set; }

        /// <summary>
        /// 交货地点
        /// </summary>
        public string FDetailLocAddress { get; set; }

        /// <summary>
        /// 要求日期
        /// </summary>
        public string FPlanDate { get; set; }

        /// <summary>
        /// 承诺日期
        /// </summary>
        public string FPlanDeliveryDate { get; set; }

        /// <summary>
        /// 在途期
        /// </summary>
        public string FTransportLeadTime { get; set; }

        /// <summary>
        /// 计划数量(基本单位)
        /// </summary>
        public int FBasePlanQty { get; set; }

        /// <summary>
        /// 承诺数量(基本单位)
        /// </summary>
        public int FBaseDeliCommitQty { get; set; }

        /// <summary>
        /// 计划剩余数量(基本单位)
        /// </summary>
        public int FBaseDeliRemainQty { get; set; }

        /// <summary>
        /// 计划基本单位
        /// </summary>
        public string FPlanBaseUnitId { get; set; }

        /// <summary>
        /// 通知数量
        /// </summary>
        public int FNOTICEQTY { get; set; }

        /// <summary>
        /// 剩余通知量
        /// </summary>
        public int FNOTICEREMAINQTY { get; set; }

        /// <summary>
        /// 基本单位通知量
        /// </summary>
        public int FNOTICEBASEQTY { get; set; }

        /// <summary>
        /// 基本单位剩余通知量
        /// </summary>
        public int FNOTICEREMAINBASEQTY { get; set; }
    }
}
