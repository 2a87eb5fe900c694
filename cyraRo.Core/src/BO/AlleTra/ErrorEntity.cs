namespace cyraRo.BO.AlleTra
{
    /// <summary>
    /// 错误信息对象
    /// </summary>
    public class ErrorEntity
    {
        /// <summary>
        /// 错误字段名
        /// </summary>
        public string FieldName { set; get; }

        /// <summary>
        /// 错误信息描述
        /// </summary>
        public string Message { set; get; }

        /// <summary>
        /// 批量操作时第几条数据异常 0开始
        /// </summary>
        public int DIndex { set; get; }
    }
}
