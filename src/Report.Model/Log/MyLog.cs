/*
 * Gives report code one static access point that returns LogService.Instance on every read.
 */
using Pro.Common;

namespace Report.Model.Log
{
    /// <summary>
    /// 报表模块的日志入口，指向 LogService
    /// </summary>
    public static class MyLog
    {
        public static LogService Log
        {
            get { return LogService.Instance; }
        }
    }
}
