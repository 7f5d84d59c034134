/*
 * Builds, but does not run, a SQLite command whose text is put together from numbered fragments
 * returned by SqlFragments.Get, plus JW_Links.TableName. GetReplaceCommand joins two fixed id
 * lists, each using the same separator fragment, and wraps them between further fixed fragments.
 */
using System.Linq;
using System.Text;
using System.Data.Common;

using Pro.Common;

using Editor.DalInterface.EditorDB;
using Editor.DalSQLite;

using Editor.Domain.EditorDB;
using Editor.DalSQLite.Basic;

namespace Editor.DalSQLite.EditorDB
{
	public partial class DLinks :DBasic ,ILinks
	{

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		#region ILinks Members

		public DbCommand  GetReplaceCommand(DbConnection aConn)
		{
			var sb = new StringBuilder();

			// The table name is read at call time and placed between two fixed fragments.
			sb.Append(SqlFragments.SqlFragments.Get(1328) + JW_Links.TableName + SqlFragments.SqlFragments.Get(474));

			// Ids are emitted in array order, so reordering them reorders the command text; this
			// array and the one below each hold 78 ids.
			int[] columns = new int[]
			{
				3138, 1536, 3644, 2364, 3664, 2400, 3686, 3720, 3748, 3776,
				3246, 3802, 3818, 3832, 3852, 3868, 27642, 27656, 27676, 27690,
				27710, 27722, 27740, 27754, 27774, 27788, 27808, 27820, 27838, 27852,
				27872, 27886, 27906, 27918, 27936, 27950, 27970, 27984, 28004, 28016,
				28034, 28048, 28068, 28082, 28102, 28114, 28132, 28146, 28166, 28180,
				28200, 28212, 28230, 28244, 28264, 28278, 28298, 28310, 28328, 28342,
				28362, 28376, 28396, 28408, 28426, 28440, 28460, 28474, 28494, 28506,
				28524, 28540, 28562, 28578, 28600, 28614, 6188, 1212
			};
			for (int i = 0; i < columns.Length; i++)
			{
				// The separator goes only between entries, so n ids give n-1 separators; for three
				// ids the output is a, sep, b, sep, c.
				if (i > 0)
					sb.Append(SqlFragments.SqlFragments.Get(390));
				sb.Append(SqlFragments.SqlFragments.Get(columns[i]));
			}

			sb.Append(SqlFragments.SqlFragments.Get(1244));

			int[] values = new int[]
			{
				3274, 1668, 6202, 2516, 6224, 2556, 6248, 6284, 6314, 6344,
				3392, 6372, 6390, 6406, 6428, 6446, 28634, 28650, 28672, 28688,
				28710, 28724, 28744, 28760, 28782, 28798, 28820, 28834, 28854, 28870,
				28892, 28908, 28930, 28944, 28964, 28980, 29002, 29018, 29040, 29054,
				29074, 29090, 29112, 29128, 29150, 29164, 29184, 29200, 29222, 29238,
				29260, 29274, 29294, 29310, 29332, 29348, 29370, 29384, 29404, 29420,
				29442, 29458, 29480, 29494, 29514, 29530, 29552, 29568, 29590, 29604,
				29624, 29642, 29666, 29684, 29708, 29724, 9020, 1288
			};
			for (int i = 0; i < values.Length; i++)
			{
				if (i > 0)
					sb.Append(SqlFragments.SqlFragments.Get(390));
				sb.Append(SqlFragments.SqlFragments.Get(values[i]));
			}

			sb.Append(SqlFragments.SqlFragments.Get(1322));
			sb.Append(SqlFragments.SqlFragments.Get(1106));


			// Only the connection and text are set: no parameters are added, and the connection is
			// neither opened nor closed here. Disposing the returned command is left to the
			// caller.
			DbCommand dCmd = new System.Data.SQLite.SQLiteCommand();
			dCmd.Connection = aConn;
			dCmd.CommandText = sb.ToString();

			return dCmd;
		}

		#endregion
	}
}
