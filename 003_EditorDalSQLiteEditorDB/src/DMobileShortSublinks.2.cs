/*
 * Builds the text of one SQL command for the mobile short sublinks table by joining numbered
 * pieces from SqlFragments around the table name from JW_MobileShortSublinks. The command is
 * returned on a new SQLite command bound to the caller's connection, without running it.
 */
using System.Data.Common;
using System.Data.SQLite;
using System.Runtime.CompilerServices;
using System.Text;
using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.Basic;
using Editor.Domain.EditorDB;

namespace Editor.DalSQLite.EditorDB
{
    using SqlFragments = global::SqlFragments.SqlFragments;
    public partial class DMobileShortSublinks : DBasic, IMobileShortSublinks
    {
        /// <summary>
        /// Stops the runtime from inlining this method, so it keeps its own call frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetReplaceCommand(DbConnection aConn)
        {
            // Fragment ids for the first list, appended in this order. Both arrays hold 69
            // entries.
            int[] columnFragments =
            {
                3138, 1536, 3644, 2364, 3664, 2400, 3686, 3720, 3748, 3776, 3246, 3802, 3818, 3832, 3852, 3868,
                27676, 27690, 27710, 27722, 27774, 27788, 27808, 27820, 27872, 27886, 27906, 27918,
                27970, 27984, 28004, 28016, 28068, 28082, 28102, 28114, 28166, 28180, 28200, 28212,
                28264, 28278, 28298, 28310, 28362, 28376, 28396, 28408, 28460, 28474, 28494, 28506,
                28562, 28578, 28600, 28614, 6188
            };
            int[] valueFragments =
            {
                3274, 1668, 6202, 2516, 6224, 2556, 6248, 6284, 6314, 6344, 3392, 6372, 6390, 6406, 6428, 6446,
                28672, 28688, 28710, 28724, 28782, 28798, 28820, 28834, 28892, 28908, 28930, 28944,
                29002, 29018, 29040, 29054, 29112, 29128, 29150, 29164, 29222, 29238, 29260, 29274,
                29332, 29348, 29370, 29384, 29442, 29458, 29480, 29494, 29552, 29568, 29590, 29604,
                29666, 29684, 29708, 29724, 9020
            };

            StringBuilder c = new StringBuilder();
            c.Append(SqlFragments.Get(1328) + JW_MobileShortSublinks.TableName + SqlFragments.Get(474));
            // Fragment 390 follows every entry, the last one included, so this text ends with that
            // piece before fragment 1212 is added.
            foreach (int fragment in columnFragments)
            {
                c.Append(SqlFragments.Get(fragment));
                c.Append(SqlFragments.Get(390));
            }
            c.Append(SqlFragments.Get(1212));
            c.Append(SqlFragments.Get(1244));
            // The second list is emitted the same way, with fragment 390 after each entry.
            foreach (int fragment in valueFragments)
            {
                c.Append(SqlFragments.Get(fragment));
                c.Append(SqlFragments.Get(390));
            }
            c.Append(SqlFragments.Get(1288));
            c.Append(SqlFragments.Get(1322));
            c.Append(SqlFragments.Get(1106));

            // Only the connection and text are set here, and no parameters are added. The caller
            // owns the command and must dispose it.
            DbCommand o = new SQLiteCommand();
            o.Connection = aConn;
            o.CommandText = c.ToString();
            return o;
        }
    }
}
