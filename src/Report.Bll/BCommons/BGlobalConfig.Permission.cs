using Jwsem.MainSDK.Models;
using Pro.PlatformQH360;

namespace Report.Bll.BCommons
{
    /// <summary>
    /// 报表模块的全局配置：权限
    /// </summary>
    public static partial class BGlobalConfig
    {
        #region 权限

        private static ResPermission mReportPermission = PermissionService.GetReportPermission();

        /// <summary>
        /// 报表模块的权限（来自宿主的权限服务）
        /// </summary>
        public static ResPermission ReportPermission
        {
            get { return mReportPermission; }
        }

        /// <summary>
        /// 重新向权限服务取报表模块的权限
        /// </summary>
        public static void RefreshPermission()
        {
            mReportPermission = PermissionService.GetReportPermission();
        }

        #endregion
    }
}
