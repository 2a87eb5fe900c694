using Kingdee.AlleTra;
using Kingdee.AlleTra.BO.pub;
using System.Collections.ObjectModel;


namespace Kingdee.AlleTra.BO.Bas.Info
{
    /// <summary>
    /// BD_Empinfo 单条保存业务操作实体 (_Save)
    /// 人员((_Save))
    /// </summary>
    public class BD_Empinfo_Save : Kingdee.AlleTra.BO.pub.StdHeaderFormSave
    {
        /// <summary>
        /// Single-record save payload: one header object, created by the constructor so a fresh
        /// instance never has a null Model.
        /// </summary>
        public BD_Empinfo_Save_FBillHead Model { get; set; }
        /// <summary>
        /// Allocates an empty header so callers can set fields directly without a null check.
        /// </summary>
        public BD_Empinfo_Save()
        {
            Model = new BD_Empinfo_Save_FBillHead();
        }
    }

    /// <summary>
    /// Batch variant of the employee save: Model holds many headers, one per record to submit in a
    /// single call.
    /// </summary>
    public class BD_Empinfo_BatchSave : Kingdee.AlleTra.BO.pub.StdHeaderFormSave
    {
        /// <summary>
        /// Starts empty; an empty collection serializes as an empty list rather than null.
        /// </summary>
        public ObservableCollection<BD_Empinfo_Save_FBillHead> Model { get; set; }
        public BD_Empinfo_BatchSave()
        {
            Model = new ObservableCollection<BD_Empinfo_Save_FBillHead>();
        }
    }
    /// <summary>
    /// 人员_Save对象转换类 (BD_Empinfo_Save)
    /// FBillHead-(FBillHead)-基本信息
    /// FPostEntity-(FPostEntity)-任职经历
    /// FSHRMapEntity-(FSHRMapEntity)-共享属性映射信息
    /// FBankInfo-(FBankInfo)-银行账号
    /// </summary>
    public class BD_Empinfo_Save_FBillHead : System.ICloneable
    {
        /// <summary>
        /// Shallow copy. Every member of this class is an int or a string, so the copy shares
        /// nothing mutable with the source.
        /// </summary>
        public object Clone()
        {
            // MemberwiseClone copies value fields and string references; strings are immutable, so
            // editing the copy cannot alter the original.
            return this.MemberwiseClone();
        }

        /// <summary>
        /// 内码 (FID)
        /// </summary>
        public int FID { get; set; }

        /// <summary>
        /// 数据状态 (FDocumentStatus)
        /// </summary>
        public string FDocumentStatus { get; set; }

        /// <summary>
        /// 禁用状态 (FForbidStatus)
        /// </summary>
        public string FForbidStatus { get; set; }

        /// <summary>
        /// 姓名 (FName)[MLString]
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
        /// 禁用日期 (FForbidDate)
        /// </summary>
        public string FForbidDate { get; set; }

        /// <summary>
        /// 禁用人 (FForbidderId) 
        /// </summary>
        public string FForbidderId { get; set; }

        /// <summary>
        /// 工号 (FStaffNumber)
        /// </summary>
        public string FStaffNumber { get; set; }

        /// <summary>
        /// 照片 (FPhoto)[MLString]
        /// </summary>
        public string FPhoto { get; set; }

        /// <summary>
        /// 审核人 (FAuditorID) 
        /// </summary>
        public string FAuditorID { get; set; }

        /// <summary>
        /// 审核日期 (FAuditDate)
        /// </summary>
        public string FAuditDate { get; set; }

        /// <summary>
        /// 人力资源专员 (FIsHR) 
        /// </summary>
        public string FIsHR { get; set; }

        /// <summary>
        /// 地址 (FAddress)
        /// </summary>
        public string FAddress { get; set; }

        /// <summary>
        /// 手机 (FMobile)
        /// </summary>
        public string FMobile { get; set; }

        /// <summary>
        /// E-Mail (FEmail)
        /// </summary>
        public string FEmail { get; set; }

        /// <summary>
        /// 办公电话 (FTel)
        /// </summary>
        public string FTel { get; set; }

        /// <summary>
        /// 人员ID (FStaffId)
        /// </summary>
        public int FStaffId { get; set; }

        /// <summary>
        /// 身份证号码 (FPersonID)
        /// </summary>
        public string FPersonID { get; set; }

        /// <summary>
        /// 证件号码 (FBaseProperty8)
        /// </summary>
        public string FBaseProperty8 { get; set; }

        /// <summary>
        /// FIC卡ID (FFirstCardID)
        /// </summary>
        public string FFirstCardID { get; set; }

        /// <summary>
        /// 用户名 (FBaseProperty)
        /// </summary>
        public string FBaseProperty { get; set; }

        /// <summary>
        /// 出生日期 (FBaseProperty1)
        /// </summary>
        public string FBaseProperty1 { get; set; }

        /// <summary>
        /// 成本中心 (FBaseProperty9) 
        /// </summary>
        public string FBaseProperty9 { get; set; }

        /// <summary>
        /// 共享至HR系统 (FIsSHR) 
        /// </summary>
        public string FIsSHR { get; set; }

        /// <summary>
        /// 营业员 (FCreateCashier) 
        /// </summary>
        public string FCreateCashier { get; set; }

        /// <summary>
        /// 权限角色 (FUserRole)
        /// </summary>
        public string FUserRole { get; set; }

        /// <summary>
        /// 是否营业员 (FCreateUser) 
        /// </summary>
        public string FCreateUser { get; set; }

        /// <summary>
        /// 收银员组 (FCashierGrp)
        /// </summary>
        public string FCashierGrp { get; set; }

        /// <summary>
        /// 是否收银员 (FCreateSaler) 
        /// </summary>
        public string FCreateSaler { get; set; }

        /// <summary>
        /// 是否用户角色 (FUserId) 
        /// </summary>
        public string FUserId { get; set; }

        /// <summary>
        /// 收银员 (FCashierId) 
        /// </summary>
        public string FCashierId { get; set; }

        /// <summary>
        /// 营业员 (FSalerId) 
        /// </summary>
        public string FSalerId { get; set; }

        /// <summary>
        /// 关联业务组织 (FBranchID) 
        /// </summary>
        public string FBranchID { get; set; }

        /// <summary>
        /// 主职 (FPostId) 
        /// </summary>
        public string FPostId { get; set; }

        /// <summary>
        /// 入职日期 (FJoinDate)
        /// </summary>
        public string FJoinDate { get; set; }

        /// <summary>
        /// U门户账号 (FUniportalNo)
        /// </summary>
        public string FUniportalNo { get; set; }

    }

    /// <summary>
    /// FPostEntity-(FPostEntity)-任职经历
    /// </summary>
    public class BD_Empinfo_Save_FPostEntity : System.ICloneable
    {
        /// <summary>
        /// Shallow copy of a post-history entry. All fields are int or string, so MemberwiseClone
        /// alone gives an independent copy.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        /// <summary>
        /// 单据体标识 (FENTRYID)
        /// </summary>
        public int FENTRYID { get; set; }

        /// <summary>
        /// 职位 (FPost) 
        /// </summary>
        public string FPost { get; set; }

        /// <summary>
        /// 开始日期 (FStaffStartDate)
        /// </summary>
        public string FStaffStartDate { get; set; }

        /// <summary>
        /// 所属部门 (FPostDept) 
        /// </summary>
        public string FPostDept { get; set; }

        /// <summary>
        /// 数据状态 (FStaffDocumentStatus)
        /// </summary>
        public string FStaffDocumentStatus { get; set; }

        /// <summary>
        /// 禁用状态 (FStaffForbidStatus)
        /// </summary>
        public string FStaffForbidStatus { get; set; }

        /// <summary>
        /// 离职原因 (FBaseProperty3) 
        /// </summary>
        public string FBaseProperty3 { get; set; }

        /// <summary>
        /// 任职详细信息
        /// </summary>
        public string FStaffDetails { get; set; }

        /// <summary>
        /// 主职 (FIsFirstPost)
        /// </summary>
        public string FIsFirstPost { get; set; }

        /// <summary>
        /// 工作组织 (FWorkOrgId) 
        /// </summary>
        public string FWorkOrgId { get; set; }

    }

    /// <summary>
    /// FSHRMapEntity-(FSHRMapEntity)-共享属性映射信息
    /// </summary>
    public class BD_Empinfo_Save_FSHRMapEntity : System.ICloneable
    {
        /// <summary>
        /// Shallow copy of a shared-attribute mapping entry. Only string fields, so no member needs
        /// a deep copy.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        /// <summary>
        /// 人员映射ID (FMAPID)
        /// </summary>
        public string FMAPID { get; set; }

        /// <summary>
        /// 编码 (FSHRNumber)
        /// </summary>
        public string FSHRNumber { get; set; }

        /// <summary>
        /// HR人员ID (FShrId)
        /// </summary>
        public string FShrId { get; set; }

        /// <summary>
        /// 姓名 (FSHRName)
        /// </summary>
        public string FSHRName { get; set; }

        /// <summary>
        /// HR状态 (FSHRStatus)
        /// </summary>
        public string FSHRStatus { get; set; }

    }

    /// <summary>
    /// FBankInfo-(FBankInfo)-银行账号
    /// </summary>
    public class BD_Empinfo_Save_FBankInfo : System.ICloneable
    {
        /// <summary>
        /// Shallow copy of a bank account entry. Only string fields, so MemberwiseClone is enough.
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
        /// 开户银行 (FOpenBankName)
        /// </summary>
        public string FOpenBankName { get; set; }

        /// <summary>
        /// 银行账号 (FBankCode)
        /// </summary>
        public string FBankCode { get; set; }

        /// <summary>
        /// 开户名称(户名) (FBankHolder)
        /// </summary>
        public string FBankHolder { get; set; }

        /// <summary>
        /// 账户币别 (FBankCurrencyId) 
        /// </summary>
        public string FBankCurrencyId { get; set; }

        /// <summary>
        /// 是否默认账户 (FBankIsDefault)
        /// </summary>
        public string FBankIsDefault { get; set; }

        /// <summary>
        /// 摘要 (FBankDesc)
        /// </summary>
        public string FBankDesc { get; set; }

        /// <summary>
        /// 开户行地址 (FOpenAddressRec)
        /// </summary>
        public string FOpenAddressRec { get; set; }

        /// <summary>
        /// 联行号 (FCNAPS)
        /// </summary>
        public string FCNAPS { get; set; }

        /// <summary>
        /// 账户类型 (FBankTypeRec)
        /// </summary>
        public string FBankTypeRec { get; set; }

        /// <summary>
        /// 自由格式的账号 (FTextBankDetail)
        /// </summary>
        public string FTextBankDetail { get; set; }

        /// <summary>
        /// 银行账号 (FBankDetail)
        /// </summary>
        public string FBankDetail { get; set; }

    }

}
