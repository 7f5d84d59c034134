/*
 * Holds permission switches for report features. CreateReportWindow reads IsShowWeek, IsShowMonth
 * and IsShowCustom and treats a null config as everything allowed.
 */
namespace Report.Model.Config
{
    /// <summary>
    /// 页面可用的报告功能
    /// </summary>
    public class PermissionConfig
    {
        public bool IsShowManage { get; set; }
        public bool IsShowReportView { get; set; }
        public bool IsShowBaseReport { get; set; }
        public bool IsShowAccountReport { get; set; }
        public bool IsShowWeek { get; set; }
        public bool IsShowMonth { get; set; }
        public bool IsShowCustom { get; set; }
        public bool IsShowPPT { get; set; }
        public bool IsShowPDF { get; set; }
        public bool IsShowExcel { get; set; }
    }
}
