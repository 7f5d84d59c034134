/*
 * Renames keyword tabs in one transaction on a connection opened for the call. If any update
 * throws before Commit, ReleaseWriter rolls all of them back.
 */
using System.Collections.Generic;
using System.Data.Common;
using Editor.DalSQLite.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 关键词标签
    /// </summary>
    public static class BTabs
    {
        internal static readonly DTabs Dal = new DTabs();

        /// <summary>
        /// 保存改名后的标签（按 UUID 更新名称），在一个事务中完成
        /// </summary>
        public static void Update(DBKey aKey, List<MTabs> aTabs)
        {
            DBHelper db = new DBHelper(aKey);
            try
            {
                db.BeginTransaction();
                // The 0L only creates the @UUID parameter of the WHERE clause. The loop overwrites
                // it with each tab's UUID, so one command is reused for the whole list.
                DbCommand cmd = Dal.GetUpdateCommand(db.Conn, new List<SqlWhere> { Dal.GetWhereEqual(ESqlConnectionSign.AND, MTabs.cUUID, 0L) }, new[] { MTabs.cTabsName });
                foreach (MTabs lTab in aTabs)
                {
                    Dal.SetParameter(cmd, MTabs.cUUID, lTab.UUID);
                    Dal.SetParameter(cmd, MTabs.cTabsName, lTab.TabsName);
                    Dal.ExecuteNonQuery(cmd);
                }
                db.Commit();
            }
            finally
            {
                db.ReleaseWriter();
            }
        }
    }
}
