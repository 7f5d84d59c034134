/*
 * Gives code in Pro.Launcher.Log the shared LogService singleton and keeps no state.
 */
using Pro.Common;

namespace Pro.Launcher.Log
{
    /// <summary>
    /// 日志入口，指向 LogService
    /// </summary>
    public static class LogHelper
    {
        public static LogService Instance
        {
            get { return LogService.Instance; }
        }
    }
}
