using System;

namespace Kingdee.AlleTra.BO.Bas.Info
{
    /// <summary>
    /// Department master-data header; every field, including IDs, dates and flags, is a string, so
    /// no value is parsed or checked here.
    /// </summary>
    public class BD_Department_Save_FBillHead : ICloneable
    {
        public Object Clone()
        {
            // All fields are strings, so MemberwiseClone gives an independent copy.
            return this.MemberwiseClone();
        }
        
        /// <summary>
        /// Nothing is set here; every field stays null until assigned.
        /// </summary>
        public BD_Department_Save_FBillHead()
        {
        }
        
        /// <summary>
        /// 单据内码
        /// </summary>
        public String FDEPTID { get; set; }
        
        /// <summary>
        /// 单据状态
        /// </summary>
        public String FDocumentStatus { get; set; }
        
        /// <summary>
        /// 禁用状态
        /// </summary>
        public String FForbidStatus { get; set; }
        
        /// <summary>
        /// 多语言文本字段
        /// </summary>
        public String FName { get; set; }
        
        /// <summary>
        /// 编码
        /// </summary>
        public String FNumber { get; set; }
        
        /// <summary>
        /// 描述
        /// </summary>
        public String FDescription { get; set; }
        
        /// <summary>
        /// 创建组织
        /// </summary>
        public String FCreateOrgId { get; set; }
        
        /// <summary>
        /// 使用组织
        /// </summary>
        public String FUseOrgId { get; set; }
        
        /// <summary>
        /// 创建人
        /// </summary>
        public String FCreatorId { get; set; }
        
        /// <summary>
        /// 修改人
        /// </summary>
        public String FModifierId { get; set; }
        
        /// <summary>
        /// 创建日期
        /// </summary>
        public String FCreateDate { get; set; }
        
        /// <summary>
        /// 修改日期
        /// </summary>
        public String FModifyDate { get; set; }
        
        /// <summary>
        /// 辅助码
        /// </summary>
        public String FHelpCode { get; set; }
        
        /// <summary>
        /// 全名
        /// </summary>
        public String FFullName { get; set; }
        
        /// <summary>
        /// 生效日期
        /// </summary>
        public String FEffectDate { get; set; }
        
        /// <summary>
        /// 失效日期
        /// </summary>
        public String FLapseDate { get; set; }
        
        /// <summary>
        /// 审核人
        /// </summary>
        public String FAuditorID { get; set; }
        
        /// <summary>
        /// 审核日期
        /// </summary>
        public String FAuditDate { get; set; }
        
        /// <summary>
        /// FParentID
        /// </summary>
        public String FParentID { get; set; }
        
        /// <summary>
        /// 禁用人
        /// </summary>
        public String FForbidderID { get; set; }
        
        /// <summary>
        /// 禁用日期
        /// </summary>
        public String FForbidDate { get; set; }
        
        /// <summary>
        /// 是否HR部门
        /// </summary>
        public String FIsHRDept { get; set; }
        
        /// <summary>
        /// 组织
        /// </summary>
        public String FOrg { get; set; }
        
        /// <summary>
        /// 是否组织
        /// </summary>
        public String FIsOrg { get; set; }
        
        /// <summary>
        /// 是否仓库
        /// </summary>
        public String FIsStock { get; set; }
        
        /// <summary>
        /// 默认组织仓库
        /// </summary>
        public String FWIPStockID { get; set; }
        
        /// <summary>
        /// 默认组织仓位
        /// </summary>
        public String FWIPLocationID { get; set; }
        
        /// <summary>
        /// FLevelCode
        /// </summary>
        public String FLevelCode { get; set; }
        
        /// <summary>
        /// 层次
        /// </summary>
        public String FDepth { get; set; }
        
        /// <summary>
        /// 根节点标识
        /// </summary>
        public String FIsRoot { get; set; }
        
        /// <summary>
        /// 部门属性
        /// </summary>
        public String FDeptProperty { get; set; }
        
        /// <summary>
        /// FGroup
        /// </summary>
        public String FGroup { get; set; }
        
        /// <summary>
        /// FIsSHR
        /// </summary>
        public String FIsSHR { get; set; }
        
        /// <summary>
        /// FIsCopyFlush
        /// </summary>
        public String FIsCopyFlush { get; set; }
        
    }
}
