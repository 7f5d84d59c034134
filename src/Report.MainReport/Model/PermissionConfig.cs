namespace Report.MainReport.Model
{
    /// <summary>
    /// 页面使用的权限：各标签页、报告范围（周/月/自定义）与报告类型（PPT/PDF/Excel）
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
