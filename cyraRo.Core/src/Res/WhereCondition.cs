namespace cyraRo.Res
{
    /// <summary>
    /// 条件类型
    /// </summary>
    public enum WhereCondition
    {
        /// <summary>
        /// 没有查询条件
        /// </summary>
        None,
        /// <summary>
        /// 大于上次等待进行时间
        /// </summary>
        GtTime,
        /// <summary>
        /// 大于主键值
        /// </summary>
        GtKey,
        /// <summary>
        /// 主键值并且大于上次等待进行时间
        /// </summary>
        GtTimeAndKey
    }
}
