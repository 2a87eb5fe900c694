namespace cyraRo.BO.AlleTra
{
    /// <summary>
    /// 成功信息对象
    /// </summary>
    public class SuccessEntity
    {
        /// <summary>
        /// 成功数据Id值
        /// </summary>
        public long Id { set; get; }

        /// <summary>
        /// 编码 如果有的话 方便跟踪
        /// </summary>
        public string Number { set; get; }

        /// <summary>
        /// 索引
        /// </summary>
        public int DIndex { set; get; }
    }
}
