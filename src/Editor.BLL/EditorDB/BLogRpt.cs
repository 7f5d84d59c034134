/*
 * Writes and reads report-download log rows on a connection the caller owns. No transaction or
 * disposal happens here.
 */
using System.Collections.Generic;
using System.Data.Common;
using Editor.BLL.Factory;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 报表下载日志
    /// </summary>
    public class BLogRpt
    {
        /// <summary>
        /// 写入（同一日期覆盖）
        /// </summary>
        public static void Replace(DbConnection aConn, List<MLogRpt> aList)
        {
            DbCommand cmd = DalFactory.EditorDB.LogRpt.GetReplaceCommand(aConn);
            // One command serves every row: each SetParameter call overwrites the previous row's
            // values, and an empty list executes nothing.
            foreach (MLogRpt lModel in aList)
            {
                DalFactory.EditorDB.LogRpt.SetParameter(cmd, lModel);
                DalFactory.EditorDB.LogRpt.ExecuteNonQuery(cmd);
            }
        }

        public static List<MLogRpt> GetList(DbConnection aConn, List<SqlWhere> aWheres)
        {
            return DalFactory.EditorDB.LogRpt.GetList<MLogRpt>(aConn, aWheres);
        }
    }
}
