/*
 * Reads every keyword tab of an account on a short-lived connection and closes it in finally even
 * when the query throws. The null condition list means no filter.
 */
using System.Collections.Generic;
using Editor.BLL.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;

namespace Editor.BLL.Factory
{
    /// <summary>
    /// 关键词标签
    /// </summary>
    public static class TabsFactory
    {
        /// <summary>
        /// 账户的全部标签
        /// </summary>
        public static List<MTabs> GetAllTabs(DBKey aKey)
        {
            DBHelper db = new DBHelper(aKey);
            try
            {
                return BTabs.Dal.GetList<MTabs>(db.Conn, null);
            }
            finally
            {
                db.ReleaseWriter();
            }
        }
    }
}
