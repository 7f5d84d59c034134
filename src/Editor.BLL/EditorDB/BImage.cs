/*
 * Reads and updates image rows in an account's editor database. Each call opens its own connection
 * through DBHelper and releases it in a finally block, so the connection is closed even when the
 * query throws.
 */
using System.Collections.Generic;
using System.Data.Common;
using Editor.DalSQLite.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 图片
    /// </summary>
    public static class BImage
    {
        internal static readonly DImage Dal = new DImage();

        /// <summary>
        /// 账户的全部图片
        /// </summary>
        public static List<MImage> GetAll(DBKey aKey)
        {
            DBHelper db = new DBHelper(aKey);
            try
            {
                // A null condition list adds no WHERE clause, so every row is returned.
                return Dal.GetList<MImage>(db.Conn, null);
            }
            finally
            {
                db.ReleaseWriter();
            }
        }

        /// <summary>
        /// 把标签列表以 JSON 存入图片的 TagWord（按 ID 更新）
        /// </summary>
        public static void UpdateTags(DBKey aKey, MImage aImage, List<string> aTags)
        {
            // The caller's model is changed before the write, so it holds the new JSON even if the
            // update then fails.
            aImage.TagWord = JsonHelper.Serialize(aTags);
            DBHelper db = new DBHelper(aKey);
            try
            {
                DbCommand cmd = Dal.GetUpdateCommand(db.Conn, new List<SqlWhere> { Dal.GetWhereEqual(ESqlConnectionSign.AND, MImage.cID, aImage.ID) }, new[] { MImage.cTagWord });
                Dal.SetParameter(cmd, MImage.cTagWord, aImage.TagWord);
                Dal.ExecuteNonQuery(cmd);
            }
            finally
            {
                db.ReleaseWriter();
            }
        }
    }
}
