/*
 * Builds a SQLite command whose text is assembled from numbered fragments fetched through
 * SqlFragments.Get around the JW_PCShortSublinks table name. Two fragment lists are each joined
 * with the same separator fragment and framed by fixed opening, middle and closing fragments. The
 * command is bound to the given connection but is neither executed nor given parameters here.
 */
using System.Data.SQLite;
using System.Linq;
using System.Text;
using Editor.Domain.EditorDB;
using Pro.Common;
using System.Data.Common;
using Editor.DalInterface.EditorDB;
using Editor.DalInterface;

namespace Editor.DalSQLite.EditorDB
{
	public partial class DPCShortSublinks : Basic.DBasic, IPCShortSublinks
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public	DbCommand				GetInsertCommand		(DbConnection aConn)
		{
			// Fragment IDs are emitted in array order, so reordering entries changes the generated
			// text.
			int[] columnFragments = new int[]
			{
				3138, 1536, 3644, 2364, 3664, 2400, 3686, 3720, 3748, 3776, 3246, 3802, 3818, 3832, 3852, 3868,
				27676, 27690, 27710, 27722, 27774, 27788, 27808, 27820, 27872, 27886, 27906, 27918,
				27970, 27984, 28004, 28016, 28068, 28082, 28102, 28114, 28166, 28180, 28200, 28212,
				28264, 28278, 28298, 28310, 28362, 28376, 28396, 28408, 28460, 28474, 28494, 28506,
				28562, 28578, 28600, 28614, 6188, 1212
			};
			// Holds 70 entries like the first list, so both joined lists come out the same length
			// while the arrays stay in step.
			int[] valueFragments = new int[]
			{
				3274, 1668, 6202, 2516, 6224, 2556, 6248, 6284, 6314, 6344, 3392, 6372, 6390, 6406, 6428, 6446,
				28672, 28688, 28710, 28724, 28782, 28798, 28820, 28834, 28892, 28908, 28930, 28944,
				29002, 29018, 29040, 29054, 29112, 29128, 29150, 29164, 29222, 29238, 29260, 29274,
				29332, 29348, 29370, 29384, 29442, 29458, 29480, 29494, 29552, 29568, 29590, 29604,
				29666, 29684, 29708, 29724, 9020, 1288
			};

			StringBuilder cmdTextBuilder = new StringBuilder();
			cmdTextBuilder.Append	(SqlFragments.SqlFragments.Get(1184) + JW_PCShortSublinks.TableName + SqlFragments.SqlFragments.Get(474));
			for (int i = 0; i < columnFragments.Length; i++)
			{
				// The separator goes only between entries, so none leads or trails a list.
				if (i > 0)
					cmdTextBuilder.Append	(SqlFragments.SqlFragments.Get(390));
				cmdTextBuilder.Append	(SqlFragments.SqlFragments.Get(columnFragments[i]));
			}
			cmdTextBuilder.Append	(SqlFragments.SqlFragments.Get(1244));
			for (int i = 0; i < valueFragments.Length; i++)
			{
				if (i > 0)
					cmdTextBuilder.Append	(SqlFragments.SqlFragments.Get(390));
				cmdTextBuilder.Append	(SqlFragments.SqlFragments.Get(valueFragments[i]));
			}
			cmdTextBuilder.Append	(SqlFragments.SqlFragments.Get(1322));
			cmdTextBuilder.Append	(SqlFragments.SqlFragments.Get(1106));

			// The returned command belongs to the caller, who disposes it.
			DbCommand command		= new SQLiteCommand();
			command.Connection		= aConn;
			command.CommandText		= cmdTextBuilder.ToString();
			return command;
		}
	}
}
