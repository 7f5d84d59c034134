/*
 * Maps an account key to a SQLite file and opens it. The folder comes from DataFolder and the file
 * name from the key's database type, with all report types folded into one file. Every Open
 * creates the folder if needed and runs the embedded script named after that file type.
 */
using System;
using System.Data.SQLite;
using System.IO;
using System.Reflection;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;

namespace Editor.DalSQLite.Basic
{
    /// <summary>
    /// 打开账户的本地数据库。目录取环境变量 EDITOR_DATA_DIR，未设置时为当前用户的 LocalApplicationData/EditorClient；
    /// 首次打开时执行与 DBType 同名的建表脚本（随程序集嵌入）。
    /// </summary>
    public static class DBConnect
    {
        public const string DataFolderSetting = "EDITOR_DATA_DIR";

        /// <summary>
        /// 数据库目录
        /// </summary>
        public static string DataFolder
        {
            get
            {
                // Read on every access, so a change to the variable applies to the next opened
                // connection. An empty value counts as unset.
                string lFolder = Environment.GetEnvironmentVariable(DataFolderSetting);
                if (string.IsNullOrEmpty(lFolder))
                {
                    lFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "EditorClient");
                }
                return lFolder;
            }
        }

        /// <summary>
        /// 账户数据库文件：目录/账户ID/DBType.db
        /// </summary>
        public static string GetPath(DBKey aKey)
        {
            return Path.Combine(DataFolder, aKey.Key, FileType(aKey.DBType) + ".db");
        }

        /// <summary>
        /// 报表的各个键（AccountRpt、D_*）都指向账户的同一个报表库
        /// </summary>
        private static EDBType FileType(EDBType aType)
        {
            // Relies on enum order: every value from D_Account through D_Queryword, inclusive,
            // maps to AccountRpt, so those keys share the file AccountRpt.db.
            return aType >= EDBType.D_Account && aType <= EDBType.D_Queryword ? EDBType.AccountRpt : aType;
        }

        /// <summary>
        /// 打开连接；建表脚本只用 CREATE ... IF NOT EXISTS，重复执行无害
        /// </summary>
        public static SQLiteConnection Open(DBKey aKey)
        {
            string lPath = GetPath(aKey);
            Directory.CreateDirectory(Path.GetDirectoryName(lPath));
            SQLiteConnection lConn = new SQLiteConnection("Data Source=" + lPath);
            lConn.Open();
            using (Stream lStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(FileType(aKey.DBType) + ".sql"))
            {
                // When no resource has that exact name, the connection is returned without running
                // any script.
                if (lStream != null)
                {
                    using (StreamReader lReader = new StreamReader(lStream))
                    using (SQLiteCommand lCmd = new SQLiteCommand(lReader.ReadToEnd(), lConn))
                    {
                        lCmd.ExecuteNonQuery();
                    }
                }
            }
            return lConn;
        }
    }
}
