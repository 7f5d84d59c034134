/*
 * Tests BEditorReport.Download against report rows placed in ApiStore for an account whose id is
 * the database key. AddRows stores one row for each kind and device, ten in all. Each test then
 * reads the five report tables in Tables and the JW_LogRpt download log through a fresh
 * connection. The tests cover figure calculation, and skipping already logged days unless the run
 * is forced. They also cover storing today under the 1900-01-01 marker, rollback when storing
 * fails or the task is cancelled, and an account with no ApiStore entry.
 */
using System;
using System.Data.SQLite;
using Editor.BLL.Report;
using Editor.DalSQLite.Basic;
using Editor.Domain.Common;
using Pro.QH360API;
using Xunit;

namespace Editor.Tests
{
    public class EditorReportTests
    {
        private static readonly string[] Kinds = { "keyword", "creative", "group", "campaign", "sublink" };
        private static readonly string[] Tables = { "JW_KeywordRpt", "JW_IdeaRpt", "JW_GroupRpt", "JW_PlanRpt", "JW_SublinkRpt" };

        /// <summary>
        /// 接口替身中的账户，返回其数据库键
        /// </summary>
        internal static DBKey NewApiAccount()
        {
            DBKey lKey = TestDB.NewKey();
            // accountId is the numeric key, so report rows added under the same id belong to this
            // account; the user name and token are built from the key too.
            ApiStore.AddAccount(new ApiAccount { accountId = long.Parse(lKey.Key), userName = "u" + lKey.Key, accessToken = "t" + lKey.Key });
            return lKey;
        }

        /// <summary>
        /// Adds ten rows, one per kind and device, all with the same id, date and figures. It
        /// returns the last one added (sublink, MOBILE) so a test can change its date later.
        /// </summary>
        private static ApiReportRow AddRows(DBKey aKey, DateTime aDate, long aId, long aViews, long aClicks, double aCost)
        {
            ApiReportRow lLast = null;
            foreach (string lKind in Kinds)
            {
                foreach (string lDevice in new[] { "PC", "MOBILE" })
                {
                    lLast = new ApiReportRow { accountId = long.Parse(aKey.Key), kind = lKind, device = lDevice, date = aDate, id = aId, views = aViews, clicks = aClicks, totalCost = aCost };
                    ApiStore.AddReportRow(lLast);
                }
            }
            return lLast;
        }

        /// <summary>
        /// Opens a new connection for each query, so every check sees what Download committed; the
        /// same helper also runs DDL statements.
        /// </summary>
        private static object Scalar(DBKey aKey, string aSql)
        {
            using (SQLiteConnection lConn = DBConnect.Open(aKey))
            {
                return TestDB.Scalar(lConn, aSql);
            }
        }

        [Fact]
        public void DownloadStoresEveryKindAndDeviceWithFiguresAndLogsTheDates()
        {
            DBKey lKey = NewApiAccount();
            // Two adjacent past days form the range. The rows nine days back fall outside it and
            // must not be stored.
            DateTime lDay1 = DateTime.Today.AddDays(-5), lDay2 = DateTime.Today.AddDays(-4);
            AddRows(lKey, lDay1, 11, 200, 4, 10.0);
            AddRows(lKey, lDay2, 12, 0, 0, 0);
            AddRows(lKey, DateTime.Today.AddDays(-9), 13, 1, 1, 1);

            new BEditorReport(new TaskCommand(lKey)).Download(lDay1, lDay2);

            foreach (string lTable in Tables)
            {
                // Each table holds 2 ids times 2 devices, which is 4 rows; the nine-day-old rows
                // are left out.
                Assert.Equal(4L, Scalar(lKey, "SELECT count(*) FROM " + lTable));
                // Worked figures for id 11: cost 10.0 over 4 clicks gives Cpc 2.5, and 4 clicks
                // over 200 views gives Ctr 0.02.
                Assert.Equal(2.5, Scalar(lKey, "SELECT Cpc FROM " + lTable + " WHERE ID=11 AND DeviceType=2"));
                Assert.Equal(0.02, Scalar(lKey, "SELECT Ctr FROM " + lTable + " WHERE ID=11 AND DeviceType=1"));
                // Id 12 has zero views and clicks, and Cpc plus Ctr must come out 0 rather than
                // fail on the division.
                Assert.Equal(0.0, Scalar(lKey, "SELECT Cpc + Ctr FROM " + lTable + " WHERE ID=12 AND DeviceType=1"));
            }
            // One log entry is written for each downloaded day.
            Assert.Equal(2L, Scalar(lKey, "SELECT count(*) FROM JW_LogRpt"));

            // A new row on an already logged day is not fetched by an unforced run. Passing true
            // forces the download, and the row then appears for both devices.
            AddRows(lKey, lDay1, 14, 5, 1, 1);
            new BEditorReport(new TaskCommand(lKey)).Download(lDay1, lDay2);
            Assert.Equal(0L, Scalar(lKey, "SELECT count(*) FROM JW_KeywordRpt WHERE ID=14"));

            new BEditorReport(new TaskCommand(lKey)).Download(lDay1, lDay2, true);
            Assert.Equal(2L, Scalar(lKey, "SELECT count(*) FROM JW_KeywordRpt WHERE ID=14"));
        }

        [Fact]
        public void TodayIsStoredUnderTheMarkerAndReplacedByTheNextRun()
        {
            DBKey lKey = NewApiAccount();
            // Keeps today's sublink MOBILE row so its date can be changed below.
            ApiReportRow lToday = AddRows(lKey, DateTime.Today, 21, 10, 2, 3);
            AddRows(lKey, DateTime.Today.AddDays(-1), 22, 10, 2, 3);

            new BEditorReport(new TaskCommand(lKey)).Download(DateTime.Today.AddDays(-1), DateTime.Today);

            foreach (string lTable in Tables)
            {
                // Today's rows are stored with ReportDate 1900-01-01 instead of the real date,
                // while yesterday's rows keep their own date.
                Assert.Equal(2L, Scalar(lKey, "SELECT count(*) FROM " + lTable + " WHERE ID=21 AND ReportDate='1900-01-01 00:00:00'"));
                Assert.Equal(2L, Scalar(lKey, "SELECT count(*) FROM " + lTable + " WHERE ID=22"));
            }

            // 今天的一行不再属于今天：下一次下载删除标记日期下的旧数据
            lToday.date = DateTime.Today.AddDays(-30);
            // The MOBILE sublink row is now dated outside today, so after this forced run only the
            // PC sublink row remains under the marker, while the keyword table still holds two.
            new BEditorReport(new TaskCommand(lKey)).Download(DateTime.Today, DateTime.Today, true);
            Assert.Equal(1L, Scalar(lKey, "SELECT count(*) FROM JW_SublinkRpt WHERE ID=21"));
            Assert.Equal(2L, Scalar(lKey, "SELECT count(*) FROM JW_KeywordRpt WHERE ID=21"));

            // 今天不记入下载日志：不强制的下一次下载也重新取今天
            lToday.date = DateTime.Today;
            new BEditorReport(new TaskCommand(lKey)).Download(DateTime.Today, DateTime.Today);
            Assert.Equal(2L, Scalar(lKey, "SELECT count(*) FROM JW_SublinkRpt WHERE ID=21"));
            Assert.Equal(0L, Scalar(lKey, "SELECT count(*) FROM JW_LogRpt WHERE ReportDate>=date('now','localtime')"));
        }

        [Fact]
        public void LaterRunThatSkipsTodayKeepsTodaysRows()
        {
            DBKey lKey = NewApiAccount();
            AddRows(lKey, DateTime.Today, 41, 10, 2, 3);
            AddRows(lKey, DateTime.Today.AddDays(-1), 42, 10, 2, 3);
            new BEditorReport(new TaskCommand(lKey)).Download(DateTime.Today.AddDays(-1), DateTime.Today);

            // This range ends yesterday, so today's marker rows from the first run must survive
            // untouched.
            new BEditorReport(new TaskCommand(lKey)).Download(DateTime.Today.AddDays(-3), DateTime.Today.AddDays(-1));

            foreach (string lTable in Tables)
            {
                Assert.Equal(2L, Scalar(lKey, "SELECT count(*) FROM " + lTable + " WHERE ID=41 AND ReportDate='1900-01-01 00:00:00'"));
            }
        }

        [Fact]
        public void PageThatCannotBeStoredRollsTheBatchBackForTheNextRun()
        {
            DBKey lKey = NewApiAccount();
            DateTime lDay = DateTime.Today.AddDays(-3);
            AddRows(lKey, lDay, 51, 10, 2, 3);
            // The trigger aborts every insert into JW_KeywordRpt, so storing the keyword rows
            // fails.
            Scalar(lKey, "CREATE TRIGGER KeywordFails BEFORE INSERT ON JW_KeywordRpt BEGIN SELECT RAISE(ABORT, 'disk full'); END");

            new BEditorReport(new TaskCommand(lKey)).Download(lDay, lDay);
            // Nothing from the failed batch is kept, not even the other kinds, and the day is not
            // logged, so the next run fetches it again.
            Assert.Equal(0L, Scalar(lKey, "SELECT count(*) FROM JW_IdeaRpt"));
            Assert.Equal(0L, Scalar(lKey, "SELECT count(*) FROM JW_LogRpt"));

            Scalar(lKey, "DROP TRIGGER KeywordFails");
            // With the trigger gone, an unforced run stores the day's keyword rows for both
            // devices.
            new BEditorReport(new TaskCommand(lKey)).Download(lDay, lDay);
            Assert.Equal(2L, Scalar(lKey, "SELECT count(*) FROM JW_KeywordRpt"));
        }

        [Fact]
        public void AccountWithoutApiHeaderFetchesNothing()
        {
            DBKey lKey = TestDB.NewKey();
            // Only a report row is added for this key, not an account, so the download must fetch
            // nothing.
            ApiStore.AddReportRow(new ApiReportRow { accountId = long.Parse(lKey.Key), kind = "keyword", device = "PC", date = DateTime.Today.AddDays(-2), id = 1, views = 1 });

            new BEditorReport(new TaskCommand(lKey)).Download(DateTime.Today.AddDays(-2), DateTime.Today.AddDays(-2));

            Assert.Equal(0L, Scalar(lKey, "SELECT count(*) FROM JW_KeywordRpt"));
        }

        [Fact]
        public void CancelledDuringTheBatchRollsBack()
        {
            DBKey lKey = NewApiAccount();
            AddRows(lKey, DateTime.Today.AddDays(-3), 31, 10, 2, 3);
            TaskCommand lComm = new TaskCommand(lKey);
            // The progress handler cancels the task at the first progress report, after which
            // nothing from the batch may remain.
            lComm.ProgressEvent += (c, v, t) => c.Cancel();

            new BEditorReport(lComm).Download(DateTime.Today.AddDays(-3), DateTime.Today.AddDays(-3));

            Assert.Equal(0L, Scalar(lKey, "SELECT count(*) FROM JW_KeywordRpt"));
            Assert.Equal(0L, Scalar(lKey, "SELECT count(*) FROM JW_LogRpt"));
        }
    }
}
