using System;

namespace PridaZa.Plugins.BO
{
    /// <summary>
    /// 当前状态数据存储对象
    /// </summary>
    public class BOJJEaCurrentStatu
    {
        /// <summary>
        ///当前状态数据流水号
        /// </summary>
        public String pk { get; set; }
        /// <summary>
        ///  消息感知时间
        /// </summary>
        public String cj { get; set; }
        /// <summary>
        /// 消息类型
        /// </summary>
        public String lx { get; set; }
        /// <summary>
        /// 设别编号
        /// </summary>
        public String sb_bh { get; set; }
        /// <summary>
        /// 设备名称
        /// </summary>
        public String sb_mc { get; set; }
        /// <summary>
        /// 状态标记：0:正常；1:预警；2:报警；3:离线
        /// </summary>
        public String zt { get; set; }
        /// <summary>
        /// 标签数
        /// </summary>
        public String bjs { get; set; }
        /// <summary>
        /// 缺陷数
        /// </summary>
        public String qjs { get; set; }
        /// <summary>
        /// 测点数
        /// </summary>
        public String cs { get; set; }
        /// <summary>
        /// 设备子节点数量
        /// </summary>
        public String sc { get; set; }


        /// <summary>
        /// Starts every field as an empty string, so a field left unset is "" rather than null.
        /// </summary>
        public BOJJEaCurrentStatu()
        {
                this.pk = String.Empty;
                this.cj = String.Empty;
                this.lx = String.Empty;
                this.sb_bh = String.Empty;
                this.sb_mc = String.Empty;
                // Numeric values are held as strings, so the flag is "0" to "3" as listed in the
                // zt comment and the counts in bjs, qjs, cs and sc are text as well.
                this.zt = String.Empty;
                this.bjs = String.Empty;
                this.qjs = String.Empty;
                this.cs = String.Empty;
                this.sc = String.Empty;
        }
    }
}
