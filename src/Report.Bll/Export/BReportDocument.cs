using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Report.Bll.BCommons;
using Report.Bll.BReportClient;
using Report.Bll.KeywordReport;
using Report.Bll.PlanReport;
using Report.Bll.ReportDB;
using Report.Bll.SingleQuerywordReport;
using Report.Model.CommEnum;
using Report.Model.Common;
using Report.Model.Log;
using Report.Model.MReportClient;
using Report.Model.ReportDB;

namespace Report.Bll.Export
{
    /// <summary>
    /// 报告中的一张表
    /// </summary>
    public class ReportTable
    {
        public string Title { get; set; }

        public List<string> Header { get; set; }

        public List<List<string>> Rows { get; set; }
    }

    /// <summary>
    /// 生成报告（PPT/PDF/Excel）：账户在日期范围内的概览——合计、按天、按设备，以及消费前列的计划、关键词与搜索词，写成表格。
    /// 文件在报告目录下名为 FileUuid.扩展名，FileUuid 即任务的 TaskUuid。
    /// </summary>
    public static class BReportDocument
    {
        #region 报告文件记录

        /// <summary>
        /// 先把“生成中”（状态 1）的报告文件写入账户的报告文件库，并返回它（供列表显示）
        /// </summary>
        public static MReportFile NewReportFile(DBKey aFileKey, TaskMate aMate, ReportFileFilter aFilter, FileExtension aType, string aFileName)
        {
            MReportFile lFile = new MReportFile
            {
                FileUuid = aMate.TaskUuid,
                FileName = aFileName,
                FileExtension = Extension(aType),
                FileStatus = 1,
                Remark = "报告生成中",
                AccountID = aFilter.AccountId,
                StartDate = aFilter.StartDate.Date,
                EndDate = aFilter.EndDate.Date,
                DeviceType = aFilter.DeviceType,
                ReportType = aFilter.ReportType,
                CreateTime = DateTime.Now
            };
            BReportFile.Add(aFileKey, lFile);
            return lFile;
        }

        /// <summary>
        /// 报告文件的路径
        /// </summary>
        public static string GetFilePath(string aFileUuid, FileExtension aType)
        {
            return Path.Combine(BGlobalConfig.ReportFileFolder, aFileUuid + "." + Extension(aType));
        }

        /// <summary>
        /// 文件的扩展名：PPT 类型写的是 Open XML 演示文稿，故为 pptx
        /// </summary>
        private static string Extension(FileExtension aType)
        {
            return aType == FileExtension.ppt ? "pptx" : aType.ToString();
        }

        #endregion

        #region 生成

        /// <summary>
        /// 生成报告的任务。参数：[0] 报告文件库的 DBKey，[1] TaskMate，[2] ReportFileFilter（账户、设备、日期），[3] FileExtension。
        /// 每读完一部分报告一次进度；取消或出错时不留文件，任务以 false 完成
        /// </summary>
        public static void CreateReport_WorkEvent(TaskCommand aComm, params object[] aParams)
        {
            string lPath = null;
            bool lDone = false;
            try
            {
                TaskMate lMate = (TaskMate)aParams[1];
                ReportFileFilter lFilter = (ReportFileFilter)aParams[2];
                FileExtension lType = (FileExtension)aParams[3];
                List<ReportTable> lTables = GetTables(aComm, lFilter);
                if (lTables == null)
                {
                    return;
                }
                Directory.CreateDirectory(BGlobalConfig.ReportFileFolder);
                lPath = GetFilePath(lMate.TaskUuid, lType);
                switch (lType)
                {
                    case FileExtension.xlsx:
                        ReportDocumentWriter.WriteXlsx(lPath, lTables);
                        break;
                    case FileExtension.ppt:
                        ReportDocumentWriter.WritePptx(lPath, lTables);
                        break;
                    case FileExtension.pdf:
                        ReportDocumentWriter.WritePdf(lPath, lTables);
                        break;
                }
                lDone = !aComm.IsCancel;
                aComm.ReportValue(1, 1);
            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error("生成报告错误", ex);
            }
            finally
            {
                if (!lDone && lPath != null && File.Exists(lPath))
                {
                    File.Delete(lPath);
                }
                aComm.Complate(lDone, lPath, lDone ? "报告生成完成" : "报告取消生成");
            }
        }

        /// <summary>
        /// 报告的各张表；取消时返回 null
        /// </summary>
        public static List<ReportTable> GetTables(TaskCommand aComm, ReportFileFilter aFilter)
        {
            DBKey lKey = new DBKey { DBType = EDBType.AccountRpt, Key = aFilter.AccountId.ToString() };
            DateTime lStart = aFilter.StartDate.Date, lEnd = aFilter.EndDate.Date;
            List<Func<ReportTable>> lParts = new List<Func<ReportTable>>
            {
                () =>
                {
                    AccountSevenCost lTotal = BAccountRpt.GetAccountReportFromDateRange(lKey, aFilter.DeviceType, lStart, lEnd);
                    return Table("账户概览", "账户", "日期范围", new List<List<string>>
                    {
                        Figures(new List<string> { aFilter.AccountId.ToString(), lStart.ToString("yyyy-MM-dd") + "~" + lEnd.ToString("yyyy-MM-dd") }, lTotal.Cost, lTotal.Views, lTotal.Clicks, lTotal.CTR, lTotal.CPC)
                    });
                },
                () => Table("分日数据", "日期", null, BAccountRpt.GetAccountReportFromDateRange(lKey, aFilter.DeviceType, lStart, lEnd).DayReports
                    .Select(d => Row(d, d.RDate.ToString("yyyy-MM-dd"))).ToList()),
                () => Table("分设备数据", "设备", null, BAccountRpt.GetDeviceReport(lKey, lStart, lEnd)
                    .Select(d => Row(d, ((DeviceType)d.Device).ToString())).ToList()),
                () => Table("消费前列的计划", "计划", null, BPlan.GetTop(lKey, aFilter.DeviceType, lStart, lEnd, 10).Select(p => Row(p, p.CampaignName ?? p.CampaignID.ToString())).ToList()),
                () => Table("消费前列的关键词", "关键词", null, BKeyword.GetTop(lKey, aFilter.DeviceType, lStart, lEnd, 10).Select(k => Row(k, k.Keyword ?? k.KeywordID.ToString())).ToList()),
                () => Table("消费前列的搜索词", "搜索词", null, BSingleQueryword.GetTop(lKey, aFilter.DeviceType, lStart, lEnd, 20).Select(q => Row(q, q.Queryword)).ToList())
            };
            List<ReportTable> lTables = new List<ReportTable>();
            for (int i = 0; i < lParts.Count; i++)
            {
                if (aComm.IsCancel)
                {
                    return null;
                }
                lTables.Add(lParts[i]());
                aComm.ReportValue(i + 1, lParts.Count + 1);
            }
            return lTables;
        }

        private static ReportTable Table(string aTitle, string aFirst, string aSecond, List<List<string>> aRows)
        {
            List<string> lHeader = new List<string> { aFirst };
            if (aSecond != null)
            {
                lHeader.Add(aSecond);
            }
            lHeader.AddRange(new[] { "消费", "展示", "点击", "点击率", "平均点击价格" });
            return new ReportTable { Title = aTitle, Header = lHeader, Rows = aRows };
        }

        private static List<string> Row(MReportBase aRow, string aName)
        {
            return Figures(new List<string> { aName }, aRow.Cost, aRow.Views, aRow.Clicks, aRow.CTR, aRow.CPC);
        }

        private static List<string> Figures(List<string> aFields, double aCost, long aViews, long aClicks, double aCTR, double aCPC)
        {
            aFields.Add(aCost.ToString("0.00", CultureInfo.InvariantCulture));
            aFields.Add(aViews.ToString(CultureInfo.InvariantCulture));
            aFields.Add(aClicks.ToString(CultureInfo.InvariantCulture));
            aFields.Add((aCTR * 100).ToString("0.00", CultureInfo.InvariantCulture) + "%");
            aFields.Add(aCPC.ToString("0.00", CultureInfo.InvariantCulture));
            return aFields;
        }

        #endregion
    }
}
