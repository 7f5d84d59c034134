/*
 * Keeps the report module's fixed interface strings as constants. As C# const values they are
 * copied into each caller at compile time, so a changed text needs its users rebuilt.
 */
namespace Report.MainReport
{
    /// <summary>
    /// 报表模块的界面文字
    /// </summary>
    public static class R
    {
        public const string lang_dr_export = "导出";
        public const string lang_download_account_report = "下载账户报表";
        public const string lang_error = "导出失败";
        public const string lang_file_export_finish = "文件导出完成";
        public const string lang_file_translation_after_ask_as_open = "文件导出完成，是否打开？";
        public const string lang_trans_err = "导出失败，请重试";
        public const string lang_ts = "提示";
        public const string lang_anticheat = "无效点击报表";
        public const string lang_dr_file_biz = "业务报表";
        /// <summary>
        /// The file prefixes end in an underscore so that text appended after them stays apart from
        /// the level name.
        /// </summary>
        public const string lang_dr_file_prex_account = "账户级报表_";
        public const string lang_dr_file_prex_plan = "计划级报表_";
        public const string lang_dr_file_prex_group = "组级报表_";
        public const string lang_dr_file_prex_keyword = "关键词级报表_";
        public const string lang_dr_file_prex_creative = "创意级报表_";
        /// <summary>
        /// These repeat the account and group prefixes above as separate constants, so editing one
        /// leaves the other unchanged.
        /// </summary>
        public const string lang_reportLevel_account = "账户级报表_";
        public const string lang_reportLevel_group = "组级报表_";
        public const string lang_reportLevel_sublink = "外链级报表_";
        public const string lang_reportLevel_Fengwu = "蜂窝级报表_";
        public const string lang_region_report = "地域报表";
        public const string lang_regionByAccountAndPlan = "账户和计划地域报表";
    }
}
