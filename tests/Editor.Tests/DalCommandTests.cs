/*
 * Checks the SQLite command builders of the editor data classes against a database opened by
 * TestDB.Open. Each test asks a class for an insert or replace command on that connection and
 * passes it through TestDB.BindAllNull. It then sets only the fields under test with SetParameter,
 * runs the command with ExecuteNonQuery and reads the table back with TestDB.Scalar. The tests
 * cover id numbering on insert, an insert with an explicit id, a replace under one key, and
 * whether each builder returns a command tied to the connection it was given.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using Editor.DalSQLite.EditorDB;
using Editor.Domain.EditorDB;
using Xunit;

namespace Editor.Tests
{
    public class DalCommandTests
    {
        [Fact]
        public void GuidesInsertTwiceNumbersIdsFromMaxPlusOne()
        {
            using (SQLiteConnection lConn = TestDB.Open())
            {
                DGuides lGuides = new DGuides();
                // ID is not set here. The asserts below expect the first row at ID 1 and the
                // second at ID 2, one past the largest id already in the table.
                for (int i = 1; i <= 2; i++)
                {
                    // A fresh command is built for each row, and BindAllNull is applied before
                    // SetParameter, so the two named fields are set on top of it.
                    DbCommand cmd = TestDB.BindAllNull(lGuides.GetInsertCommand(lConn));
                    lGuides.SetParameter(cmd, JW_Guides.F_NAME, "guide" + i);
                    lGuides.SetParameter(cmd, JW_Guides.F_STATION, i * 10);
                    // Each insert must report exactly one affected row.
                    Assert.Equal(1, lGuides.ExecuteNonQuery(cmd));
                }
                Assert.Equal(2L, TestDB.Scalar(lConn, "SELECT count(*) FROM JW_Guides"));
                Assert.Equal("guide1", TestDB.Scalar(lConn, "SELECT NAME FROM JW_Guides WHERE ID=1"));
                Assert.Equal("guide2", TestDB.Scalar(lConn, "SELECT NAME FROM JW_Guides WHERE ID=2"));
            }
        }

        [Fact]
        public void ShortGuidesInsertReadsBack()
        {
            using (SQLiteConnection lConn = TestDB.Open())
            {
                DShortGuides lShortGuides = new DShortGuides();
                DbCommand cmd = TestDB.BindAllNull(lShortGuides.GetInsertCommand(lConn));
                // Unlike the JW_Guides test, the id column is set explicitly to 7, and the query
                // below finds the row by that id.
                lShortGuides.SetParameter(cmd, ShortGuidesCode.Field_ShortGuidesId, 7);
                lShortGuides.SetParameter(cmd, ShortGuidesCode.Field_ShortGuidesName, "short");
                lShortGuides.ExecuteNonQuery(cmd);
                Assert.Equal("short", TestDB.Scalar(lConn, "SELECT ShortGuidesName FROM JW_ShortGuides WHERE ShortGuidesId=7"));
            }
        }

        [Fact]
        public void ListsReplaceUnderOneKeyKeepsTheLastValues()
        {
            using (SQLiteConnection lConn = TestDB.Open())
            {
                DLists lLists = new DLists();
                // Both passes use the same JW_BianHao value B-1, so the second replace must
                // overwrite the first row rather than add one: the count stays 1 and the name ends
                // as second.
                foreach (string lName in new[] { "first", "second" })
                {
                    DbCommand cmd = TestDB.BindAllNull(lLists.GetReplaceCommand(lConn));
                    lLists.SetParameter(cmd, "JW_BianHao", "B-1");
                    lLists.SetParameter(cmd, "JW_ListName", lName);
                    lLists.ExecuteNonQuery(cmd);
                }
                Assert.Equal(1L, TestDB.Scalar(lConn, "SELECT count(*) FROM JW_Lists"));
                Assert.Equal("second", TestDB.Scalar(lConn, "SELECT JW_ListName FROM JW_Lists"));
            }
        }

        [Fact]
        public void ProtectedTextBuildersReturnCommandsOnTheGivenConnection()
        {
            using (SQLiteConnection lConn = TestDB.Open())
            {
                // Covers insert and replace builders of several classes. The test checks only that
                // each command's Connection is the very object passed in; none of the commands is
                // run.
                List<DbCommand> lCommands = new List<DbCommand>
                {
                    new DLinks().GetInsertCommand(lConn),
                    new DLinks().GetReplaceCommand(lConn),
                    new DLists().GetInsertCommand(lConn),
                    new DGuides().GetReplaceCommand(lConn),
                    new DShortGuides().GetReplaceCommand(lConn),
                    new DPCShortSublinks().GetInsertCommand(lConn),
                    new DMobileShortSublinks().GetInsertCommand(lConn),
                    new DMobileShortSublinks().GetReplaceCommand(lConn),
                };
                Assert.All(lCommands, c => Assert.Same(lConn, c.Connection));
            }
        }
    }
}
