namespace cyraRo.Res
{
    /// <summary>
    /// 运行任务时类型
    /// </summary>
    public enum RunTaskTypeEnum
    {
        /// <summary>
        /// 返回 进入 循环
        /// </summary>
        Run,

        /// <summary>
        /// 返回 退出 一直循环
        /// </summary>
        Pause,

        /// <summary>
        /// 返回 退出 退出循环
        /// </summary>
        Stop,

        /// <summary>
        /// 未运行
        /// </summary>
        NoRun,

        /// <summary>
        /// 未开始
        /// </summary>
        NoStart,

        /// <summary>
        /// 停止中
        /// </summary>
        Stopping
    }
}
