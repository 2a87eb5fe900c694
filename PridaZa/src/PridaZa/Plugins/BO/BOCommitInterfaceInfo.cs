using System;

namespace PridaZa.Plugins.BO
{
    /// <summary>
    /// 经纪公司提供的系统交互信息
    /// </summary>
    public class BOCommitInterfaceInfo
    {
         /// <summary>
        /// 交互编号, 系统Identity
        /// </summary>
        public String jkbh { get; set; }
        /// <summary>
        /// 交互名称，各个表单名称
        /// </summary>
        public String jkmc { get; set; }
        /// <summary>
        /// SQL ，字典表等特定查询中使用，暂为无效字段
        /// </summary>
        public String sql { get; set; }
        /// <summary>
        /// 法人，通常是ullName
        /// </summary>
        public String rj { get; set; }
        /// <summary>
        /// 执行周期，定时任务周期
        /// </summary>
        public String zxzq { get; set; }
        /// <summary>
        /// 联系信息
        /// </summary>
        public String lxxx { get; set; }
        /// <summary>
        /// 时间的精度
        /// </summary>
        public String xsdj { get; set; }
          /// <summary>
          /// Every field starts as an empty string, so an unset field serializes as "" rather than
          /// null.
          /// </summary>
          public BOCommitInterfaceInfo()
            {
                    this.jkbh = String.Empty;
                    this.jkmc = String.Empty;
                    this.sql = String.Empty;
                    this.rj = String.Empty;
                    this.zxzq = String.Empty;
                    this.lxxx = String.Empty;
                    this.xsdj = String.Empty;
            }

    }
}
