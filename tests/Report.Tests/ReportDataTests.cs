/*
 * Runs the report downloaders and readers against accounts prepared by TestEnv. TestEnv.Row seeds
 * one row per account, kind, date and device, with id, views, clicks, cost and an optional name in
 * that order, as the totals show: 100 and 50 views give 150. Run wraps the work in a TaskCommand
 * started on the calling thread, and Count reads the written table back. The overview, batch and
 * report-file tests read through the BLL classes instead.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Jwsem.MainSDK.Models;
using Pro.PlatformQH360;
using Report.Bll.BLLManager;
using Report.Bll.BReportClient;
using Report.Bll.BReportFactory;
using Report.Bll.FengwuReport;
using Report.Bll.GroupReport;
using Report.Bll.IdeaReport;
using Report.Bll.InvalidClickReport;
using Report.Bll.KeywordReport;
using Report.Bll.PlanReport;
using Report.Bll.RegionReport;
using Report.Bll.ReportDB;
using Report.Bll.SingleQuerywordReport;
using Report.Model.CommEnum;
using Report.Model.Common;
using Report.Model.MReportClient;
using Report.Model.ReportDB;
using Xunit;

namespace Report.Tests
{
    public class ReportDataTests
    {
        /// <summary>
        /// Three days before today, fixed once per test run. Each test downloads mDay alone or
        /// together with the day before.
        /// </summary>
        private static readonly DateTime mDay = DateTime.Today.AddDays(-3);

        /// <summary>
        /// 如进度窗口那样在当前线程上运行一个下载命令
        /// </summary>
        private static TaskCommand Run(long aAccountId, Action<TaskCommand> aWork, bool aCancel = false)
        {
            // The work delegate ignores the command parameters. A cancel requested before Start
            // must keep the work from writing anything.
            TaskCommand lComm = new TaskCommand(TestEnv.Key(aAccountId), "download", (c, p) => aWork(c), ETaskType.ReportCommand, true);
            if (aCancel)
            {
                lComm.Cancel();
            }
            lComm.Start();
            return lComm;
        }

        private static long Count(long aAccountId, string aTable)
        {
            // Opens the account's D_Plan connection and returns the row count of the named table,
            // which the tests compare with the seeded rows.
            using (DbConnection lConn = BLLFactory.DBManager.DbCon.GetConn(TestEnv.Key(aAccountId, EDBType.D_Plan)))
            using (DbCommand cmd = lConn.CreateCommand())
            {
                cmd.CommandText = "SELECT COUNT(*) FROM " + aTable;
                return (long)cmd.ExecuteScalar();
            }
        }

        #region R2 报告文件

        [Fact]
        public void ReportFiles_AreSearchedUpdatedAndDeleted()
        {
            long lAcc = TestEnv.NewAccount();
            DBKey lKey = TestEnv.Key(lAcc, EDBType.R_ReportFile);
            // File a covers mDay-6 to mDay on PC as a week report. File b covers mDay-60 to
            // mDay-31 on mobile as a month report, so each filter below isolates one of them.
            BReportFile.Add(lKey, new MReportFile { FileUuid = "a", FileName = "week", FileExtension = "pdf", FileStatus = 1, AccountID = lAcc, StartDate = mDay.AddDays(-6), EndDate = mDay, DeviceType = DeviceType.PC, ReportType = ReportCatagory.Week });
            BReportFile.Add(lKey, new MReportFile { FileUuid = "b", FileName = "month", FileExtension = "ppt", FileStatus = 1, AccountID = lAcc, StartDate = mDay.AddDays(-60), EndDate = mDay.AddDays(-31), DeviceType = DeviceType.Mobile, ReportType = ReportCatagory.Month });

            Assert.Equal(2, BReportFile.GetReportFile(lKey, null).Count);
            Assert.Equal(2, BReportFile.GetList(lKey, null, null, null).Count);
            // The range is mDay-10 to mDay. File a lies inside it, while b ended at mDay-31, so
            // only a is returned.
            Assert.Equal(new[] { "a" }, BReportFile.GetReportFile(lKey, new ReportFileFilter { AccountId = lAcc, StartDate = mDay.AddDays(-10), EndDate = mDay }).Select(f => f.FileUuid));
            Assert.Equal(new[] { "b" }, BReportFile.GetReportFile(lKey, new ReportFileFilter { DeviceType = DeviceType.Mobile }).Select(f => f.FileUuid));
            // Neither file is Custom, so this filter gives an empty list.
            Assert.Empty(BReportFile.GetReportFile(lKey, new ReportFileFilter { ReportType = ReportCatagory.Custom }));

            // 如 FileComplete：只写状态与备注两列
            MReportFile lFile = BReportFile.GetByIndex(lKey, "a");
            lFile.FileStatus = 3;
            lFile.Remark = "done";
            // Changed in memory but left out of the column list, so the stored name must stay
            // week.
            lFile.FileName = "not written";
            // The where clause matches only a, so b keeps status 1.
            List<SqlWhere> lWheres = new List<SqlWhere> { new SqlWhere { ColumnName = "FileUuid", Search = ESqlSearchSign.Equal, Connection = ESqlConnectionSign.and, Value = "a" } };
            Assert.True(BReportFile.Update(lKey, lWheres, new List<MReportFile> { lFile }, new[] { "FileStatus", "Remark" }));
            MReportFile lRead = BReportFile.GetByIndex(lKey, "a");
            Assert.Equal(3, lRead.FileStatus);
            Assert.Equal("done", lRead.Remark);
            Assert.Equal("week", lRead.FileName);
            Assert.Equal(1, BReportFile.GetByIndex(lKey, "b").FileStatus);

            Assert.True(BReportFile.DeleteByUid(lKey, "a"));
            Assert.Null(BReportFile.GetByIndex(lKey, "a"));
            // Deleting a missing uid returns false, and GetByIndex returns null for it.
            Assert.False(BReportFile.DeleteByUid(lKey, "missing"));
            Assert.Null(BReportFile.GetByIndex(lKey, "missing"));
            // After a is deleted, only b is left.
            Assert.Single(BReportFile.GetList(lKey, null, null, null));
        }

        #endregion

        #region R3/R4 下载

        [Fact]
        public void EachDownloader_WritesItsKindIntoTheReportDatabase()
        {
            long lAcc = TestEnv.NewAccount();
            string[] lKinds = { "account", "campaign", "group", "keyword", "creative", "sublink", "fengwu", "region", "city", "invalidClick", "queryword" };
            foreach (string lKind in lKinds)
            {
                // Each kind gets a PC row and a MOBILE row on mDay, both with id 7 and name n, so
                // every report table should hold exactly two rows.
                TestEnv.Row(lAcc, lKind, mDay, "PC", 7, 100, 10, 5, "n");
                TestEnv.Row(lAcc, lKind, mDay, "MOBILE", 7, 50, 5, 2, "n");
            }
            // Forty days back is outside mDay-1 to mDay, so RptAccount still counts 2.
            TestEnv.Row(lAcc, "account", mDay.AddDays(-40), "PC", 7, 1, 1, 1);

            Run(lAcc, c =>
            {
                // All eleven downloaders run in turn inside one command over the same two-day
                // range.
                new AccountReportManager(c).StartMission(mDay.AddDays(-1), mDay);
                new PlanReportManager(c).StartMission(mDay.AddDays(-1), mDay);
                new GroupReportDownload(c).StartMission(mDay.AddDays(-1), mDay);
                new KeywordReportManager(c).StartMission(mDay.AddDays(-1), mDay);
                new CreativeReportManager(c).StartMission(mDay.AddDays(-1), mDay);
                new SublinkReportDownload(c).StartMission(mDay.AddDays(-1), mDay);
                new FengwuReportDownload(c).StartMission(mDay.AddDays(-1), mDay);
                new RegionReportDownload(c).StartMission(mDay.AddDays(-1), mDay);
                new CityReportManager(c).StartMission(mDay.AddDays(-1), mDay);
                new InvalidClickReportDownload(c).StartMission(mDay.AddDays(-1), mDay);
                new SingleQuerywordReportManager(c).StartMission(mDay.AddDays(-1), mDay);
            });

            foreach (string lTable in new[] { "RptAccount", "RptPlan", "RptGroup", "RptKeyword", "RptCreative", "RptSublink", "RptFengwu", "RptRegion", "RptCity", "RptInvalidClick", "RptQueryword" })
            {
                Assert.Equal(2, Count(lAcc, lTable));
            }
            // 在线更新后概览读到的就是下载写入的
            AccountSevenCost lTotal = BAccountRpt.GetAccountReportFromDateRange(TestEnv.Key(lAcc), DeviceType.All, mDay.AddDays(-1), mDay);
            // The two account rows of mDay give views 100 + 50 = 150 and cost 5 + 2 = 7.
            Assert.Equal(150, lTotal.Views);
            Assert.Equal(7, lTotal.Cost);
            // The region rows' id 7 and name n also feed the area-name lookup.
            Assert.Equal("n", RegionFactory.GetRegionByAreaCode(7).areaname);
        }

        [Fact]
        public void Redownload_ReplacesTheRangeInsteadOfDoubling()
        {
            long lAcc = TestEnv.NewAccount();
            TestEnv.Row(lAcc, "keyword", mDay, "PC", 1, 100, 10, 5);
            TestEnv.Row(lAcc, "keyword", mDay, "PC", 2, 100, 10, 5);
            List<int> lProgress = new List<int>();
            // Built directly rather than through Run, so the progress handler can be attached
            // before Start.
            TaskCommand lComm = new TaskCommand(TestEnv.Key(lAcc), "download", (c, p) => new KeywordReportManager(c).StartMission(mDay, mDay), ETaskType.ReportCommand, true);
            // Each report is stored as a percentage, v * 100 / t.
            lComm.ProgressEvent += (c, v, t) => lProgress.Add(v * 100 / t);
            lComm.Start();
            // The second Start downloads the same day again. Two keyword rows remain, not four,
            // and the last report reaches 100.
            lComm.Start();
            Assert.Equal(2, Count(lAcc, "RptKeyword"));
            Assert.Equal(100, lProgress.Last());
        }

        [Fact]
        public void CancelledOrUnknownAccount_WritesNothing()
        {
            long lAcc = TestEnv.NewAccount();
            TestEnv.Row(lAcc, "campaign", mDay, "PC", 1, 100, 10, 5);
            // Cancelled before Start, so the campaign row is never written.
            Run(lAcc, c => new PlanReportManager(c).StartMission(mDay, mDay), true);
            Assert.Equal(0, Count(lAcc, "RptPlan"));

            // 接口替身不认识的账户：不下载，也不删除已有的行
            long lUnknown = TestEnv.NewAccount(false);
            TestEnv.Row(lUnknown, "campaign", mDay, "PC", 1, 100, 10, 5);
            using (DbConnection lConn = BLLFactory.DBManager.DbCon.GetConn(TestEnv.Key(lUnknown)))
            {
                // A plan row for campaign 9 on mDay is written directly. The later download must
                // neither add the seeded row nor remove this one, which leaves a count of 1.
                BLLFactory.Plan.Replace(lConn, mDay, mDay, new List<MPlan> { new MPlan { RDate = mDay, Device = 1, CampaignID = 9 } });
            }
            Run(lUnknown, c => new PlanReportManager(c).StartMission(mDay, mDay));
            Assert.Equal(1, Count(lUnknown, "RptPlan"));
        }

        #endregion

        #region R3 概览

        [Fact]
        public void Overview_TotalsRatiosAndSevenDays()
        {
            long lAcc = TestEnv.NewAccount();
            DateTime lYesterday = DateTime.Today.AddDays(-1);
            // PC yesterday has 200 views, 10 clicks and cost 30, so CTR is 10/200 = 0.05 and CPC
            // is 30/10 = 3. MOBILE adds another 200 views, and the day two back is all zeros.
            TestEnv.Row(lAcc, "account", lYesterday, "PC", lAcc, 200, 10, 30);
            TestEnv.Row(lAcc, "account", lYesterday, "MOBILE", lAcc, 200, 20, 30);
            TestEnv.Row(lAcc, "account", lYesterday.AddDays(-2), "PC", lAcc, 0, 0, 0);
            Run(lAcc, c => new AccountReportManager(c).StartMission(lYesterday.AddDays(-10), lYesterday));

            AccountSevenCost lPC = BAccountRpt.GetAccountReportFromDateRange(TestEnv.Key(lAcc), DeviceType.PC, lYesterday, lYesterday);
            Assert.Equal(30, lPC.Cost);
            Assert.Equal(0.05, lPC.CTR, 6);
            Assert.Equal(3, lPC.CPC, 6);

            AccountSevenCost lSeven = BAccountRpt.GetSevenDaysReport(TestEnv.Key(lAcc));
            // Seven days ending yesterday. Index 0 is six days back, has no data and reports 0
            // views.
            Assert.Equal(7, lSeven.DayReports.Count);
            Assert.Equal(lYesterday, lSeven.DayReports.Last().RDate);
            Assert.Equal(400, lSeven.DayReports.Last().Views);
            Assert.Equal(0, lSeven.DayReports[0].Views);
            // Index 4 is the all-zero day two back: zero views and zero clicks give 0 for both CTR
            // and CPC.
            Assert.Equal(0, lSeven.DayReports[4].CTR);
            Assert.Equal(0, lSeven.DayReports[4].CPC);

            // 没有数据的范围：合计与比率都是 0
            AccountSevenCost lEmpty = BAccountRpt.GetAccountReportFromDateRange(TestEnv.Key(lAcc), DeviceType.All, lYesterday.AddDays(-30), lYesterday.AddDays(-20));
            // Nothing was downloaded for 30 to 20 days back, so the ratios come back as 0.
            Assert.Equal(0, lEmpty.CTR);
            Assert.Equal(0, lEmpty.CPC);
        }

        #endregion

        #region R6 账户批量下载

        [Fact]
        public void BatchDownload_ReachesSignedInAccountsOnly()
        {
            // After these assignments, the account list and the login check used below come from
            // Pro.PlatformQH360.AccountManager.
            Report.Bll.BLLManager.AccountManager.D_GetAccountList = Pro.PlatformQH360.AccountManager.GetAccountList;
            Report.Bll.BLLManager.AccountManager.CheckClientLoginStatus = Pro.PlatformQH360.AccountManager.CheckClientLoginStatus;
            long lAcc = TestEnv.NewAccount();
            TestEnv.Row(lAcc, "account", mDay, "PC", lAcc, 100, 10, 5);
            TestEnv.Row(lAcc, "account", mDay, "MOBILE", lAcc, 50, 5, 2);
            // The mobile row on mDay-1 has 10 views; mDay has 100 PC views and 50 mobile views.
            TestEnv.Row(lAcc, "account", mDay.AddDays(-1), "MOBILE", lAcc, 10, 1, 1);

            ResGetAccList lListed = Report.Bll.BLLManager.AccountManager.D_GetAccountList().Single(a => a.AccID == lAcc);
            LoginResultType lResult = Report.Bll.BLLManager.AccountManager.CheckClientLoginStatus(lAcc, false).ResultType;
            Assert.True(lResult == LoginResultType.Success && lResult == LoginResultType.DataNormal);

            // All devices over mDay-1 to mDay gives one row per day in date order: 10, then 100 +
            // 50 = 150.
            List<MAccountRpt> lAll = DownloadAccsReport.GetAccountReport(lListed, mDay.AddDays(-1), mDay, DeviceType.All);
            Assert.Equal(new long[] { 10, 150 }, lAll.Select(r => r.Views));
            // On PC only mDay has data, and the empty day is left out rather than filled with
            // zero.
            List<MAccountRpt> lPC = DownloadAccsReport.GetAccountReport(lListed, mDay.AddDays(-1), mDay, DeviceType.PC);
            Assert.Equal(new long[] { 100 }, lPC.Select(r => r.Views));

            // An account made with false is not in the account list, so its login is in no success
            // state, the list excludes it and its report comes back empty.
            long lUnknown = TestEnv.NewAccount(false);
            LoginResultType lNo = Report.Bll.BLLManager.AccountManager.CheckClientLoginStatus(lUnknown, false).ResultType;
            Assert.DoesNotContain(lNo, new[] { LoginResultType.Success, LoginResultType.AlreadyLogin, LoginResultType.DataUpdate, LoginResultType.DataNormal });
            Assert.DoesNotContain(Report.Bll.BLLManager.AccountManager.D_GetAccountList(), a => a.AccID == lUnknown);
            Assert.Empty(DownloadAccsReport.GetAccountReport(new ResGetAccList { AccID = lUnknown }, mDay, mDay, DeviceType.All));
        }

        #endregion
    }
}
