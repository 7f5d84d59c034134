/*
 * Drives the quality-status download end to end against per-test SQLite account databases. Each
 * test seeds JW_Plan rows and target rows that hold only an ID, then registers matching items with
 * ApiStore. It runs BDownload.Run through the shared Run helper and reads OnlineStatus and Cause
 * back with TestDB.Scalar. The parallel arrays map a loop index to an item type, its table, a
 * status text and the code the test expects, so row i of the large test lands in Tables[i % 7] and
 * expects Expected[i % 6].
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using Editor.BLL.Online.Download;
using Editor.DalSQLite.Basic;
using Editor.Domain.Common;
using Editor.Domain.Common.Download;
using Pro.QH360API;
using Xunit;

namespace Editor.Tests
{
    public class QualityDownloadTests
    {
        /// <summary>
        /// Types and Tables are read with the same index i % 7. The last type, keyword, shares
        /// JW_Windows with windows, and rows with that index are expected to keep a NULL status.
        /// </summary>
        private static readonly string[] Types = { "windows", "guides", "lists", "links", "shortguides", "pc_sublinks", "keyword" };
        private static readonly string[] Tables = { "JW_Windows", "JW_Guides", "JW_Lists", "JW_Links", "JW_ShortGuides", "JW_PCShortSublinks", "JW_Windows" };
        /// <summary>
        /// Statuses and Expected are read with the same index i % 6. For example, i = 8 writes
        /// inactive into JW_Guides (8 % 7 = 1) and expects code 3.
        /// </summary>
        private static readonly string[] Statuses = { "active", "apd_active", "inactive", "pause", "status_unreadable", "other" };
        private static readonly int[] Expected = { 1, 2, 3, 4, 0, 1 };

        private static void Insert(DbConnection aConn, string aTable, long aId)
        {
            using (DbCommand cmd = aConn.CreateCommand())
            {
                // Only ID is bound, so every other column keeps the table's default until the
                // download writes it.
                cmd.CommandText = "INSERT INTO " + aTable + "(ID) VALUES (@ID)";
                cmd.Parameters.Add(new SQLiteParameter("@ID", aId));
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Returns the same key after adding one JW_Plan row per id, so a test can create an
        /// account and its plans in one expression.
        /// </summary>
        private static DBKey AccountWithPlans(DBKey aKey, params long[] aPlanIds)
        {
            using (SQLiteConnection lConn = DBConnect.Open(aKey))
            {
                foreach (long lPlanId in aPlanIds)
                {
                    Insert(lConn, "JW_Plan", lPlanId);
                }
            }
            return aKey;
        }

        private static TaskCommand Run(DBKey aKey, Action<TaskCommand, int, int> aProgress = null)
        {
            // The progress handler is attached before BDownload.Run, and Success is read as soon
            // as the call returns, so the run is expected to finish inside the call.
            TaskCommand lComm = new TaskCommand(aKey);
            if (aProgress != null)
            {
                lComm.ProgressEvent += (c, v, t) => aProgress(c, v, t);
            }
            BDownload.Run(lComm, new DownloadSelectInfo { DownloadQuality = true });
            return lComm;
        }

        [Fact]
        public void StatusItemsOfEveryPageAreWrittenToTheirTables()
        {
            DBKey lKey = AccountWithPlans(EditorReportTests.NewApiAccount(), 101, 102);
            // The key from NewApiAccount is numeric text, and it is parsed into the account id
            // that the ApiStore items carry.
            long lAccount = long.Parse(lKey.Key);
            int lCount = 0;
            using (SQLiteConnection lConn = DBConnect.Open(lKey))
            {
                // 460 items: the first 450 belong to plan 101 and the last 10 to plan 102, so
                // items come from both plans in the list.
                for (int i = 0; i < 460; i++)
                {
                    Insert(lConn, Tables[i % 7], 1000 + i);
                    // Only item 1 has an upper-case type, and it still expects code 2 in
                    // JW_Guides, so the type must be matched without regard to case.
                    string lType = i == 1 ? "GUIDES" : Types[i % 7];
                    ApiStore.AddFengWuItem(new ApiFengWuItem { accountId = lAccount, campaignId = i < 450 ? 101 : 102, adType = lType, id = 1000 + i, status = Statuses[i % 6], cause = "c" + i });
                    lCount++;
                }
            }
            int lLastDone = 0, lLastTotal = 0;
            TaskCommand lComm = Run(lKey, (c, v, t) => { lLastDone = v; lLastTotal = t; });

            Assert.True(lComm.Success);
            // The last progress report must show all 460 items done out of 460, keyword items
            // included.
            Assert.Equal(lCount, lLastTotal);
            Assert.Equal(lCount, lLastDone);
            using (SQLiteConnection lConn = DBConnect.Open(lKey))
            {
                for (int i = 0; i < 460; i++)
                {
                    object lStatus = TestDB.Scalar(lConn, "SELECT OnlineStatus FROM " + Tables[i % 7] + " WHERE ID=" + (1000 + i));
                    object lCause = TestDB.Scalar(lConn, "SELECT Cause FROM " + Tables[i % 7] + " WHERE ID=" + (1000 + i));
                    // Indices 6, 13, 20 and so on are keyword items placed in JW_Windows. They
                    // must stay NULL, and their Cause is not checked.
                    if (i % 7 == 6)
                    {
                        Assert.Equal(DBNull.Value, lStatus);
                    }
                    else
                    {
                        // SQLite hands integers back as long, hence the cast. For i = 4 the status
                        // is status_unreadable, the table is JW_ShortGuides and the expected code
                        // is 0.
                        Assert.Equal((long)Expected[i % 6], lStatus);
                        Assert.Equal("c" + i, lCause);
                    }
                }
            }
        }

        [Fact]
        public void EmptyCampaignListSucceedsWithoutTheApiAndNoHeaderFails()
        {
            // An account with no JW_Plan rows succeeds even though its key was not made by
            // NewApiAccount. The same kind of key with plan 7 fails.
            Assert.True(Run(TestDB.NewKey()).Success);
            Assert.False(Run(AccountWithPlans(TestDB.NewKey(), 7)).Success);
        }

        [Fact]
        public void CancelledCommandFailsAndWritesNothing()
        {
            DBKey lKey = AccountWithPlans(EditorReportTests.NewApiAccount(), 201);
            using (SQLiteConnection lConn = DBConnect.Open(lKey))
            {
                for (int i = 0; i < 300; i++)
                {
                    Insert(lConn, "JW_Windows", 5000 + i);
                    ApiStore.AddFengWuItem(new ApiFengWuItem { accountId = long.Parse(lKey.Key), campaignId = 201, adType = "windows", id = 5000 + i, status = "pause" });
                }
            }

            // The handler cancels at the first progress report, so the run fails and no row may
            // hold a status, including rows handled before the cancel.
            TaskCommand lComm = Run(lKey, (c, v, t) => c.Cancel());

            Assert.False(lComm.Success);
            using (SQLiteConnection lConn = DBConnect.Open(lKey))
            {
                Assert.Equal(0L, TestDB.Scalar(lConn, "SELECT count(*) FROM JW_Windows WHERE OnlineStatus IS NOT NULL"));
            }
        }

        [Fact]
        public void EntryAlsoDownloadsTheChosenReportDates()
        {
            DBKey lKey = EditorReportTests.NewApiAccount();
            DateTime lDay = DateTime.Today.AddDays(-2);
            ApiStore.AddReportRow(new ApiReportRow { accountId = long.Parse(lKey.Key), kind = "campaign", device = "PC", date = lDay, id = 9, views = 4, clicks = 1, totalCost = 2 });
            TaskCommand lComm = new TaskCommand(lKey);
            bool lCompleted = false;
            // Only a completion whose s is true counts. The account has no JW_Plan rows, so the
            // JW_PlanRpt row with ID 9 can only come from the report download for lDay.
            lComm.CompleteEvent += (c, s, m, d) => lCompleted = s == true;

            BDownload.Run(lComm, new DownloadSelectInfo { DownloadQuality = true, DownloadReport = true, ReportStartDate = lDay, ReportEndDate = lDay });

            Assert.True(lCompleted);
            using (SQLiteConnection lConn = DBConnect.Open(lKey))
            {
                Assert.Equal(1L, TestDB.Scalar(lConn, "SELECT count(*) FROM JW_PlanRpt WHERE ID=9"));
            }
        }
    }
}
