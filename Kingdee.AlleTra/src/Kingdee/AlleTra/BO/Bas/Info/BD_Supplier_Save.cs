using Kingdee.AlleTra;
using Kingdee.AlleTra.BO.pub;
using System.Collections.ObjectModel;


namespace Kingdee.AlleTra.BO.Bas.Info
{
    /// <summary>
    /// BD_Supplier 单条保存业务操作实体 (_Save)
    /// 供应商(_Save)
    /// </summary>
    public class BD_Supplier_Save : Kingdee.AlleTra.BO.pub.StdHeaderFormSave
    {
        /// <summary>
        /// Single-record supplier save payload; the constructor fills Model, so it is never null on
        /// a new instance.
        /// </summary>
        public BD_Supplier_Save_FBillHead Model { get; set; }
        public BD_Supplier_Save()
        {
            Model = new BD_Supplier_Save_FBillHead();
        }
    }

    /// <summary>
    /// Batch variant of the supplier save: Model holds one header per supplier sent in a single
    /// request.
    /// </summary>
    public class BD_Supplier_BatchSave : Kingdee.AlleTra.BO.pub.StdHeaderFormSave
    {
        /// <summary>
        /// Starts empty, so callers can call Add straight away.
        /// </summary>
        public ObservableCollection<BD_Supplier_Save_FBillHead> Model { get; set; }
        public BD_Supplier_BatchSave()
        {
            Model = new ObservableCollection<BD_Supplier_Save_FBillHead>();
        }
    }
    /// <summary>
    /// 供应商_Save对象转换类 (BD_Supplier_Save)
    /// FBillHead-(FBillHead)-基本信息表头
    /// FBaseInfo-(FBaseInfo)-基本信息
    /// FBusinessInfo-(FBusinessInfo)-业务信息
    /// FFinanceInfo-(FFinanceInfo)-财务信息
    /// FBankInfo-(FBankInfo)-银行账户
    /// FLocationInfo-(FLocationInfo)-地点
    /// FSupplierContact-(FSupplierContact)-联系
    /// </summary>
    public class BD_Supplier_Save_FBillHead : System.ICloneable
    {
        /// <summary>
        /// Unlike the all-string entities, this header holds NumberField references, so those must
        /// be copied separately.
        /// </summary>
        public object Clone()
        {
            BD_Supplier_Save_FBillHead oo = (BD_Supplier_Save_FBillHead)this.MemberwiseClone();
            // MemberwiseClone would leave both copies pointing at one NumberField, and setting
            // FNumber on the clone would change the source. Cloning each field keeps them apart.
            // This throws if the field was set to null after construction.
            oo.FSupplierId = (NumberField)this.FSupplierId.Clone();
            oo.FCorrespondOrgId = (NumberField)this.FCorrespondOrgId.Clone();
            return oo;
        }

        /// <summary>
        /// Both NumberField members are created here. Clone dereferences them, and nested
        /// assignments such as FSupplierId.FNumber need a non-null target.
        /// </summary>
        public BD_Supplier_Save_FBillHead()
        {
            FSupplierId = new NumberField();
            FCorrespondOrgId = new NumberField();
        }

        /// <summary>
        /// 供应商ID (FSupplierId) 
        /// </summary>
        public NumberField FSupplierId { get; set; }

        /// <summary>
        /// 数据状态 (FDocumentStatus)
        /// </summary>
        public string FDocumentStatus { get; set; }

        /// <summary>
        /// 禁用状态 (FForbidStatus)
        /// </summary>
        public string FForbidStatus { get; set; }

        /// <summary>
        /// 供应商 (FName)[MLString]
        /// </summary>
        public string FName { get; set; }

        /// <summary>
        /// 编码 (FNumber)
        /// </summary>
        public string FNumber { get; set; }

        /// <summary>
        /// 备注 (FDescription)
        /// </summary>
        public string FDescription { get; set; }

        /// <summary>
        /// 创建组织 (FCreateOrgId) 
        /// </summary>
        public string FCreateOrgId { get; set; }

        /// <summary>
        /// 使用组织 (FUseOrgId) 
        /// </summary>
        public string FUseOrgId { get; set; }


        /// <summary>
        /// 创建人 (FCreatorId) 
        /// </summary>
        public string FCreatorId { get; set; }

        /// <summary>
        /// 最后修改人 (FModifierId) 
        /// </summary>
        public string FModifierId { get; set; }

        /// <summary>
        /// 创建日期 (FCreateDate)
        /// </summary>
        public string FCreateDate { get; set; }

        /// <summary>
        /// 最后修改日期 (FModifyDate)
        /// </summary>
        public string FModifyDate { get; set; }

        /// <summary>
        /// 简称 (FShortName)
        /// </summary>
        public string FShortName { get; set; }

        /// <summary>
        /// 禁用人 (FForbiderId) 
        /// </summary>
        public string FForbiderId { get; set; }

        /// <summary>
        /// 禁用日期 (FForbidDate)
        /// </summary>
        public string FForbidDate { get; set; }

        /// <summary>
        /// 审核日期 (FAuditDate)
        /// </summary>
        public string FAuditDate { get; set; }

        /// <summary>
        /// 审核人 (FAuditorId) 
        /// </summary>
        public string FAuditorId { get; set; }

        /// <summary>
        /// 采购组 (FGroup) 
        /// </summary>
        public string FGroup { get; set; }

        /// <summary>
        /// 往来单位 (FCorrespondOrgId) 
        /// </summary>
        public NumberField FCorrespondOrgId { get; set; }

        /// <summary>
        /// 允许供应商使用协同账户 (FSYNCGYOWNERSTATUS)
        /// </summary>
        public string FSYNCGYOWNERSTATUS { get; set; }

        /// <summary>
        /// 注册号 (FRegNumber)
        /// </summary>
        public string FRegNumber { get; set; }

        /// <summary>
        /// 企业性质 (F_QY) 
        /// </summary>
        public string F_QY { get; set; }

        /// <summary>
        /// 备注 (F_BZ)
        /// </summary>
        public string F_BZ { get; set; }

    }

    /// <summary>
    /// FBaseInfo-(FBaseInfo)-基本信息
    /// </summary>
    public class BD_Supplier_Save_FBaseInfo : System.ICloneable
    {
        /// <summary>
        /// All fields are int or string, so a shallow copy is independent of the source.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        /// <summary>
        /// 标识 (FEntryId)
        /// </summary>
        public int FEntryId { get; set; }

        /// <summary>
        /// 国家/地区 (FCountry) 
        /// </summary>
        public string FCountry { get; set; }

        /// <summary>
        /// 省份(州) (FProvincial) 
        /// </summary>
        public string FProvincial { get; set; }

        /// <summary>
        /// 邮政编码 (FZip)
        /// </summary>
        public string FZip { get; set; }

        /// <summary>
        /// 语言 (FLanguage) 
        /// </summary>
        public string FLanguage { get; set; }

        /// <summary>
        /// 通讯地址 (FAddress)
        /// </summary>
        public string FAddress { get; set; }

        /// <summary>
        /// 公司网址 (FWebSite)
        /// </summary>
        public string FWebSite { get; set; }

        /// <summary>
        /// 注册地址 (FRegisterAddress)
        /// </summary>
        public string FRegisterAddress { get; set; }

        /// <summary>
        /// 主营行业 (FTrade) 
        /// </summary>
        public string FTrade { get; set; }

        /// <summary>
        /// 公司性质 (FCompanyNature) 
        /// </summary>
        public string FCompanyNature { get; set; }

        /// <summary>
        /// 成立日期 (FFoundDate)
        /// </summary>
        public string FFoundDate { get; set; }

        /// <summary>
        /// 法人代表 (FLegalPerson)
        /// </summary>
        public string FLegalPerson { get; set; }

        /// <summary>
        /// 注册资本 (FRegisterFund)
        /// </summary>
        public string FRegisterFund { get; set; }

        /// <summary>
        /// 工商注册号 (FRegisterCode)
        /// </summary>
        public string FRegisterCode { get; set; }

        /// <summary>
        /// 企业许可证号 (FTendPermit)
        /// </summary>
        public string FTendPermit { get; set; }

        /// <summary>
        /// 供应商采购部门ID (FDeptId)
        /// </summary>
        public string FDeptId { get; set; }

        /// <summary>
        /// 供应商采购员ID (FStaffId)
        /// </summary>
        public int FStaffId { get; set; }

        /// <summary>
        /// 供应商类别 (FSupplierClassify) 
        /// </summary>
        public string FSupplierClassify { get; set; }

        /// <summary>
        /// 企业分类 (FCompanyClassify) 
        /// </summary>
        public string FCompanyClassify { get; set; }

        /// <summary>
        /// 供应商等级 (FSupplierGrade) 
        /// </summary>
        public string FSupplierGrade { get; set; }

        /// <summary>
        /// 启用日期 (FStartDate)
        /// </summary>
        public string FStartDate { get; set; }

        /// <summary>
        /// 终止日期 (FEndDate)
        /// </summary>
        public string FEndDate { get; set; }

        /// <summary>
        /// 企业规模 (FCompanyScale)
        /// </summary>
        public string FCompanyScale { get; set; }

        /// <summary>
        /// 供应分类 (FSupplyClassify)
        /// </summary>
        public string FSupplyClassify { get; set; }

        /// <summary>
        /// 统一社会信用代码 (FSOCIALCRECODE)
        /// </summary>
        public string FSOCIALCRECODE { get; set; }

    }

    /// <summary>
    /// FBusinessInfo-(FBusinessInfo)-业务信息
    /// </summary>
    public class BD_Supplier_Save_FBusinessInfo : System.ICloneable
    {
        /// <summary>
        /// The NumberField members FPRICELISTID and FDiscountListId are reference types, so they
        /// are cloned one by one after the shallow copy. Any NumberField added later must get the
        /// same treatment.
        /// </summary>
        public object Clone()
        {
            BD_Supplier_Save_FBusinessInfo oo = (BD_Supplier_Save_FBusinessInfo)this.MemberwiseClone();
            oo.FPRICELISTID = (NumberField)this.FPRICELISTID.Clone();
            oo.FDiscountListId = (NumberField)this.FDiscountListId.Clone();
            return oo;
        }

        /// <summary>
        /// Creates the NumberField members up front so Clone and nested setters never find them
        /// null.
        /// </summary>
        public BD_Supplier_Save_FBusinessInfo()
        {
            FPRICELISTID = new NumberField();
            FDiscountListId = new NumberField();
        }

        /// <summary>
        /// 标识 (FEntryId)
        /// </summary>
        public int FEntryId { get; set; }

        /// <summary>
        /// 采购组织 (FPurchaserGroupId) 
        /// </summary>
        public string FPurchaserGroupId { get; set; }

        /// <summary>
        /// 最小采购金额 (FMinPOValue)
        /// </summary>
        public string FMinPOValue { get; set; }

        /// <summary>
        /// 订单需要确认 (FNeedConfirm)
        /// </summary>
        public string FNeedConfirm { get; set; }

        /// <summary>
        /// 策略供应商 (FParentSupplierId) 
        /// </summary>
        public string FParentSupplierId { get; set; }

        /// <summary>
        /// 状态 (FBusinessStatus)
        /// </summary>
        public string FBusinessStatus { get; set; }

        /// <summary>
        /// 额度冻结 (FFreezeLimit)
        /// </summary>
        public string FFreezeLimit { get; set; }

        /// <summary>
        /// 结算方式 (FSettleTypeId) 
        /// </summary>
        public string FSettleTypeId { get; set; }

        /// <summary>
        /// 价格表 (FPRICELISTID) 
        /// </summary>
        public NumberField FPRICELISTID { get; set; }

        /// <summary>
        /// 默认委外仓库 (FWipStockPlaceId) 
        /// </summary>
        public string FWipStockPlaceId { get; set; }

        /// <summary>
        /// 默认委外仓库 (FWipStockId) 
        /// </summary>
        public string FWipStockId { get; set; }

        /// <summary>
        /// 折扣表 (FDiscountListId) 
        /// </summary>
        public NumberField FDiscountListId { get; set; }

        /// <summary>
        /// 提供商ID (FProviderId)
        /// </summary>
        public string FProviderId { get; set; }

        /// <summary>
        /// 冻结人 (FFreezeOperator) 
        /// </summary>
        public string FFreezeOperator { get; set; }

        /// <summary>
        /// 冻结/解冻日期 (FFreezeDate)
        /// </summary>
        public string FFreezeDate { get; set; }

        /// <summary>
        /// 供货仓库 (FVmiStockId) 
        /// </summary>
        public string FVmiStockId { get; set; }

        /// <summary>
        /// VMI业务 (FVmiBusiness)
        /// </summary>
        public string FVmiBusiness { get; set; }

        /// <summary>
        /// 供方联系驱动 (FEnableSL)
        /// </summary>
        public string FEnableSL { get; set; }

        /// <summary>
        /// 采购质检存款比率 (FDepositRatio)
        /// </summary>
        public string FDepositRatio { get; set; }

    }

    /// <summary>
    /// FFinanceInfo-(FFinanceInfo)-财务信息
    /// </summary>
    public class BD_Supplier_Save_FFinanceInfo : System.ICloneable
    {
        /// <summary>
        /// Deep-copies FSettleId and FChargeId for the same reason as the header: the shallow copy
        /// would share them with the source.
        /// </summary>
        public object Clone()
        {
            BD_Supplier_Save_FFinanceInfo oo = (BD_Supplier_Save_FFinanceInfo)this.MemberwiseClone();
            oo.FSettleId = (NumberField)this.FSettleId.Clone();
            oo.FChargeId = (NumberField)this.FChargeId.Clone();
            return oo;
        }

        /// <summary>
        /// Creates the NumberField members up front; Clone assumes they are non-null.
        /// </summary>
        public BD_Supplier_Save_FFinanceInfo()
        {
            FSettleId = new NumberField();
            FChargeId = new NumberField();
        }

        /// <summary>
        /// 标识 (FEntryId)
        /// </summary>
        public int FEntryId { get; set; }

        /// <summary>
        /// 币别 (FPayCurrencyId) 
        /// </summary>
        public string FPayCurrencyId { get; set; }

        /// <summary>
        /// 企业编码 (FCustomerId)
        /// </summary>
        public string FCustomerId { get; set; }

        /// <summary>
        /// 预付款余额 (FPayAdvanceAmount)
        /// </summary>
        public string FPayAdvanceAmount { get; set; }

        /// <summary>
        /// 纳税登记号 (FTaxRegisterCode)
        /// </summary>
        public string FTaxRegisterCode { get; set; }

        /// <summary>
        /// 纳税人类别 (FTendType)
        /// </summary>
        public string FTendType { get; set; }

        /// <summary>
        /// 默认税组 (FTaxType) 
        /// </summary>
        public string FTaxType { get; set; }

        /// <summary>
        /// 摘要 (FFinanceDesc)
        /// </summary>
        public string FFinanceDesc { get; set; }

        /// <summary>
        /// 供应商付款条件 (FPayCondition) 
        /// </summary>
        public string FPayCondition { get; set; }

        /// <summary>
        /// 发票类型 (FInvoiceType)
        /// </summary>
        public string FInvoiceType { get; set; }

        /// <summary>
        /// 收款单位 (FSettleId) 
        /// </summary>
        public NumberField FSettleId { get; set; }

        /// <summary>
        /// 付款单位 (FChargeId) 
        /// </summary>
        public NumberField FChargeId { get; set; }

        /// <summary>
        /// 默认税率 (FTaxRateId) 
        /// </summary>
        public string FTaxRateId { get; set; }

    }

    /// <summary>
    /// FBankInfo-(FBankInfo)-银行账户
    /// </summary>
    public class BD_Supplier_Save_FBankInfo : System.ICloneable
    {
        /// <summary>
        /// Only string fields, so MemberwiseClone alone gives an independent copy.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        /// <summary>
        /// 标识 (FBankId)
        /// </summary>
        public string FBankId { get; set; }

        /// <summary>
        /// 账号国家(地区) (FBankCountry)
        /// </summary>
        public string FBankCountry { get; set; }

        /// <summary>
        /// 银行账号 (FBankCode)
        /// </summary>
        public string FBankCode { get; set; }

        /// <summary>
        /// 开户名称(户名) (FBankHolder)
        /// </summary>
        public string FBankHolder { get; set; }

        /// <summary>
        /// 是否默认账户 (FBankIsDefault)
        /// </summary>
        public string FBankIsDefault { get; set; }

        /// <summary>
        /// 摘要 (FBankDesc)
        /// </summary>
        public string FBankDesc { get; set; }

        /// <summary>
        /// 账户币别 (FBankCurrencyId) 
        /// </summary>
        public string FBankCurrencyId { get; set; }

        /// <summary>
        /// 开户银行 (FOpenBankName)
        /// </summary>
        public string FOpenBankName { get; set; }

        /// <summary>
        /// 账户类型 (FBankTypeRec)
        /// </summary>
        public string FBankTypeRec { get; set; }

        /// <summary>
        /// 开户行地址 (FOpenAddressRec)
        /// </summary>
        public string FOpenAddressRec { get; set; }

        /// <summary>
        /// 联行号 (FCNAPS)
        /// </summary>
        public string FCNAPS { get; set; }

        /// <summary>
        /// SWIFT代码 (FSwiftCode)
        /// </summary>
        public string FSwiftCode { get; set; }

        /// <summary>
        /// 银行账号 (FTextBankDetail)
        /// </summary>
        public string FTextBankDetail { get; set; }

        /// <summary>
        /// 银行账号 (FBankDetail)
        /// </summary>
        public string FBankDetail { get; set; }

    }

    /// <summary>
    /// FLocationInfo-(FLocationInfo)-地点
    /// </summary>
    public class BD_Supplier_Save_FLocationInfo : System.ICloneable
    {
        /// <summary>
        /// Only string fields, so MemberwiseClone alone gives an independent copy.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        /// <summary>
        /// 标识 (FLocationId)
        /// </summary>
        public string FLocationId { get; set; }

        /// <summary>
        /// 运输天数 (FTransportDays)
        /// </summary>
        public string FTransportDays { get; set; }

        /// <summary>
        /// 计划收货期 (FPlanDeliveryPeriod)
        /// </summary>
        public string FPlanDeliveryPeriod { get; set; }

        /// <summary>
        /// 备注 (FLocDesc)
        /// </summary>
        public string FLocDesc { get; set; }

        /// <summary>
        /// 编码 (FLocNumber)
        /// </summary>
        public string FLocNumber { get; set; }

        /// <summary>
        /// 名称 (FLocName)
        /// </summary>
        public string FLocName { get; set; }

        /// <summary>
        /// 地址 (FLocAddress)
        /// </summary>
        public string FLocAddress { get; set; }

        /// <summary>
        /// 使用 (FLocIsUsed)
        /// </summary>
        public string FLocIsUsed { get; set; }

        /// <summary>
        /// 电话 (FLocTel)
        /// </summary>
        public string FLocTel { get; set; }

        /// <summary>
        /// 手机 (FLocMobile)
        /// </summary>
        public string FLocMobile { get; set; }

        /// <summary>
        /// 传真 (FLocFax)
        /// </summary>
        public string FLocFax { get; set; }

        /// <summary>
        /// 电子邮件 (FLocEMail)
        /// </summary>
        public string FLocEMail { get; set; }

        /// <summary>
        /// 默认供货 (FIsDefaultSupply)
        /// </summary>
        public string FIsDefaultSupply { get; set; }

        /// <summary>
        /// 默认结算 (FIsDefaultSettle)
        /// </summary>
        public string FIsDefaultSettle { get; set; }

        /// <summary>
        /// 默认付款 (FIsDefaultPayee)
        /// </summary>
        public string FIsDefaultPayee { get; set; }

        /// <summary>
        /// 联系人 (FLocContact) 
        /// </summary>
        public string FLocContact { get; set; }

        /// <summary>
        /// 新联系人 (FLocNewContact) 
        /// </summary>
        public string FLocNewContact { get; set; }

    }

    /// <summary>
    /// FSupplierContact-(FSupplierContact)-联系
    /// </summary>
    public class BD_Supplier_Save_FSupplierContact : System.ICloneable
    {
        /// <summary>
        /// Only string fields, so MemberwiseClone alone gives an independent copy.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        /// <summary>
        /// 标识 (FContactId)
        /// </summary>
        public string FContactId { get; set; }

        /// <summary>
        /// 联系人 (FContact) 
        /// </summary>
        public string FContact { get; set; }

        /// <summary>
        /// 职务 (FPost)
        /// </summary>
        public string FPost { get; set; }

        /// <summary>
        /// 电话 (FTel)
        /// </summary>
        public string FTel { get; set; }

        /// <summary>
        /// 手机 (FMobile)
        /// </summary>
        public string FMobile { get; set; }

        /// <summary>
        /// 传真 (FFax)
        /// </summary>
        public string FFax { get; set; }

        /// <summary>
        /// 电子邮件 (FEMail)
        /// </summary>
        public string FEMail { get; set; }

        /// <summary>
        /// IM号码 (FIMCode)
        /// </summary>
        public string FIMCode { get; set; }

        /// <summary>
        /// 是否默认 (FContactIsDefault)
        /// </summary>
        public string FContactIsDefault { get; set; }

        /// <summary>
        /// 备注 (FContactDescription)
        /// </summary>
        public string FContactDescription { get; set; }

        /// <summary>
        /// 通用联系人ID (FCommonContactId) 
        /// </summary>
        public string FCommonContactId { get; set; }

        /// <summary>
        /// 编码 (FContactNumber)
        /// </summary>
        public string FContactNumber { get; set; }

        /// <summary>
        /// 禁用状态 (FConForbidStatus)
        /// </summary>
        public string FConForbidStatus { get; set; }

        /// <summary>
        /// 性别 (FGender)
        /// </summary>
        public string FGender { get; set; }

    }

}
