/*
 * Exports downloaded report data and checks the output a user would see. Downloaded seeds two days
 * of account, plan, keyword and search-term rows and runs four downloaders. ExportPlans writes
 * plan rows to a CSV file, and ReadCsv reads them back. Create records a report file and then
 * generates an xlsx, pptx or PDF document. Texts and PdfCells reopen those documents with their
 * own libraries, so the assertions compare formatted strings such as 120.00 and 10.00%.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Text;
using CsvHelper;
using DocumentFormat.OpenXml.Packaging;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using Pro.Common;
using Report.Bll.BReportClient;
using Report.Bll.BReportFactory;
using Report.Bll.Export;
using Report.Bll.KeywordReport;
using Report.Bll.PlanReport;
using Report.Bll.ReportDB;
using Report.Bll.SingleQuerywordReport;
using Report.MainReport.Common;
using Report.MainReport.Config;
using Report.Model;
using Report.Model.CommEnum;
using Report.Model.Common;
using Report.Model.MReportClient;
using Report.Model.ReportDB;
using Xunit;

namespace Report.Tests
{
    public class ReportExportTests
    {
        /// <summary>
        /// Five days before today, fixed once per run; the seeded data covers mDay and the day
        /// before.
        /// </summary>
        private static readonly DateTime mDay = DateTime.Today.AddDays(-5);

        /// <summary>
        /// 账户在 mDay 与前一天有计划、关键词、搜索词与账户报表，经下载写入报表库
        /// </summary>
        private static long Downloaded()
        {
            long lAcc = TestEnv.NewAccount();
            for (int d = 0; d < 2; d++)
            {
                // Each day the account has PC 100 views, 10 clicks, cost 20 and MOBILE 100 views,
                // 30 clicks, cost 40. The two days total 400 views, 80 clicks and cost 120.
                TestEnv.Row(lAcc, "account", mDay.AddDays(-d), "PC", lAcc, 100, 10, 20);
                TestEnv.Row(lAcc, "account", mDay.AddDays(-d), "MOBILE", lAcc, 100, 30, 40);
                // Plans 1 and 2 are PC and plan 3 is MOBILE. Over two days, plan 2 totals 40
                // views, 4 clicks and cost 10, plan 3 costs 6 and plan 1 costs 2.
                TestEnv.Row(lAcc, "campaign", mDay.AddDays(-d), "PC", 1, 10, 1, 1, "plan one");
                TestEnv.Row(lAcc, "campaign", mDay.AddDays(-d), "PC", 2, 20, 2, 5, "plan two");
                TestEnv.Row(lAcc, "campaign", mDay.AddDays(-d), "MOBILE", 3, 30, 3, 3, "plan three");
                // Keyword 5 is PC only and search term 5 is MOBILE only, with cost 2 and cost 4
                // per day.
                TestEnv.Row(lAcc, "keyword", mDay.AddDays(-d), "PC", 5, 10, 1, 2, "kw");
                TestEnv.Row(lAcc, "queryword", mDay.AddDays(-d), "MOBILE", 5, 10, 1, 4, "term");
            }
            TaskCommand lComm = new TaskCommand(TestEnv.Key(lAcc), "download", (c, p) =>
            {
                new AccountReportManager(c).StartMission(mDay.AddDays(-1), mDay);
                new PlanReportManager(c).StartMission(mDay.AddDays(-1), mDay);
                new KeywordReportManager(c).StartMission(mDay.AddDays(-1), mDay);
                new SingleQuerywordReportManager(c).StartMission(mDay.AddDays(-1), mDay);
            }, ETaskType.ReportCommand, true);
            // Started without a cancel, so the rows are in the report database by the time the
            // account id is returned.
            lComm.Start();
            return lAcc;
        }

        private static List<string[]> ReadCsv(string aPath)
        {
            List<string[]> lRows = new List<string[]>();
            // Encoding.Default matches the writer in ExportPlans. The parser returns null at the
            // end, and the header comes back as the first row.
            using (StreamReader lReader = new StreamReader(aPath, Encoding.Default))
            using (CsvParser lParser = new CsvParser(lReader))
            {
                string[] lRow;
                while ((lRow = lParser.Read()) != null)
                {
                    lRows.Add(lRow);
                }
            }
            return lRows;
        }

        #region R5 基础报表导出

        /// <summary>
        /// 如 ReportCommand.Excel_PlanRpt：按批查询、读取、复制为视图行、写 CSV
        /// </summary>
        private static List<string[]> ExportPlans(long aAcc, List<long> aIDs, BaseReportFileFilter aFilter, List<string> aTitle)
        {
            // A new temp file per call. It is read back only after the writer block has flushed
            // and closed it.
            string lPath = Path.GetTempFileName();
            DbConnection lConn = BLLFactory.DBManager.DbCon.GetConn(TestEnv.Key(aAcc));
            using (StreamWriter lWriter = new StreamWriter(new FileStream(lPath, FileMode.Create), Encoding.Default))
            using (CsvWriter lCsv = new CsvWriter(lWriter))
            {
                ExportReport.SaveDataToCSV(aTitle, lCsv);
                lCsv.NextRecord();
                // Ids are queried in batches of ReportConfig.TaskCount, and each batch is written
                // in the order its reader returns rows.
                foreach (List<long> lBatch in TaskSplitHelper<long>.SplitCollectionsByPer(aIDs, ReportConfig.TaskCount))
                {
                    BPlan.GetDataReader(BLLFactory.Plan.GetSelectSingleCommand(lConn, aFilter, lBatch, null, null, null, DataGridConfig.Plan.GridShowColumns.ToArray()), lReader =>
                    {
                        while (lReader.Read())
                        {
                            MPlan lRow = new MPlan();
                            BPlan.ReaderToModel(lReader, lRow, null);
                            VPlan lView = new VPlan();
                            lView.CopyNew(lRow);
                            lView.VAccountName = aFilter.AccountName;
                            // Single-day rows are labelled with their own date, and range rows
                            // with start~end built from the filter.
                            lView.VDataRange = aFilter.IsSingleDay ? lRow.RDate.ToShortDateString() : aFilter.StartDate.ToShortDateString() + "~" + aFilter.EndDate.ToShortDateString();
                            ExportReport.SaveDataToCSV(CenterPlanHelper.GetContentData(lView), lCsv);
                            lCsv.NextRecord();
                        }
                    });
                }
            }
            // Closed only after the CSV is complete, because every batch reuses this connection.
            lConn.Dispose();
            return ReadCsv(lPath);
        }

        [Fact]
        public void PlanExport_SingleDayAndRange_FollowTheTitleOrder()
        {
            long lAcc = Downloaded();
            List<string> lTitle = new List<string> { "账户", "日期", "计划ID", "计划", "展示", "点击", "消费", "点击率", "平均点击价格" };
            BaseReportFileFilter lFilter = new BaseReportFileFilter { AccountId = lAcc, AccountName = "acc", StartDate = mDay.AddDays(-1), EndDate = mDay, DeviceType = DeviceType.PC, IsSingleDay = true };

            // One row per day on PC. Plan 3 is MOBILE and drops out, which leaves the header plus
            // plan 2 on mDay-1 and on mDay.
            List<string[]> lDays = ExportPlans(lAcc, new List<long> { 2, 3 }, lFilter, lTitle);
            Assert.Equal(lTitle, lDays[0]);
            Assert.Equal(3, lDays.Count);
            // Plan 2 on mDay-1: 20 views, 2 clicks, cost 5.00, CTR 2/20 = 10.00% and CPC 5/2 =
            // 2.50.
            Assert.Equal(new[] { "acc", mDay.AddDays(-1).ToShortDateString(), "2", "plan two", "20", "2", "5.00", "10.00%", "2.50" }, lDays[1]);

            lFilter.IsSingleDay = false;
            lFilter.DeviceType = DeviceType.All;
            // All devices over the range give one summed row per plan, ordered by id.
            List<string[]> lRange = ExportPlans(lAcc, new List<long> { 1, 2, 3 }, lFilter, lTitle);
            Assert.Equal(new[] { "1", "2", "3" }, lRange.Skip(1).Select(r => r[2]));
            // Plan 2 summed over both days: 40 views, 4 clicks and cost 10.00, while the ratios
            // stay 10.00% and 2.50.
            Assert.Equal(new[] { "acc", lFilter.StartDate.ToShortDateString() + "~" + mDay.ToShortDateString(), "2", "plan two", "40", "4", "10.00", "10.00%", "2.50" }, lRange[2]);

            // 没有行的种类只有表头
            Assert.Single(ExportPlans(TestEnv.NewAccount(), new List<long> { 1 }, lFilter, lTitle));
        }

        [Fact]
        public void QuerywordExport_ByDay_SumsTheWholeRange()
        {
            long lAcc = Downloaded();
            BaseReportFileFilter lFilter = new BaseReportFileFilter { AccountId = lAcc, StartDate = mDay.AddDays(-1), EndDate = mDay, DeviceType = DeviceType.All, IsSingleDay = true };
            List<MSingleQueryword> lRows = new List<MSingleQueryword>();
            using (DbConnection lConn = BLLFactory.DBManager.DbCon.GetConn(TestEnv.Key(lAcc)))
            {
                BSingleQueryword.GetDataReader(BLLFactory.SingleQueryword.GetSelectSingleCommand(lConn, lFilter, new List<long> { 5 }, null, null, null, DataGridConfig.SingleQueryword.GridShowColumns.ToArray()), lReader =>
                {
                    while (lReader.Read())
                    {
                        MSingleQueryword lRow = new MSingleQueryword();
                        BSingleQueryword.ReaderToModel(lReader, lRow, null);
                        lRows.Add(lRow);
                    }
                });
            }
            // 导出给每行写整个范围的标签，所以两天汇总为一行
            MSingleQueryword lTerm = Assert.Single(lRows);
            // 10 views and cost 4 per day, over two days.
            Assert.Equal(20, lTerm.Views);
            Assert.Equal(8, lTerm.Cost);
        }

        [Fact]
        public void AccountExport_DatesForm_SingleDayAndWholeRange()
        {
            long lAcc = Downloaded();
            using (DbConnection lConn = BLLFactory.DBManager.DbCon.GetConn(TestEnv.Key(lAcc)))
            {
                string[] lColumns = DataGridConfig.Account.GridShowColumns.ToArray();
                // Mobile only, one row per day in date order. The mDay row has 100 views, 30
                // clicks, cost 40.00, CTR 30.00% and CPC 40/30 = 1.33, while acc and d come from
                // Read.
                List<VAccountRpt> lSingle = Read(BLLFactory.AccountRpt.GetSelectSingleCommand(lConn, mDay.AddDays(-1), mDay, DeviceType.Mobile, new List<long> { lAcc }, null, null, null, lColumns));
                Assert.Equal(new[] { mDay.AddDays(-1), mDay }, lSingle.Select(r => r.RDate));
                Assert.Equal(new List<string> { "acc", "d", lAcc.ToString(), "100", "30", "40.00", "30.00%", "1.33" }, CenterAccountHelper.GetContentData(lSingle[1]));

                List<VAccountRpt> lAll = Read(BLLFactory.AccountRpt.GetSelectAllCommand(lConn, mDay.AddDays(-1), mDay, DeviceType.All, null, null, null, lColumns));
                // All devices over both days: 400 views, 80 clicks, cost 120.00, CTR 80/400 =
                // 20.00% and CPC 120/80 = 1.50.
                Assert.Equal(new List<string> { "acc", "d", lAcc.ToString(), "400", "80", "120.00", "20.00%", "1.50" }, CenterAccountHelper.GetContentData(Assert.Single(lAll)));
            }
        }

        private static List<VAccountRpt> Read(DbCommand aCommand)
        {
            List<VAccountRpt> lRows = new List<VAccountRpt>();
            BAccountRpt.GetDataReader(aCommand, lReader =>
            {
                while (lReader.Read())
                {
                    MAccountRpt lRow = new MAccountRpt();
                    BAccountRpt.ReaderToModel(lReader, lRow, null);
                    // The labels are set before CopyNew, and the expected content shows they are
                    // still there after the copy.
                    VAccountRpt lView = new VAccountRpt { VAccountName = "acc", VDataRange = "d" };
                    lView.CopyNew(lRow);
                    lRows.Add(lView);
                }
            });
            return lRows;
        }

        #endregion

        #region R7 账户对比

        [Fact]
        public void CompareAccounts_SumsBothRanges()
        {
            AccountReportData lData = new AccountReportData
            {
                SelectReport = new List<MAccountRpt> { new MAccountRpt { Views = 100, Clicks = 10, Cost = 5 }, new MAccountRpt { Views = 100, Clicks = 30, Cost = 15 } },
                ComparedReport = new List<MAccountRpt>()
            };
            // The selected rows sum to 200 views, 40 clicks and cost 20, giving CTR 0.2 and CPC
            // 0.5. The empty compared list gives 0 for both ratios.
            VCompareAccounts lRow = VCompareAccounts.Create(7, "acc", lData);
            Assert.Equal(20, lRow.Select.Cost);
            Assert.Equal(0.2, lRow.Select.CTR, 6);
            Assert.Equal(0.5, lRow.Select.CPC, 6);
            Assert.Equal(0, lRow.Compared.CTR);
            Assert.Equal(0, lRow.Compared.CPC);
        }

        #endregion

        #region R8 图表

        [Fact]
        public void ChartFigures_DaysDevicesAndTops()
        {
            long lAcc = Downloaded();
            // The account figures use a D_Account key, while plans, keywords and search terms
            // below each use their own key type.
            DBKey lKey = new DBKey { DBType = EDBType.D_Account, Key = lAcc.ToString() };
            AccountSevenCost lDays = BAccountRpt.GetAccountReportFromDateRange(lKey, DeviceType.All, mDay.AddDays(-2), mDay);
            // mDay-2 has no data and is filled with 0. Each later day has 100 + 100 views, and its
            // CTR is (10 + 30) / 200 = 0.2.
            Assert.Equal(new long[] { 0, 200, 200 }, lDays.DayReports.Select(d => d.Views));
            Assert.Equal(0.2, lDays.DayReports[2].CTR, 6);

            List<MAccountRpt> lDevices = BAccountRpt.GetDeviceReport(lKey, mDay.AddDays(-1), mDay);
            // PC comes first, then MOBILE: cost 20 × 2 = 40 and 40 × 2 = 80.
            Assert.Equal(new double[] { 40, 80 }, lDevices.Select(d => d.Cost));

            List<MPlan> lPlans = BPlan.GetTop(new DBKey { DBType = EDBType.D_Plan, Key = lAcc.ToString() }, DeviceType.All, mDay.AddDays(-1), mDay, 2);
            // The top two by cost over both days are plan two with 10 and plan three with 6; plan
            // one, with 2, is left out.
            Assert.Equal(new[] { "plan two", "plan three" }, lPlans.Select(p => p.CampaignName));
            Assert.Equal(10, lPlans[0].Cost);
            // A range with no data returns an empty list.
            Assert.Empty(BPlan.GetTop(new DBKey { DBType = EDBType.D_Plan, Key = lAcc.ToString() }, DeviceType.PC, mDay.AddDays(-30), mDay.AddDays(-20), 10));
            Assert.Equal("kw", Assert.Single(BKeyword.GetTop(new DBKey { DBType = EDBType.D_Keyword, Key = lAcc.ToString() }, DeviceType.All, mDay.AddDays(-1), mDay, 10)).Keyword);
            // The search term is MOBILE only, so its cost of 4 per day sums to 8.
            Assert.Equal(8, Assert.Single(BSingleQueryword.GetTop(new DBKey { DBType = EDBType.D_Queryword, Key = lAcc.ToString() }, DeviceType.Mobile, mDay.AddDays(-1), mDay, 20)).Cost);
        }

        #endregion

        #region R8 报告文件

        /// <summary>
        /// 如生成报告窗口：先写报告文件记录，再运行生成任务；完成后如 FileComplete 标记状态
        /// </summary>
        private static TaskCommand Create(long aAcc, FileExtension aType, DateTime aStart, DateTime aEnd, bool aCancel = false)
        {
            DBKey lFileKey = TestEnv.Key(aAcc, EDBType.R_ReportFile);
            TaskMate lMate = new TaskMate { TaskUuid = Guid.NewGuid().ToString("N") };
            ReportFileFilter lFilter = new ReportFileFilter { AccountId = aAcc, DeviceType = DeviceType.All, StartDate = aStart, EndDate = aEnd };
            // The record is written before the task runs and starts with status 1.
            MReportFile lFile = BReportDocument.NewReportFile(lFileKey, lMate, lFilter, aType, "report");
            Assert.Equal(1, BReportFile.GetByIndex(lFileKey, lMate.TaskUuid).FileStatus);
            // The generating command uses an AccountRpt key, while the file record lives under the
            // R_ReportFile key.
            TaskCommand lComm = new TaskCommand(new DBKey { DBType = EDBType.AccountRpt, Key = aAcc.ToString() }, "report", BReportDocument.CreateReport_WorkEvent, ETaskType.ReportCommand, true);
            if (aCancel)
            {
                lComm.Cancel();
            }
            // Start passes the file key, mate, filter and type as the task parameters, so
            // Params[1] is the TaskMate the tests read back.
            lComm.Start(lFileKey, lMate, lFilter, aType);
            Assert.Equal(lMate.TaskUuid, lFile.FileUuid);
            return lComm;
        }

        [Theory]
        [InlineData(FileExtension.xlsx)]
        [InlineData(FileExtension.ppt)]
        [InlineData(FileExtension.pdf)]
        public void Document_HoldsTheTotals(FileExtension aType)
        {
            long lAcc = Downloaded();
            TaskCommand lComm = Create(lAcc, aType, mDay.AddDays(-1), mDay);
            Assert.True(lComm.Success);
            string lPath = BReportDocument.GetFilePath(((TaskMate)lComm.Params[1]).TaskUuid, aType);
            Assert.Equal(lPath, lComm.Data);
            // 120.00 is the whole-range account cost, 2 × (20 + 40).
            Assert.Contains("120.00", Texts(lPath, aType));
            Assert.Contains("plan two", Texts(lPath, aType));
            Assert.Contains("term", Texts(lPath, aType));
            if (aType == FileExtension.ppt)
            {
                // 列表按行的扩展名打开、定位、删除文件
                Assert.EndsWith(".pptx", lPath);
                Assert.Equal("pptx", BReportFile.GetByIndex(TestEnv.Key(lAcc, EDBType.R_ReportFile), ((TaskMate)lComm.Params[1]).TaskUuid).FileExtension);
            }
            if (aType == FileExtension.pdf)
            {
                // 同一行的每格从前一格的文字之后开始：半角字符宽半个字号，其余一个字号
                List<(double Size, double X, double Y, string Text)> lCells = PdfCells(lPath);
                // Width is estimated per character. For example, "120.00" at size 10 counts 6 ×
                // 0.5 × 10 = 30, so the next cell on the same Y must start at least 30 further
                // right.
                for (int i = 1; i < lCells.Count; i++)
                {
                    if (lCells[i].Y == lCells[i - 1].Y)
                    {
                        Assert.True(lCells[i].X >= lCells[i - 1].X + lCells[i - 1].Text.Sum(c => c < 128 ? 0.5 : 1) * lCells[i - 1].Size, lCells[i - 1].Text + " / " + lCells[i].Text);
                    }
                }
            }
        }

        [Fact]
        public void Document_EmptyRangeAndCancel()
        {
            long lAcc = Downloaded();
            TaskCommand lEmpty = Create(lAcc, FileExtension.xlsx, mDay.AddDays(-40), mDay.AddDays(-39));
            // The empty range still produces a document, with 0.00 totals and no plan names.
            List<string> lTexts = Texts((string)lEmpty.Data, FileExtension.xlsx);
            Assert.Contains("0.00", lTexts);
            Assert.DoesNotContain("plan two", lTexts);

            // Cancelled before Start: the task fails and no file is left at its path.
            TaskCommand lCancelled = Create(lAcc, FileExtension.pdf, mDay.AddDays(-1), mDay, true);
            Assert.False(lCancelled.Success);
            Assert.False(File.Exists(BReportDocument.GetFilePath(((TaskMate)lCancelled.Params[1]).TaskUuid, FileExtension.pdf)));
        }

        /// <summary>
        /// 用各自的包重新打开文件，取出全部文字
        /// </summary>
        private static List<string> Texts(string aPath, FileExtension aType)
        {
            switch (aType)
            {
                case FileExtension.xlsx:
                    using (SpreadsheetDocument lDoc = SpreadsheetDocument.Open(aPath, false))
                    {
                        // Collects every CellValue text from all worksheets.
                        return lDoc.WorkbookPart.WorksheetParts.SelectMany(p => p.Worksheet.Descendants<DocumentFormat.OpenXml.Spreadsheet.CellValue>()).Select(c => c.Text).ToList();
                    }
                case FileExtension.ppt:
                    using (PresentationDocument lDoc = PresentationDocument.Open(aPath, false))
                    {
                        // Collects every text run from all slides.
                        return lDoc.PresentationPart.SlideParts.SelectMany(p => p.Slide.Descendants<DocumentFormat.OpenXml.Drawing.Text>()).Select(t => t.Text).ToList();
                    }
                default:
                    return PdfCells(aPath).Select(c => c.Text).ToList();
            }
        }

        /// <summary>
        /// PDF 各页写出的文字：字号、位置与文字，按写出的顺序
        /// </summary>
        private static List<(double Size, double X, double Y, string Text)> PdfCells(string aPath)
        {
            PdfDocument lPdf = PdfReader.Open(aPath, PdfDocumentOpenMode.Import);
            // Latin1 maps each byte to exactly one char, so the raw content streams can be matched
            // by regex as they are.
            string lContent = string.Concat(lPdf.Pages.Cast<PdfPage>().SelectMany(p => p.Contents.Elements.Select(e => Encoding.Latin1.GetString(((PdfDictionary)((PdfSharp.Pdf.Advanced.PdfReference)e).Value).Stream.UnfilteredValue))));
            // Only text drawn as "size Tf x y Td <hex> Tj" is captured. The hex is decoded as
            // UTF-16BE, and the numbers are parsed with the invariant culture.
            return System.Text.RegularExpressions.Regex.Matches(lContent, @"([\d.]+) Tf ([\d.]+) ([\d.]+) Td <([0-9A-F]*)> Tj")
                .Select(m => (double.Parse(m.Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture), double.Parse(m.Groups[2].Value, System.Globalization.CultureInfo.InvariantCulture),
                    double.Parse(m.Groups[3].Value, System.Globalization.CultureInfo.InvariantCulture), Encoding.BigEndianUnicode.GetString(Convert.FromHexString(m.Groups[4].Value)))).ToList();
        }

        #endregion
    }
}
