/*
 * Shared test setup: a static constructor points the data and report folders at a fresh temp
 * directory before any member runs. Helpers then seed accounts and report rows into ApiStore and
 * build DBKey values.
 */
using System;
using System.IO;
using Editor.DalSQLite.Basic;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Pro.QH360API;
using Report.Bll.BCommons;

namespace Report.Tests
{
    /// <summary>
    /// 测试共用：数据目录与报告目录指向临时目录；每个测试用接口替身中的新账户
    /// </summary>
    public static class TestEnv
    {
        static TestEnv()
        {
            // A new GUID folder for each test run keeps each run's databases and reports apart.
            // The paths are set as environment variables so code that reads those settings later
            // picks them up.
            string lFolder = Path.Combine(Path.GetTempPath(), "ReportTests_" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable(DBConnect.DataFolderSetting, Path.Combine(lFolder, "data"));
            Environment.SetEnvironmentVariable(BGlobalConfig.ReportFolderSetting, Path.Combine(lFolder, "reports"));
        }

        /// <summary>
        /// 新账户；aSignedIn 为 true 时接口替身持有它（有认证头）
        /// </summary>
        public static long NewAccount(bool aSignedIn = true)
        {
            // Adding 1L widens the value to long and keeps the id above zero; for example, a hash
            // of 0 gives an id of 1.
            long lId = Math.Abs(Guid.NewGuid().GetHashCode()) + 1L;
            if (aSignedIn)
            {
                // The user name and token are derived from the id, so each signed-in account gets
                // distinct credentials. Accounts created with aSignedIn false are never added to
                // ApiStore.
                ApiStore.AddAccount(new ApiAccount { accountId = lId, userName = "acc" + lId, accessToken = "token" + lId });
            }
            return lId;
        }

        public static DBKey Key(long aAccountId, EDBType aType = EDBType.AccountRpt)
        {
            // The key is the account id as a string, and the database type defaults to
            // EDBType.AccountRpt.
            return new DBKey { Key = aAccountId.ToString(), DBType = aType };
        }

        public static void Row(long aAccountId, string aKind, DateTime aDate, string aDevice, long aId, long aViews, long aClicks, double aCost, string aName = null)
        {
            // Adds one report row to ApiStore; aKind and aDevice are passed through unchanged, and
            // aName defaults to null.
            ApiStore.AddReportRow(new ApiReportRow { accountId = aAccountId, kind = aKind, date = aDate, device = aDevice, id = aId, views = aViews, clicks = aClicks, totalCost = aCost, name = aName });
        }
    }
}
