namespace cyraRo.BO.Pay
{
    /// <summary>
    /// 购买时间节点
    /// </summary>
    public class BuyDateTypeItem
    {
        /// <summary>
        /// 购买类型 value
        /// </summary>
        public string value { get; set; }

        /// <summary>
        /// 节点名称 道具名 月
        /// </summary>
        public string name { get; set; }

        /// <summary>
        /// 节点价格
        /// </summary>
        public string jg { get; set; }

        /// <summary>
        /// 购买编号
        /// </summary>
        public string BuyDateNo => value;

        /// <summary>
        /// 购买名称
        /// </summary>
        public string BuyDateName => name;

        /// <summary>
        /// 购买价格
        /// </summary>
        public string BuyDateAmount => jg;

        /// <summary>
        /// Shows the raw fields, so a null field comes out as empty text after its label.
        /// </summary>
        public override string ToString()
        {
            return "value:" + value + " name:" + name + " jg:" + jg;
        }
    }
}
