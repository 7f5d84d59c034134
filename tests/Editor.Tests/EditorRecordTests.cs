/*
 * Exercises group paste, record lookups, tab slots, region names, two account imports and two
 * small model classes, each test on its own database from TestDB.NewKey. The paste tests seed one
 * group, plus one row in each of five child tables, through GroupWithChildren. They then call
 * BGroup.ParentPaste to copy or cut that group from plan p1 to plan p2 (plan id 22) and inspect
 * the tables with TestDB.Scalar. One paste test drops JW_Phone first so that a step fails, and
 * checks which tables had already changed. The lookup and tab tests reach the database by account
 * number or key through EditorDBHelper, TabsFactory and BTabs rather than through a passed
 * connection.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;
using App.Library;
using App.Models;
using Editor.BLL.CheckRank;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.BLL.ImportExport.Import;
using Editor.BLL.Models;
using Editor.DalSQLite.Basic;
using Editor.Domain.Common;
using Editor.Domain.Common.Import;
using Editor.Domain.EditorDB;
using Report.Bll.ReportDownload.Report;
using Xunit;

namespace Editor.Tests
{
    public class EditorRecordTests
    {
        private static void Execute(DbConnection aConn, string aSql, params object[] aValues)
        {
            using (DbCommand cmd = aConn.CreateCommand())
            {
                cmd.CommandText = aSql;
                for (int i = 0; i < aValues.Length; i++)
                {
                    cmd.Parameters.Add(new SQLiteParameter("@p" + i, aValues[i]));
                }
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 计划 p1 下的推广组 g1，带关键词、创意、列表、PC短子链、推广列表各一条
        /// </summary>
        private static SQLiteConnection GroupWithChildren(DBKey aKey)
        {
            // The caller owns the returned open connection and must dispose it. Group ID 55 and
            // idea ID 2 are the ids the lookup test later finds.
            SQLiteConnection lConn = DBConnect.Open(aKey);
            Execute(lConn, "INSERT INTO JW_Group(UUID, ID, PlanUUID, PlanID, Name) VALUES (@p0, @p1, @p2, @p3, @p4)", "g1", 55L, "p1", 11L, "group one");
            Execute(lConn, "INSERT INTO JW_Keyword(ID, Word, PlanUUID, GroupUUID) VALUES (@p0, @p1, @p2, @p3)", 1L, "shoes", "p1", "g1");
            Execute(lConn, "INSERT INTO JW_Idea(ID, Title, PlanUUID, GroupUUID) VALUES (@p0, @p1, @p2, @p3)", 2L, "idea", "p1", "g1");
            Execute(lConn, "INSERT INTO JW_Lists(ID, JW_BianHao, PlanUUID, GroupUUID) VALUES (@p0, @p1, @p2, @p3)", 3L, "B-1", "p1", "g1");
            Execute(lConn, "INSERT INTO JW_PCShortSublinks(id, sublinkname, PlanUUID, GroupUUID) VALUES (@p0, @p1, @p2, @p3)", 4L, "pc", "p1", "g1");
            Execute(lConn, "INSERT INTO JW_Windows(ID, PlanUUID, GroupUUID) VALUES (@p0, @p1, @p2)", 5L, "p1", "g1");
            return lConn;
        }

        /// <summary>
        /// Pastes under plan p2 with plan id 22, passing null and ETreeStatus.None for the tree
        /// arguments. The tests below expect true on success and false when a step fails.
        /// </summary>
        private static bool Paste(SQLiteConnection aConn, DBKey aKey, CopyCutPasteType aType)
        {
            return BGroup.ParentPaste(new TaskCommand(aKey), aConn, aKey, null, ETreeStatus.None, aType, "p1", "p2", 22L);
        }

        [Fact]
        public void CopiedGroupCarriesItsChildrenUnderTheNewPlan()
        {
            DBKey lKey = TestDB.NewKey();
            using (SQLiteConnection lConn = GroupWithChildren(lKey))
            {
                Assert.True(Paste(lConn, lKey, CopyCutPasteType.Copy));

                // The copy is found by its new plan, a group ID of 0 and the unchanged name, and
                // its UUID must differ from g1.
                object lNewGroup = TestDB.Scalar(lConn, "SELECT UUID FROM JW_Group WHERE PlanUUID='p2' AND PlanID=22 AND ID=0 AND Name='group one'");
                Assert.NotNull(lNewGroup);
                Assert.NotEqual("g1", lNewGroup);
                // Each child table must hold one row under the new group, plan and GroupID 0,
                // while the row under g1 stays, so a copy duplicates the children rather than
                // moving them.
                foreach (string lTable in new[] { "JW_Keyword", "JW_Idea", "JW_Lists", "JW_PCShortSublinks", "JW_Windows" })
                {
                    Assert.Equal(1L, TestDB.Scalar(lConn, "SELECT count(*) FROM " + lTable + " WHERE GroupUUID='" + lNewGroup + "' AND PlanUUID='p2' AND PlanID=22 AND GroupID=0"));
                    Assert.Equal(1L, TestDB.Scalar(lConn, "SELECT count(*) FROM " + lTable + " WHERE GroupUUID='g1'"));
                }
                // Spot-checks that column values, not just the keys, were carried over.
                Assert.Equal("shoes", TestDB.Scalar(lConn, "SELECT Word FROM JW_Keyword WHERE GroupUUID='" + lNewGroup + "'"));
                Assert.Equal("pc", TestDB.Scalar(lConn, "SELECT sublinkname FROM JW_PCShortSublinks WHERE GroupUUID='" + lNewGroup + "'"));
            }
        }

        [Fact]
        public void CutGroupLeavesNothingUnderTheOldGroup()
        {
            DBKey lKey = TestDB.NewKey();
            using (SQLiteConnection lConn = GroupWithChildren(lKey))
            {
                Assert.True(Paste(lConn, lKey, CopyCutPasteType.Cut));

                // After a cut the source group row is gone and exactly one group sits under p2.
                Assert.Equal(0L, TestDB.Scalar(lConn, "SELECT count(*) FROM JW_Group WHERE UUID='g1'"));
                Assert.Equal(1L, TestDB.Scalar(lConn, "SELECT count(*) FROM JW_Group WHERE PlanUUID='p2'"));
                foreach (string lTable in new[] { "JW_Keyword", "JW_Idea", "JW_Lists", "JW_PCShortSublinks", "JW_Windows" })
                {
                    Assert.Equal(0L, TestDB.Scalar(lConn, "SELECT count(*) FROM " + lTable + " WHERE GroupUUID='g1'"));
                    Assert.Equal(1L, TestDB.Scalar(lConn, "SELECT count(*) FROM " + lTable + " WHERE PlanUUID='p2'"));
                }
            }
        }

        [Fact]
        public void FailingStepSkipsTheLaterSteps()
        {
            DBKey lKey = TestDB.NewKey();
            using (SQLiteConnection lConn = GroupWithChildren(lKey))
            {
                // Dropping JW_Phone makes the paste fail at the step that touches that table.
                Execute(lConn, "DROP TABLE JW_Phone");

                Assert.False(Paste(lConn, lKey, CopyCutPasteType.Cut));

                // These asserts pin the step order: ideas were already moved to p2 before the
                // failure, windows were not, and group g1 was not removed, so earlier steps are
                // not undone.
                Assert.Equal(1L, TestDB.Scalar(lConn, "SELECT count(*) FROM JW_Idea WHERE PlanUUID='p2'"));
                Assert.Equal(0L, TestDB.Scalar(lConn, "SELECT count(*) FROM JW_Windows WHERE PlanUUID='p2'"));
                Assert.Equal(1L, TestDB.Scalar(lConn, "SELECT count(*) FROM JW_Group WHERE UUID='g1'"));
            }
        }

        [Fact]
        public void EditorRecordLookupsFindByIdOrReturnNull()
        {
            DBKey lKey = TestDB.NewKey();
            // The helper methods take the account number, which is the numeric form of the key
            // string.
            long lAccount = long.Parse(lKey.Key);
            using (SQLiteConnection lConn = GroupWithChildren(lKey))
            {
                // The connection is closed before the lookups, which open the database themselves
                // from the account number.
                Execute(lConn, "INSERT INTO JW_Sublink(ID, Desc, DeviceType) VALUES (@p0, @p1, @p2)", 8L, "sub", 2);
            }

            Assert.Equal("idea", EditorDBHelper.getMIdeaById(lAccount, 2).Title);
            Assert.Equal("sub", EditorDBHelper.getMSublinkById(lAccount, 8).Desc);
            Assert.Equal("group one", EditorDBHelper.GetMGroupByID(lAccount, 55).Name);
            // For an id with no row, each of the three lookups returns null rather than throwing.
            Assert.Null(EditorDBHelper.getMIdeaById(lAccount, 99));
            Assert.Null(EditorDBHelper.getMSublinkById(lAccount, 99));
            Assert.Null(EditorDBHelper.GetMGroupByID(lAccount, 99));
        }

        [Fact]
        public void NewDatabaseListsSevenTabSlots_RenamedAndListedAgain()
        {
            DBKey lKey = TestDB.NewKey();
            // A new database must list seven tab slots with UUIDs 1 to 7, all with empty names.
            List<MTabs> lTabs = TabsFactory.GetAllTabs(lKey);
            Assert.Equal(new long[] { 1, 2, 3, 4, 5, 6, 7 }, lTabs.Select(t => t.UUID));
            Assert.All(lTabs, t => Assert.Equal(string.Empty, t.TabsName));

            lTabs[1].TabsName = "green";
            // Only the second slot is passed to Update. The reread below expects just that name
            // changed, with the slot count still seven.
            BTabs.Update(lKey, new List<MTabs> { lTabs[1] });

            // 每次打开都执行建表脚本：槽位不再加入，改名保留
            Assert.Equal(new[] { "", "green", "", "", "", "", "" }, TabsFactory.GetAllTabs(lKey).Select(t => t.TabsName));
        }

        [Fact]
        public void RegionCodesResolveToTheirNames()
        {
            // Both code keys must map to their expected names in the dictionary.
            Assert.Equal("红桥", RegionIpdata.DicRegionIpdata["CDG"]);
            Assert.Equal("厉鹗著", RegionIpdata.DicRegionIpdata["GP20"]);
        }

        [Fact]
        public void ShenmaAndSogouImportsReportSuccess()
        {
            // Each importer runs with an empty ImportSelectResult on a fresh database and must
            // report a true Result.
            Assert.True(new AccountImportShenma(new TaskCommand(TestDB.NewKey()), new ImportSelectResult()).Import().Result);
            Assert.True(new AccountImportSogou(new TaskCommand(TestDB.NewKey()), new ImportSelectResult()).Import().Result);
        }

        [Fact]
        public void BookLibraryAndTitleItemKeepWhatTheyAreGiven()
        {
            // SetBooks must keep the same list instance, which GetBooks returns unchanged.
            List<Book> lBooks = new List<Book> { new Book { Title = "t" } };
            BookLibrary lLibrary = new BookLibrary();
            lLibrary.SetBooks(lBooks);
            Assert.Same(lBooks, lLibrary.GetBooks());
            Assert.Equal("v", new TitleItem { Value = "v" }.Value);
        }
    }
}
