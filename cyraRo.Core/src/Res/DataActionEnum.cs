namespace cyraRo.Res
{
    /// <summary>
    /// 数据源适配动作
    /// </summary>
    public enum DataActionEnum
    {
        /// <summary>
        /// 无操作
        /// </summary>
        None,

        /// <summary>
        /// 新增一个数据源
        /// </summary>
        Add,

        /// <summary>
        /// 编辑一个数据源
        /// </summary>
        Edit,

        /// <summary>
        /// 复制为一个数据源
        /// </summary>
        CopyAs,
    }
}
