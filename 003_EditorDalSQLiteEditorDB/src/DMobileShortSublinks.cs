/*
 * Assembles a single SQLite command whose text is stitched together from numbered pieces returned
 * by SqlFragments.Get, with the table name from JW_MobileShortSublinks.TableName spliced in near
 * the start. The one method shown builds the text in a StringBuilder, wraps it in a new
 * SQLiteCommand bound to the caller's connection, and hands it back without running it. The text
 * has five parts in order: an opening, a first run of 57 entries, a short bridge, a second run of
 * 57 entries, and a closing. Fragment 390 is written after every entry in both runs. No state is
 * kept between calls, so each call yields a fresh, independent command.
 */
using System.Data.Common;
using System.Data.SQLite;
using System.Runtime.CompilerServices;
using System.Text;
using Pro.Common;
using Editor.Domain.EditorDB;
using Editor.DalSQLite.Basic;
using Editor.DalInterface.EditorDB;

namespace Editor.DalSQLite.EditorDB
{
    using SqlFragments = global::SqlFragments.SqlFragments;
    public partial class DMobileShortSublinks : DBasic, IMobileShortSublinks
    {
        /// <summary>
        /// NoInlining tells the JIT to keep this method as its own call rather than folding its
        /// body into callers; it has no effect on the text produced.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetInsertCommand(DbConnection aConn)
        {
            // One builder collects the whole text so the many short pieces are joined in order
            // without an intermediate string for every append.
            StringBuilder builder = new StringBuilder();
            // The table name is the only piece not drawn from SqlFragments. It is concatenated
            // between fragments 1184 and 474 before being appended, so a different value of
            // JW_MobileShortSublinks.TableName changes this command without touching any fragment
            // number.
            builder.Append(SqlFragments.Get(1184) + JW_MobileShortSublinks.TableName + SqlFragments.Get(474));
            // The first run of entries starts here. Each entry is a fragment followed by fragment
            // 390, and the pattern holds through fragment 6188, giving 57 entries with 390 also
            // trailing the last one. To add or remove an entry, add or remove the fragment and its
            // 390 together so the alternation stays intact.
            builder.Append(SqlFragments.Get(3138));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(1536));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(3644));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(2364));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(3664));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(2400));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(3686));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(3720));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(3748));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(3776));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(3246));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(3802));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(3818));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(3832));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(3852));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(3868));
            builder.Append(SqlFragments.Get(390));
            // From here the fragment numbers jump into a higher range, but the entry-then-390
            // pattern is unchanged. The order of appends is the order of the text, so moving a
            // pair moves its entry within the run.
            builder.Append(SqlFragments.Get(27676));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(27690));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(27710));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(27722));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(27774));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(27788));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(27808));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(27820));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(27872));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(27886));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(27906));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(27918));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(27970));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(27984));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(28004));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(28016));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(28068));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(28082));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(28102));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(28114));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(28166));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(28180));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(28200));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(28212));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(28264));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(28278));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(28298));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(28310));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(28362));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(28376));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(28396));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(28408));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(28460));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(28474));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(28494));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(28506));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(28562));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(28578));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(28600));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(28614));
            builder.Append(SqlFragments.Get(390));
            // This is the last entry of the first run; the 390 after it is followed directly by
            // the bridge pieces rather than by another entry.
            builder.Append(SqlFragments.Get(6188));
            builder.Append(SqlFragments.Get(390));
            // Fragments 1212 and 1244 are appended back to back with no 390 between them, closing
            // the first run and opening the second.
            builder.Append(SqlFragments.Get(1212));
            builder.Append(SqlFragments.Get(1244));
            // The second run is built the same way as the first, with each fragment followed by
            // fragment 390, and ends at fragment 9020. Like the first run it holds 57 entries, so
            // the two runs line up one to one by position. Changing the length or order of one run
            // leaves them out of step unless the other is changed to match.
            builder.Append(SqlFragments.Get(3274));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(1668));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(6202));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(2516));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(6224));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(2556));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(6248));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(6284));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(6314));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(6344));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(3392));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(6372));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(6390));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(6406));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(6428));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(6446));
            builder.Append(SqlFragments.Get(390));
            // As in the first run, the numbers move into a higher range midway. Position in the
            // run, not the number, decides where an entry lands in the text.
            builder.Append(SqlFragments.Get(28672));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(28688));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(28710));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(28724));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(28782));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(28798));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(28820));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(28834));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(28892));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(28908));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(28930));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(28944));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(29002));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(29018));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(29040));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(29054));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(29112));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(29128));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(29150));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(29164));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(29222));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(29238));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(29260));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(29274));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(29332));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(29348));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(29370));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(29384));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(29442));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(29458));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(29480));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(29494));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(29552));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(29568));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(29590));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(29604));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(29666));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(29684));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(29708));
            builder.Append(SqlFragments.Get(390));
            builder.Append(SqlFragments.Get(29724));
            builder.Append(SqlFragments.Get(390));
            // This is the last entry of the second run, and the 390 that follows it is the final
            // separator in the text.
            builder.Append(SqlFragments.Get(9020));
            builder.Append(SqlFragments.Get(390));
            // The closing pieces 1288, 1322 and 1106 end the text; nothing is appended after 1106.
            builder.Append(SqlFragments.Get(1288));
            builder.Append(SqlFragments.Get(1322));
            builder.Append(SqlFragments.Get(1106));
            // A concrete SQLiteCommand is created but returned through the DbCommand base type, so
            // callers work only with the provider-neutral API. No parameters are added here: the
            // command comes back with an empty Parameters collection, and any parameter values
            // have to be added by the caller before execution.
            DbCommand cmd = new SQLiteCommand();
            // The connection is only attached here. It is neither opened nor checked, so the
            // caller must have it open before executing the command.
            cmd.Connection = aConn;
            // The text is materialised once, after all appends; the command is neither prepared
            // nor executed in this method.
            cmd.CommandText = builder.ToString();
            // The caller receives the new command and is responsible for disposing it, while the
            // connection stays with whoever passed it in.
            return cmd;
        }
    }
}
