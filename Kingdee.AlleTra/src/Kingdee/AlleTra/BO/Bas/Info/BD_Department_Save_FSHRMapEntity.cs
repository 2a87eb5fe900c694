/*
 * Holds one row of string fields for a department save, with no nested objects. Clone uses
 * MemberwiseClone, and that is a full copy here: every property is a string, and strings cannot be
 * changed in place, so the copy and the original share no mutable state.
 */
using System;

namespace Kingdee.AlleTra.BO.Bas.Info
{
    public class BD_Department_Save_FSHRMapEntity : ICloneable
    {
        public Object Clone()
        {
            return this.MemberwiseClone();
        }
        
        public BD_Department_Save_FSHRMapEntity()
        {
        }
        
        /// <summary>
        /// 明细ID
        /// </summary>
        public String FMAPID { get; set; }
        
        /// <summary>
        /// HR组织ID
        /// </summary>
        public String FShrId { get; set; }
        
        /// <summary>
        /// HR组织编码
        /// </summary>
        public String FSHRNumber { get; set; }
        
        /// <summary>
        /// HR组织名称
        /// </summary>
        public String FSHRName { get; set; }
        
        /// <summary>
        /// 禁用状态
        /// </summary>
        public String FSHRStatus { get; set; }
        
        /// <summary>
        /// HR组织对应ERP编码
        /// </summary>
        public String FErpCode { get; set; }
        
    }
}
