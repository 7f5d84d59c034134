namespace Editor.Domain.Common
{
    /// <summary>
    /// 后台任务的类型
    /// </summary>
    public enum ETaskType
    {
        /// <summary>
        /// 报表模块的任务
        /// </summary>
        ReportCommand = 0
    }
}
