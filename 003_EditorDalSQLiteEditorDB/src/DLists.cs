/*
 * Builds the text of an SQL INSERT statement for the JW_Lists table by joining SQL fragments
 * fetched by number from SqlFragments, then wraps it in an SQLite command on the given connection.
 * ColumnFragments and ValueFragments each hold 78 numbers, read in order, so the nth column
 * fragment pairs with the nth value fragment.
 */
using System.Text;

using System.Data.Common;
using System.Data.SQLite;
using Editor.Domain.EditorDB;
using Editor.DalInterface.EditorDB;
using Editor.DalInterface.Basic;
using Editor.DalSQLite.Basic;

namespace Editor.DalSQLite.EditorDB
{
    using SqlFragments = global::SqlFragments.SqlFragments;
    public partial class DLists : DBasic, ILists
    {
        #region 通用
        /// <summary>
        /// 插入命令的字段片段
        /// </summary>
        private static readonly int[] ColumnFragments = new int[]
        {
            3138, 1536, 3644, 2364, 3664, 2400, 3686, 3720, 3748, 3776,
            3246, 3802, 3818, 3832, 3852, 3868, 3890, 3906, 33082, 33110,
            27676, 27690, 27710, 27722, 33144, 33170, 4656, 4672, 33202, 33230,
            27774, 27788, 27808, 27820, 33264, 33290, 5422, 5438, 33322, 33350,
            27872, 27886, 27906, 27918, 33384, 33410, 33442, 33458, 33480, 33508,
            27970, 27984, 28004, 28016, 33542, 33568, 33600, 33616, 33638, 33666,
            28068, 28082, 28102, 28114, 33700, 33726, 33758, 33774, 33796, 33824,
            28166, 28180, 28200, 28212, 33858, 33884, 6188, 1212
        };

        /// <summary>
        /// 插入命令的参数片段
        /// </summary>
        private static readonly int[] ValueFragments = new int[]
        {
            3274, 1668, 6202, 2516, 6224, 2556, 6248, 6284, 6314, 6344,
            3392, 6372, 6390, 6406, 6428, 6446, 6470, 6488, 33916, 33946,
            28672, 28688, 28710, 28724, 33982, 34010, 7320, 7338, 34044, 34074,
            28782, 28798, 28820, 28834, 34110, 34138, 8170, 8188, 34172, 34202,
            28892, 28908, 28930, 28944, 34238, 34266, 34300, 34318, 34342, 34372,
            29002, 29018, 29040, 29054, 34408, 34436, 34470, 34488, 34512, 34542,
            29112, 29128, 29150, 29164, 34578, 34606, 34640, 34658, 34682, 34712,
            29222, 29238, 29260, 29274, 34748, 34776, 9020, 1288
        };

        /// <summary>
        /// 通用数据列表插入命令
        /// </summary>
        /// <param name="aConn"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DbCommand GetInsertCommand(DbConnection aConn)
        {
            StringBuilder lSBInsert = new StringBuilder();
            lSBInsert.Append(SqlFragments.Get(1184) + JW_Lists.TableName + SqlFragments.Get(474));
            // Adding a column means adding a number to both arrays at the same position; otherwise
            // columns and values fall out of step.
            for (int i = 0; i < ColumnFragments.Length; i++)
            {
                // Separator fragment 390 goes before every item except the first, so 78 entries
                // get 77 separators and none trails.
                if (i > 0)
                    lSBInsert.Append(SqlFragments.Get(390));
                lSBInsert.Append(SqlFragments.Get(ColumnFragments[i]));
            }

            // Fragment 1244 sits between the column list and the value list; the second loop
            // mirrors the first so both lists keep the same count and order.
            lSBInsert.Append(SqlFragments.Get(1244));
            for (int i = 0; i < ValueFragments.Length; i++)
            {
                if (i > 0)
                    lSBInsert.Append(SqlFragments.Get(390));
                lSBInsert.Append(SqlFragments.Get(ValueFragments[i]));
            }
            // Two closing fragments end the statement; changing the order of any Append call
            // changes the SQL text.
            lSBInsert.Append(SqlFragments.Get(1322));
            lSBInsert.Append(SqlFragments.Get(1106));

            // The command is neither opened nor run here and no parameters are added; it only
            // carries the connection and the built text.
            DbCommand cmd = new SQLiteCommand();
            cmd.Connection = aConn;
            cmd.CommandText = lSBInsert.ToString();
            return cmd;
        }
        #endregion
    }
}
