/*
 * Opens the connection in the constructor and tracks at most one transaction. Callers wrap their
 * work in try/finally and end with ReleaseWriter.
 */
using System.Data.Common;
using Editor.DalSQLite.Basic;
using Editor.Domain.Common;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 账户编辑器数据库的一个连接及其事务
    /// </summary>
    public class DBHelper
    {
        private DbTransaction mTransaction;

        public DBHelper(DBKey aKey)
        {
            Conn = DBConnect.Open(aKey);
        }

        /// <summary>
        /// 连接
        /// </summary>
        public DbConnection Conn { get; private set; }

        public void BeginTransaction()
        {
            mTransaction = Conn.BeginTransaction();
        }

        public void Commit()
        {
            mTransaction.Commit();
            // Clearing the field after Commit makes the rollback in ReleaseWriter a no-op, so a
            // committed transaction is not rolled back.
            mTransaction = null;
        }

        public void Rollback()
        {
            if (mTransaction != null)
            {
                mTransaction.Rollback();
                mTransaction = null;
            }
        }

        /// <summary>
        /// 释放写连接：未结束的事务回滚，连接关闭
        /// </summary>
        public void ReleaseWriter()
        {
            Rollback();
            Conn.Dispose();
        }
    }
}
