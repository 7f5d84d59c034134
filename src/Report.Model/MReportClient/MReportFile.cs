/*
 * Plain record describing one report file for listing. CreateReportWindow gets a new one from
 * BReportDocument.NewReportFile and passes it out through AddFileEvent before generation starts.
 */
using System;
using Report.Model.CommEnum;

namespace Report.Model.MReportClient
{
    /// <summary>
    /// 一个已生成（或生成中）的报告文件；文件在报告目录下名为 FileUuid.FileExtension。
    /// FileStatus：1 生成中，3 完成，4 取消
    /// </summary>
    public class MReportFile
    {
        public string FileUuid { get; set; }

        public string FileName { get; set; }

        /// <summary>
        /// Holds the extension as text, unlike the FileExtension enum that picks the output type.
        /// </summary>
        public string FileExtension { get; set; }

        public int FileStatus { get; set; }

        public string Remark { get; set; }

        public long AccountID { get; set; }

        public string AccountName { get; set; }

        public DateTime StartDate { get; set; }

        public DateTime EndDate { get; set; }

        public DeviceType DeviceType { get; set; }

        public ReportCatagory ReportType { get; set; }

        public DateTime CreateTime { get; set; }
    }
}
