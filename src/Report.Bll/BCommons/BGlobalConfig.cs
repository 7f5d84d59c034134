/*
 * Holds report-module settings that are read when they are used. The folder is looked up on every
 * access, so a changed process environment variable takes effect without a restart. An empty
 * variable counts as unset. The permission is cached, and it changes only when RefreshPermission
 * is called, so it stays null until then.
 */
using System;
using System.IO;
using Jwsem.MainSDK.Models;

namespace Report.Bll.BCommons
{
    /// <summary>
    /// 报表模块的全局设置
    /// </summary>
    public static class BGlobalConfig
    {
        public const string ReportFolderSetting = "REPORT_FILE_DIR";

        /// <summary>
        /// 报告文件目录：环境变量 REPORT_FILE_DIR，未设置时为当前用户的 LocalApplicationData/EditorClient/Reports
        /// </summary>
        public static string ReportFileFolder
        {
            get
            {
                string lFolder = Environment.GetEnvironmentVariable(ReportFolderSetting);
                if (string.IsNullOrEmpty(lFolder))
                {
                    // Only the path is built here; nothing in this class creates the folder.
                    lFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "EditorClient", "Reports");
                }
                return lFolder;
            }
        }

        /// <summary>
        /// 报告权限，取自宿主的权限服务；没有时为 null
        /// </summary>
        public static DetailPermission ReportPermission { get; private set; }

        /// <summary>
        /// 重新取报告权限
        /// </summary>
        public static void RefreshPermission()
        {
            // Replaces the cached value with whatever the platform's account manager returns.
            ReportPermission = Pro.PlatformQH360.AccountManager.GetReportPermission();
        }
    }
}
