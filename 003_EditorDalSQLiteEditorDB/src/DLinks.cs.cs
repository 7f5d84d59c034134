/*
 * Assembles the text of one SQL command from numbered fragments fetched through
 * SqlFragments.SqlFragments.Get, then wraps it in a new SQLiteCommand bound to the caller's
 * connection. GetInsertCommand is the only member in this part of the partial class DLinks. It
 * reads no fields and keeps no state between calls, so each call yields a fresh command object.
 * The text has four parts: a head that embeds JW_Links.TableName, two runs of 77 fragments in
 * which each entry is followed by fragment 390, a two-fragment joint between the runs, and a
 * three-fragment tail. The command is returned unexecuted, so running and disposing it are left to
 * the caller.
 */
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SQLite;
using System.Data.Common;
using System.Runtime.CompilerServices;
using Editor.Domain;
using Editor.Domain.EditorDB;
using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.Basic;

namespace Editor.DalSQLite.EditorDB
{
	public partial class DLinks : DBasic,ILinks
	{


		#region 写入数据
		 /// <summary>
		 /// NoInlining stops the JIT from inlining this method, so it keeps its own frame in stack
		 /// traces and profiles. The aConn argument is only stored on the command; the method
		 /// itself does not open, check or close it, so any problem with the connection shows up
		 /// only when the caller runs the command.
		 /// </summary>
		 [MethodImpl(MethodImplOptions.NoInlining)] 	public DbCommand GetInsertCommand(DbConnection aConn)
		{
			// The builder starts empty and is filled only by appends in a fixed order. The
			// finished string depends only on what Get returns for each id and on
			// JW_Links.TableName, so two calls give equal text as long as those stay the same.
			StringBuilder InsertString = new StringBuilder();
			// The head is the only place where a value not taken from the fragment table enters
			// the text. JW_Links.TableName is spliced in by plain string concatenation between
			// fragments 1184 and 474, with no quoting added here, so the name must already be in a
			// form the SQL text can hold as is.
			InsertString.Append(SqlFragments.SqlFragments.Get(1184)+JW_Links.TableName+SqlFragments.SqlFragments.Get(474));
			// The first run starts here and ends at fragment 6188, holding 77 entries, each
			// appended just before a copy of fragment 390. Entries land in the text in exactly the
			// order of these calls, so moving a pair moves its fragment within the command.
			InsertString.Append(SqlFragments.SqlFragments.Get(3138));
			// Fragment 390 is appended after every entry in both runs, 154 times in all. Because
			// its id never changes, any change to what Get returns for 390 alters every one of
			// those gaps at once.
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(1536));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(3644));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(2364));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(3664));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(2400));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(3686));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(3720));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(3748));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(3776));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(3246));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(3802));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(3818));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(3832));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(3852));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(3868));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(27642));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(27656));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(27676));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(27690));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(27710));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(27722));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(27740));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(27754));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(27774));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(27788));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(27808));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(27820));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(27838));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(27852));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(27872));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(27886));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(27906));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(27918));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(27936));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(27950));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(27970));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(27984));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(28004));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(28016));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(28034));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(28048));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(28068));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(28082));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(28102));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(28114));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(28132));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(28146));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(28166));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(28180));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(28200));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(28212));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(28230));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(28244));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(28264));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(28278));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(28298));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(28310));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(28328));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(28342));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(28362));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(28376));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(28396));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(28408));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(28426));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(28440));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(28460));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(28474));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(28494));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(28506));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(28524));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(28540));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(28562));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(28578));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(28600));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(28614));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			// Fragment 6188 is the last entry of the first run, and like every other entry it is
			// still followed by fragment 390, so the run ends on that fragment rather than on an
			// entry.
			InsertString.Append(SqlFragments.SqlFragments.Get(6188));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			// Fragments 1212 and 1244 form the joint between the two runs. They are appended back
			// to back with no 390 between or after them, unlike the entries on either side.
			InsertString.Append(SqlFragments.SqlFragments.Get(1212));
			InsertString.Append(SqlFragments.SqlFragments.Get(1244));
			// The second run begins with fragment 3274 and ends with 9020, and it too holds 77
			// entries, each followed by fragment 390. Both runs have the same length, so adding or
			// removing a pair in one run alone makes their lengths differ.
			InsertString.Append(SqlFragments.SqlFragments.Get(3274));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(1668));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(6202));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(2516));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(6224));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(2556));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(6248));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(6284));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(6314));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(6344));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(3392));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(6372));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(6390));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(6406));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(6428));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(6446));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(28634));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(28650));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(28672));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(28688));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(28710));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(28724));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(28744));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(28760));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(28782));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(28798));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(28820));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(28834));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(28854));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(28870));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(28892));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(28908));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(28930));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(28944));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(28964));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(28980));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(29002));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(29018));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(29040));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(29054));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(29074));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(29090));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(29112));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(29128));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(29150));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(29164));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(29184));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(29200));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(29222));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(29238));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(29260));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(29274));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(29294));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(29310));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(29332));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(29348));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(29370));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(29384));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(29404));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(29420));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(29442));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(29458));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(29480));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(29494));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(29514));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(29530));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(29552));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(29568));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(29590));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(29604));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(29624));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(29642));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(29666));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(29684));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(29708));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			InsertString.Append(SqlFragments.SqlFragments.Get(29724));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			// Fragment 9020 closes the second run and, as in the first run, is followed by
			// fragment 390 before the tail begins.
			InsertString.Append(SqlFragments.SqlFragments.Get(9020));
			InsertString.Append(SqlFragments.SqlFragments.Get(390));
			// The tail is three fragments, 1288, 1322 and 1106, appended with no separator. They
			// are the last text the builder receives before it becomes the command text.
			InsertString.Append(SqlFragments.SqlFragments.Get(1288));
			InsertString.Append(SqlFragments.SqlFragments.Get(1322));
			InsertString.Append(SqlFragments.SqlFragments.Get(1106));
			// SQLiteCommand implements IDbCommand, so this cast always succeeds. The command is
			// used through the interface while its connection and text are set, and its parameter
			// collection starts empty and is not filled here.
			IDbCommand cmd = new SQLiteCommand() as IDbCommand;
			// DbConnection implements IDbConnection, so for a non-null aConn this attaches the
			// very connection object the caller passed in. The command only refers to that
			// connection, and nothing here closes it.
			cmd.Connection = aConn as IDbConnection;
			// The builder is turned into a single string only once, after every append. The
			// command text is fixed at this point, so later changes to the fragments or to
			// JW_Links.TableName do not reach this command.
			cmd.CommandText = InsertString.ToString();

			// SQLiteCommand derives from DbCommand, so this cast yields the same object rather
			// than null. The caller receives the only reference to it and is responsible for
			// disposing it after use.
			return cmd as DbCommand;
		}
		#endregion
	}
}
