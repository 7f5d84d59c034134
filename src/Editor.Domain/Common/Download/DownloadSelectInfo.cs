/*
 * Carries the download dialog's choices to the download run; DownloadSelect sets the two dates
 * only when the report is chosen, and puts the start no later than the end.
 */
using System;

namespace Editor.Domain.Common.Download
{
    /// <summary>
    /// 下载选择：下载哪些内容，以及报表的日期范围
    /// </summary>
    public class DownloadSelectInfo
    {
        /// <summary>
        /// 下载效果数据（审核状态与原因）
        /// </summary>
        public bool DownloadQuality { get; set; }

        /// <summary>
        /// 下载报表
        /// </summary>
        public bool DownloadReport { get; set; }

        public DateTime ReportStartDate { get; set; }

        public DateTime ReportEndDate { get; set; }
    }
}
