/*
 * Plain data holders passed between the report windows, export and generation: query conditions,
 * the job id, date ranges and downloaded account summaries. None of them has behaviour of its own.
 */
using System;
using System.Collections.Generic;
using Report.Model.CommEnum;
using Report.Model.ReportDB;

namespace Report.Model.Common
{
    /// <summary>
    /// 报告文件与在线报表的查询条件
    /// </summary>
    public class ReportFileFilter
    {
        /// <summary>
        /// StartReport turns this id into the string Key of the report-file DBKey, so all files of
        /// one account share one key.
        /// </summary>
        public long AccountId { get; set; }

        public DeviceType DeviceType { get; set; }

        public DateTime StartDate { get; set; }

        /// <summary>
        /// When set by CreateReportWindow, this is the last included day, not the day after; a week
        /// range runs from Monday to the following Sunday.
        /// </summary>
        public DateTime EndDate { get; set; }

        public ReportCatagory ReportType { get; set; }
    }

    /// <summary>
    /// 基础报表的下载与导出条件
    /// </summary>
    public class BaseReportFileFilter : ReportFileFilter
    {
        public string AccountName { get; set; }

        public ReportMold ReportMold { get; set; }

        public BaseReportLevel ReportLevel { get; set; }

        /// <summary>
        /// true：按天一行；false：整个日期范围汇总为一行
        /// </summary>
        public bool IsSingleDay { get; set; }
    }

    /// <summary>
    /// 生成报告的任务标识：TaskUuid 即报告文件的 FileUuid
    /// </summary>
    public class TaskMate
    {
        /// <summary>
        /// StartReport sets this to a hyphen-free GUID string and hands the object along as the
        /// state of progress events.
        /// </summary>
        public string TaskUuid { get; set; }
    }

    /// <summary>
    /// 一个日期范围（含两端）
    /// </summary>
    public class DateRange
    {
        public DateTime StartDate { get; set; }

        public DateTime EndDate { get; set; }
    }

    /// <summary>
    /// 账户汇总的选择范围与对比范围
    /// </summary>
    public class DateFilter
    {
        public DateRange CurrentDate { get; set; }

        public DateRange RefDate { get; set; }
    }

    /// <summary>
    /// 账户汇总下载的结果：两个范围各自的按天账户报表
    /// </summary>
    public class AccountReportData
    {
        public DateRange SelectRange { get; set; }

        public List<MAccountRpt> SelectReport { get; set; }

        public DateRange ComparedRange { get; set; }

        public List<MAccountRpt> ComparedReport { get; set; }
    }

    /// <summary>
    /// 概览：所选范围的汇总（R_Report）与最近七天（L_Report）
    /// </summary>
    public class GaiLanReport
    {
        public AccountSevenCost R_Report { get; set; }

        public AccountSevenCost L_Report { get; set; }
    }
}
