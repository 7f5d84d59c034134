/*
 * Gives report code one logging entry point, the Report property, which returns the shared
 * LogService.Instance on every read.
 */
using Pro.Common;

namespace Report.MainReport.Log
{
    /// <summary>
    /// 报表模块的日志入口：指向公共的日志（Pro.Common.LogService）
    /// </summary>
    public static class ReportLog
    {
        public static LogService Report
        {
            get { return LogService.Instance; }
        }
    }
}
