/*
 * Holds the save options shared by every batch-save request body; the bill-specific batch classes
 * inherit it and add their Model list. All flags are strings holding "true" or "false" rather than
 * booleans. The constructor sets a default for each one, so a subclass object has every option
 * filled once only Model has been populated.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;

namespace Kingdee.AlleTra.BO.pub
{
    /// <summary>
    /// 标准表头-单据批量保存通用模式
    /// </summary>
    public class StdHeaderFormSave
    {
        public StdHeaderFormSave()
        {
            Creator = string.Empty;
            this.SubSystemId = string.Empty;
            this.InterationFlags = string.Empty;
            // Every flag default here is "true" except IsVerifyBaseDataField, which is "false"; a
            // caller changes one by assigning the other string.
            this.IsDeleteEntry = "true";
            this.IsVerifyBaseDataField = "false";
            this.IsEntryBatchFill = "true";
            this.ValidateFlag = "true";
            this.NumberSearch = "true";
            this.IsAutoSubmitAndAudit = "true";
            // Both field-name lists start as empty arrays rather than null, so they are sent as
            // empty lists unless a caller supplies names.
            this.NeedUpDateFields = new List<string>().ToArray();
            this.NeedReturnFields = new List<string>().ToArray();
        }

        /// <summary>
        /// 操作人
        /// </summary>
        public string Creator { get; set; }

        /// <summary>
        /// 需要更新的字段名
        /// </summary>
        public string[] NeedUpDateFields { get; set; }

        /// <summary>
        /// 需要返回的字段名
        /// </summary>
        public string[] NeedReturnFields { get; set; }

        /// <summary>
        /// 是否删除原有分录
        /// </summary>
        public string IsDeleteEntry { get; set; }

        /// <summary>
        /// 订阅子系统Id
        /// </summary>
        public string SubSystemId { get; set; }

        /// <summary>
        /// 是否验证基础资料有效性
        /// </summary>
        public string IsVerifyBaseDataField { get; set; }

        /// <summary>
        /// 可接受分录批量填充
        /// </summary>
        public string IsEntryBatchFill { get; set; }

        /// <summary>
        /// 验证标志
        /// </summary>
        public string ValidateFlag { get; set; }

        /// <summary>
        /// 号码搜索标志
        /// </summary>
        public string NumberSearch { get; set; }

        /// <summary>
        /// 交互标志集合
        /// </summary>
        public string InterationFlags { get; set; }

        /// <summary>
        /// 是否自动提交审核
        /// </summary>
        public string IsAutoSubmitAndAudit { get; set; }
    }
}
