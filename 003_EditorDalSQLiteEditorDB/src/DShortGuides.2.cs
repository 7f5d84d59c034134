/*
 * Builds the text of a SQLite REPLACE INTO statement for the short-guides table and returns it as
 * a command that has not been run, bound to the caller's connection. The statement is assembled
 * piece by piece in a StringBuilder. The table name comes from JW_ShortGuides.TableName, and the
 * "REPLACE INTO " literal, the opening parenthesis and the separating commas are written in code.
 * Every other piece is a string fetched by numeric key from SqlFragments.SqlFragments.Get. Those
 * pieces form two comma-separated runs of equal length, each followed by fragments appended
 * without a comma. Nothing is executed, opened or given parameters here.
 */
using System.Text;
using System.Data.Common;
using System.Data.SQLite;
using System.Runtime.CompilerServices;

using Editor.DalSQLite.Basic;
using Editor.DalInterface.Basic;
using Editor.DalInterface.EditorDB;
using Editor.Domain.EditorDB;

namespace Editor.DalSQLite.EditorDB
{
    public partial class DShortGuides : DBasic, IShortGuides, IBasic
    {
        /// <summary>
        /// NoInlining stops the JIT from folding this method into its callers, so it keeps its own
        /// stack frame. The method reads no instance state, so it yields the same text on every
        /// call as long as Get returns the same strings for the same keys.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetReplaceCommand(DbConnection aConn)
        {
            // A single StringBuilder collects the whole statement. With well over a hundred
            // appends, this avoids building a new string at each step, and the finished text is
            // read out only once, when CommandText is set.
            StringBuilder sql = new StringBuilder();
            // In SQLite, REPLACE INTO means INSERT OR REPLACE. If the new row collides with a
            // PRIMARY KEY or UNIQUE constraint, the existing row is deleted and the new one is
            // inserted, so one command both adds and overwrites. The table name is concatenated
            // straight into the text, so TableName must already be usable as identifier text in
            // SQL.
            sql.Append("REPLACE INTO " + JW_ShortGuides.TableName + "(");
            // Each fragment in this run gets a literal comma after it, so the items come out as a
            // comma-separated column list inside the parenthesis opened above. The order of these
            // lines is the order of the items in the SQL, and the second run below must stay in
            // step with it item for item.
            sql.Append(SqlFragments.SqlFragments.Get(3138) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(1536) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(3644) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(2364) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(3664) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(2400) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(3686) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(3720) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(3748) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(3776) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(3246) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(3802) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(3818) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(3832) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(3852) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(3868) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(3890) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(3906) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(3928) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(3944) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(3966) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(3980) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(4000) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(4016) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(4038) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(4052) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(4072) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(4088) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(4110) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(4124) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(4144) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(4160) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(4182) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(4196) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(4656) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(4672) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(4694) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(4710) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(4732) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(4746) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(4766) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(4782) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(4804) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(4818) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(4838) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(4854) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(4876) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(4890) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(4910) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(4926) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(4948) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(4962) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(5422) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(5438) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(5460) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(5476) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(5498) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(5512) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(5532) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(5548) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(5570) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(5584) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(5604) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(5620) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(5642) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(5656) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(5676) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(5692) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(5714) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(5728) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(33442) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(33458) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(40978) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(40994) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(41016) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(41030) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(41050) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(41066) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(41088) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(41102) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(41122) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(41138) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(41160) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(41174) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(41194) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(41210) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(41232) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(41246) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(6188) + ",");
            // These two fragments are appended with no comma of their own. The comma after the
            // entry above already separates it from the first of them. Any text that ends the
            // first run and begins the second has to come from these fragments themselves, since
            // the code adds none. Dropping or reordering them would leave no boundary between the
            // two runs.
            sql.Append(SqlFragments.SqlFragments.Get(1212));
            sql.Append(SqlFragments.SqlFragments.Get(1244));
            // The second run again puts one comma after each fragment and has exactly as many
            // comma-terminated entries as the first run, 89 each. SQLite rejects a REPLACE whose
            // supplied values do not match the column count. An entry added to or removed from one
            // run therefore needs its counterpart in the other run at the same position.
            sql.Append(SqlFragments.SqlFragments.Get(3274) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(1668) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(6202) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(2516) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(6224) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(2556) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(6248) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(6284) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(6314) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(6344) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(3392) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(6372) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(6390) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(6406) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(6428) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(6446) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(6470) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(6488) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(6512) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(6530) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(6554) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(6570) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(6592) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(6610) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(6634) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(6650) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(6672) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(6690) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(6714) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(6730) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(6752) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(6770) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(6794) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(6810) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(7320) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(7338) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(7362) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(7380) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(7404) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(7420) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(7442) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(7460) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(7484) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(7500) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(7522) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(7540) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(7564) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(7580) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(7602) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(7620) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(7644) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(7660) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(8170) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(8188) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(8212) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(8230) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(8254) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(8270) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(8292) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(8310) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(8334) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(8350) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(8372) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(8390) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(8414) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(8430) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(8452) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(8470) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(8494) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(8510) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(34300) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(34318) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(41266) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(41284) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(41308) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(41324) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(41346) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(41364) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(41388) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(41404) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(41426) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(41444) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(41468) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(41484) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(41506) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(41524) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(41548) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(41564) + ",");
            sql.Append(SqlFragments.SqlFragments.Get(9020) + ",");
            // As after the first run, the closing fragments carry no comma. The entry above
            // supplies the last separator, and these three appends finish the statement text.
            sql.Append(SqlFragments.SqlFragments.Get(1288));
            sql.Append(SqlFragments.SqlFragments.Get(1322));
            // This fragment is the final text of the statement, since nothing is appended after
            // it. Any closing punctuation the statement needs must be part of what Get returns
            // here.
            sql.Append(SqlFragments.SqlFragments.Get(1106));

            // The command is created with no connection or text and is typed as the base
            // DbCommand, so callers work only against System.Data.Common. The caller owns the
            // returned command and is responsible for disposing it.
            DbCommand cmd = new SQLiteCommand() as SQLiteCommand;
            // The connection is only attached here, not opened or checked. The caller must open it
            // before the command is executed.
            cmd.Connection = aConn;
            // ToString is called once, so the text is fixed when the command is created. No
            // parameters are added, so the caller must supply any parameters the text refers to
            // before execution.
            cmd.CommandText = sql.ToString();
            // Returns without executing anything. Each call yields a new command object with
            // freshly built text, so repeated calls share no command state.
            return cmd;
        }
    }
}
