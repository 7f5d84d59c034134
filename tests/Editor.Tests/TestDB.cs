/*
 * The static constructor runs before any TestDB member is used and sets the variable named by
 * DBConnect.DataFolderSetting. The helpers then mint account keys, bind leftover command
 * parameters to NULL and read single values.
 */
using System;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;
using System.Text.RegularExpressions;
using Editor.DalSQLite.Basic;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;

namespace Editor.Tests
{
    /// <summary>
    /// 测试共用：数据目录指向临时目录，每个测试用新的账户
    /// </summary>
    public static class TestDB
    {
        static TestDB()
        {
            // A new GUID in the folder name keeps each test run apart from earlier ones.
            string lFolder = Path.Combine(Path.GetTempPath(), "EditorTests_" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable(DBConnect.DataFolderSetting, lFolder);
        }

        public static DBKey NewKey()
        {
            // Each call hashes a fresh GUID and makes the hash non-negative, so the key is decimal
            // digits that callers can long.Parse.
            return new DBKey { Key = Math.Abs(Guid.NewGuid().GetHashCode()).ToString(), DBType = EDBType.EditorDB };
        }

        public static SQLiteConnection Open()
        {
            return DBConnect.Open(NewKey());
        }

        /// <summary>
        /// 命令文本中的每个 @参数 先绑定为 NULL，再由测试设置关心的列
        /// </summary>
        public static DbCommand BindAllNull(DbCommand aCmd)
        {
            // Each @name is added once. For "VALUES (@ID, @Name, @ID)" with @ID already bound,
            // only @Name gets a NULL parameter.
            foreach (Match lMatch in Regex.Matches(aCmd.CommandText, @"@\w+"))
            {
                if (!aCmd.Parameters.Contains(lMatch.Value))
                {
                    aCmd.Parameters.Add(new SQLiteParameter(lMatch.Value, DBNull.Value));
                }
            }
            return aCmd;
        }

        public static object Scalar(DbConnection aConn, string aSql)
        {
            using (DbCommand cmd = aConn.CreateCommand())
            {
                cmd.CommandText = aSql;
                // ExecuteScalar gives null when no row matches and DBNull.Value when the matched
                // column is NULL; the status test relies on the second case.
                return cmd.ExecuteScalar();
            }
        }
    }
}
