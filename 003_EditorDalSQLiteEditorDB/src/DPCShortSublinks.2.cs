/*
 * Builds an SQLite REPLACE command that writes a single row into the table named by
 * JW_PCShortSublinks.TableName, covering 111 quoted columns. The statement is assembled in a
 * StringBuilder as a column list followed by a SELECT of matching named parameters. The method
 * only attaches the text and the given connection to a new SQLiteCommand. The caller must add a
 * value for every @-parameter, execute the command and dispose of it. Because the SQL text is
 * fixed, one command can be reused for many rows by resetting its parameter values between
 * executions.
 */
namespace Editor.DalSQLite.EditorDB
{
	public partial class DPCShortSublinks : Editor.DalSQLite.Basic.DBasic, Editor.DalInterface.EditorDB.IPCShortSublinks, Editor.DalInterface.Basic.IBasic
	{
		#region ISqlGenerator

		/// <summary>
		/// 获取替换指令
		/// </summary>
		/// <param name="aConn">数据库连接</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public System.Data.Common.DbCommand GetReplaceCommand(System.Data.Common.DbConnection aConn)
		{
			#region 函数实现

			// The builder collects the whole statement, which is one fixed string, so every call
			// produces identical SQL text regardless of input.
			System.Text.StringBuilder SQL_query = new System.Text.StringBuilder();
			// The table name is concatenated raw with no quoting, unlike the columns below, so it
			// must already be a valid SQLite identifier. REPLACE INTO is SQLite shorthand for
			// INSERT OR REPLACE: if the new row collides with an existing row on the primary key
			// or a unique constraint, SQLite deletes that row and inserts this one instead of
			// raising a constraint error.
			SQL_query.Append("REPLACE INTO " + Editor.Domain.EditorDB.JW_PCShortSublinks.TableName + "(");
			// Every column is wrapped in double quotes so that names such as "status" are read as
			// identifiers, not keywords. The list's order is the binding contract: INSERT ...
			// SELECT matches values to columns by position, not by the alias after each parameter.
			SQL_query.Append("\"id\",");
			SQL_query.Append("\"sublinkid\",");
			SQL_query.Append("\"streamnumber\",");
			SQL_query.Append("\"sublinknumber\",");
			SQL_query.Append("\"sublinkname\",");
			SQL_query.Append("\"classname\",");
			SQL_query.Append("\"flowmodel\",");
			SQL_query.Append("\"arrive_workid\",");
			SQL_query.Append("\"arrive_unit\",");
			SQL_query.Append("\"arrive_alarm\",");
			SQL_query.Append("\"arrive_mtime\",");
			SQL_query.Append("\"arrive_first_at\",");
			SQL_query.Append("\"arrive_last_at\",");
			SQL_query.Append("\"arrive_earlywarn_at\",");
			SQL_query.Append("\"arrive_duetime_at\",");
			SQL_query.Append("\"arrive_voiced\",");
			SQL_query.Append("\"arrive_voicefile\",");
			SQL_query.Append("\"arrive_accepted\",");
			SQL_query.Append("\"arrive_acceptcontent\",");
			SQL_query.Append("\"arrive_acceptfile\",");
			SQL_query.Append("\"arrive_acception_notice\",");
			SQL_query.Append("\"arrive_acceptfile_notice\",");
			SQL_query.Append("\"drive_recv_workid\",");
			SQL_query.Append("\"drive_recv_unit\",");
			SQL_query.Append("\"drive_recv_alarm\",");
			SQL_query.Append("\"drive_recv_earlywarn\",");
			SQL_query.Append("\"drive_recv_earlywarn_at\",");
			SQL_query.Append("\"drive_recv_duetime_at\",");
			SQL_query.Append("\"drive_recv_mtime\",");
			SQL_query.Append("\"drive_recv_first_mtime\",");
			SQL_query.Append("\"drive_last_start_mtime\",");
			SQL_query.Append("\"drive_last_end_mtime\",");
			SQL_query.Append("\"drive_recv_first_at\",");
			SQL_query.Append("\"drive_recv_last_at\",");
			SQL_query.Append("\"drive_defresh_workid\",");
			SQL_query.Append("\"drive_defresh_unit\",");
			SQL_query.Append("\"drive_defresh_alarm\",");
			SQL_query.Append("\"drive_defresh_earlywarn\",");
			SQL_query.Append("\"drive_defresh_earlywarn_at\",");
			SQL_query.Append("\"drive_defresh_duetime_at\",");
			SQL_query.Append("\"drive_defresh_mtime\",");
			SQL_query.Append("\"drive_defresh_first_mtime\",");
			SQL_query.Append("\"drive_defresh_first_at\",");
			SQL_query.Append("\"drive_defresh_last_at\",");
			// The real_ block continues the same pattern. Adding, removing or reordering a column
			// here requires the identical change in the SELECT list further down, or values
			// silently land in the wrong columns or the counts mismatch.
			SQL_query.Append("\"real_arrivefrom\",");
			SQL_query.Append("\"real_leavefrom\",");
			SQL_query.Append("\"real_nametype\",");
			SQL_query.Append("\"real_drive_mtime\",");
			SQL_query.Append("\"real_start_mtime\",");
			SQL_query.Append("\"real_end_mtime\",");
			SQL_query.Append("\"real_first_at\",");
			SQL_query.Append("\"real_last_at\",");
			SQL_query.Append("\"real_sendappurtenance_at\",");
			SQL_query.Append("\"real_sendinternal\",");
			SQL_query.Append("\"real_sendappurtenance\",");
			SQL_query.Append("\"real_recvappurtenance\",");
			SQL_query.Append("\"real_arrivetrackid\",");
			SQL_query.Append("\"real_leavetrackid\",");
			SQL_query.Append("\"real_creator\",");
			SQL_query.Append("\"real_create_at\",");
			SQL_query.Append("\"real_creator_org\",");
			SQL_query.Append("\"real_previousid\",");
			SQL_query.Append("\"real_previousid_unit\",");
			SQL_query.Append("\"real_nextid\",");
			SQL_query.Append("\"real_nextid_unit\",");
			SQL_query.Append("\"real_time_fullinterval\",");
			SQL_query.Append("\"real_time_mtime\",");
			SQL_query.Append("\"real_time_pureinterval\",");
			SQL_query.Append("\"real_arrive_plan_at\",");
			SQL_query.Append("\"real_arrive_actual_at\",");
			SQL_query.Append("\"real_arrive_earlyweak\",");
			SQL_query.Append("\"real_leave_plan_at\",");
			SQL_query.Append("\"real_leave_actual_at\",");
			SQL_query.Append("\"real_leave_earlyweak\",");
			SQL_query.Append("\"real_start_plan_at\",");
			SQL_query.Append("\"real_start_actual_at\",");
			SQL_query.Append("\"real_start_earlyweak\",");
			SQL_query.Append("\"real_end_plan_at\",");
			SQL_query.Append("\"real_end_actual_at\",");
			SQL_query.Append("\"real_end_earlyweak\",");
			// Each warn_last_sendcontent* value is paired with its _at column in the same order as
			// in the SELECT list below, four pairs in all.
			SQL_query.Append("\"warn_last_sendcontenttel_at\",");
			SQL_query.Append("\"warn_last_sendcontenttel\",");
			SQL_query.Append("\"warn_last_sendcontenttext_at\",");
			SQL_query.Append("\"warn_last_sendcontenttext\",");
			SQL_query.Append("\"warn_last_sendcontentpicture_at\",");
			SQL_query.Append("\"warn_last_sendcontentpicture\",");
			SQL_query.Append("\"warn_last_sendcontentmovie_at\",");
			SQL_query.Append("\"warn_last_sendcontentmovie\",");
			SQL_query.Append("\"arrivetrainid\",");
			SQL_query.Append("\"arrivecheci\",");
			SQL_query.Append("\"leavetrainid\",");
			SQL_query.Append("\"leavecheci\",");
			SQL_query.Append("\"arrivestationgroup\",");
			SQL_query.Append("\"leavestationgroup\",");
			SQL_query.Append("\"othersideinfoid\",");
			SQL_query.Append("\"othersidemark\",");
			SQL_query.Append("\"othersiderecvunit\",");
			SQL_query.Append("\"othersiderecvname\",");
			SQL_query.Append("\"stationorder\",");
			SQL_query.Append("\"exceedsectionuse\",");
			SQL_query.Append("\"arrive_status_remark\",");
			SQL_query.Append("\"leave_status_remark\",");
			SQL_query.Append("\"start_status_remark\",");
			SQL_query.Append("\"end_status_remark\",");
			SQL_query.Append("\"status\",");
			SQL_query.Append("\"recvorg\",");
			SQL_query.Append("\"sendorg\",");
			SQL_query.Append("\"attachfiles\",");
			SQL_query.Append("\"sqlbuilder\",");
			SQL_query.Append("\"metrickm\",");
			// The last column has no trailing comma; any new column appended after it needs a
			// comma added here, and the same in the SELECT list.
			SQL_query.Append("\"metricm\"");
			// Using SELECT without FROM yields exactly one row built from the parameter values,
			// which SQLite accepts in place of a VALUES clause. This is why the insert affects
			// exactly one row per execution.
			SQL_query.Append(") SELECT ");
			// Each parameter is aliased with its column name only for readability of the
			// statement; SQLite ignores these aliases when inserting. The parameter names listed
			// here are exactly what the caller must add to the command's Parameters before
			// executing.
			SQL_query.Append("@id \"id\",");
			SQL_query.Append("@sublinkid \"sublinkid\",");
			SQL_query.Append("@streamnumber \"streamnumber\",");
			SQL_query.Append("@sublinknumber \"sublinknumber\",");
			SQL_query.Append("@sublinkname \"sublinkname\",");
			SQL_query.Append("@classname \"classname\",");
			SQL_query.Append("@flowmodel \"flowmodel\",");
			SQL_query.Append("@arrive_workid \"arrive_workid\",");
			SQL_query.Append("@arrive_unit \"arrive_unit\",");
			SQL_query.Append("@arrive_alarm \"arrive_alarm\",");
			SQL_query.Append("@arrive_mtime \"arrive_mtime\",");
			SQL_query.Append("@arrive_first_at \"arrive_first_at\",");
			SQL_query.Append("@arrive_last_at \"arrive_last_at\",");
			SQL_query.Append("@arrive_earlywarn_at \"arrive_earlywarn_at\",");
			SQL_query.Append("@arrive_duetime_at \"arrive_duetime_at\",");
			SQL_query.Append("@arrive_voiced \"arrive_voiced\",");
			SQL_query.Append("@arrive_voicefile \"arrive_voicefile\",");
			SQL_query.Append("@arrive_accepted \"arrive_accepted\",");
			SQL_query.Append("@arrive_acceptcontent \"arrive_acceptcontent\",");
			SQL_query.Append("@arrive_acceptfile \"arrive_acceptfile\",");
			SQL_query.Append("@arrive_acception_notice \"arrive_acception_notice\",");
			SQL_query.Append("@arrive_acceptfile_notice \"arrive_acceptfile_notice\",");
			SQL_query.Append("@drive_recv_workid \"drive_recv_workid\",");
			SQL_query.Append("@drive_recv_unit \"drive_recv_unit\",");
			SQL_query.Append("@drive_recv_alarm \"drive_recv_alarm\",");
			SQL_query.Append("@drive_recv_earlywarn \"drive_recv_earlywarn\",");
			SQL_query.Append("@drive_recv_earlywarn_at \"drive_recv_earlywarn_at\",");
			SQL_query.Append("@drive_recv_duetime_at \"drive_recv_duetime_at\",");
			SQL_query.Append("@drive_recv_mtime \"drive_recv_mtime\",");
			SQL_query.Append("@drive_recv_first_mtime \"drive_recv_first_mtime\",");
			SQL_query.Append("@drive_last_start_mtime \"drive_last_start_mtime\",");
			SQL_query.Append("@drive_last_end_mtime \"drive_last_end_mtime\",");
			SQL_query.Append("@drive_recv_first_at \"drive_recv_first_at\",");
			SQL_query.Append("@drive_recv_last_at \"drive_recv_last_at\",");
			SQL_query.Append("@drive_defresh_workid \"drive_defresh_workid\",");
			SQL_query.Append("@drive_defresh_unit \"drive_defresh_unit\",");
			SQL_query.Append("@drive_defresh_alarm \"drive_defresh_alarm\",");
			SQL_query.Append("@drive_defresh_earlywarn \"drive_defresh_earlywarn\",");
			SQL_query.Append("@drive_defresh_earlywarn_at \"drive_defresh_earlywarn_at\",");
			SQL_query.Append("@drive_defresh_duetime_at \"drive_defresh_duetime_at\",");
			SQL_query.Append("@drive_defresh_mtime \"drive_defresh_mtime\",");
			SQL_query.Append("@drive_defresh_first_mtime \"drive_defresh_first_mtime\",");
			SQL_query.Append("@drive_defresh_first_at \"drive_defresh_first_at\",");
			SQL_query.Append("@drive_defresh_last_at \"drive_defresh_last_at\",");
			// Parameter order from here on mirrors the real_ column block above, one parameter per
			// column, so the two lists stay at 111 entries each.
			SQL_query.Append("@real_arrivefrom \"real_arrivefrom\",");
			SQL_query.Append("@real_leavefrom \"real_leavefrom\",");
			SQL_query.Append("@real_nametype \"real_nametype\",");
			SQL_query.Append("@real_drive_mtime \"real_drive_mtime\",");
			SQL_query.Append("@real_start_mtime \"real_start_mtime\",");
			SQL_query.Append("@real_end_mtime \"real_end_mtime\",");
			SQL_query.Append("@real_first_at \"real_first_at\",");
			SQL_query.Append("@real_last_at \"real_last_at\",");
			SQL_query.Append("@real_sendappurtenance_at \"real_sendappurtenance_at\",");
			SQL_query.Append("@real_sendinternal \"real_sendinternal\",");
			SQL_query.Append("@real_sendappurtenance \"real_sendappurtenance\",");
			SQL_query.Append("@real_recvappurtenance \"real_recvappurtenance\",");
			SQL_query.Append("@real_arrivetrackid \"real_arrivetrackid\",");
			SQL_query.Append("@real_leavetrackid \"real_leavetrackid\",");
			SQL_query.Append("@real_creator \"real_creator\",");
			SQL_query.Append("@real_create_at \"real_create_at\",");
			SQL_query.Append("@real_creator_org \"real_creator_org\",");
			SQL_query.Append("@real_previousid \"real_previousid\",");
			SQL_query.Append("@real_previousid_unit \"real_previousid_unit\",");
			SQL_query.Append("@real_nextid \"real_nextid\",");
			SQL_query.Append("@real_nextid_unit \"real_nextid_unit\",");
			SQL_query.Append("@real_time_fullinterval \"real_time_fullinterval\",");
			SQL_query.Append("@real_time_mtime \"real_time_mtime\",");
			SQL_query.Append("@real_time_pureinterval \"real_time_pureinterval\",");
			SQL_query.Append("@real_arrive_plan_at \"real_arrive_plan_at\",");
			SQL_query.Append("@real_arrive_actual_at \"real_arrive_actual_at\",");
			SQL_query.Append("@real_arrive_earlyweak \"real_arrive_earlyweak\",");
			SQL_query.Append("@real_leave_plan_at \"real_leave_plan_at\",");
			SQL_query.Append("@real_leave_actual_at \"real_leave_actual_at\",");
			SQL_query.Append("@real_leave_earlyweak \"real_leave_earlyweak\",");
			SQL_query.Append("@real_start_plan_at \"real_start_plan_at\",");
			SQL_query.Append("@real_start_actual_at \"real_start_actual_at\",");
			SQL_query.Append("@real_start_earlyweak \"real_start_earlyweak\",");
			SQL_query.Append("@real_end_plan_at \"real_end_plan_at\",");
			SQL_query.Append("@real_end_actual_at \"real_end_actual_at\",");
			SQL_query.Append("@real_end_earlyweak \"real_end_earlyweak\",");
			SQL_query.Append("@warn_last_sendcontenttel_at \"warn_last_sendcontenttel_at\",");
			SQL_query.Append("@warn_last_sendcontenttel \"warn_last_sendcontenttel\",");
			SQL_query.Append("@warn_last_sendcontenttext_at \"warn_last_sendcontenttext_at\",");
			SQL_query.Append("@warn_last_sendcontenttext \"warn_last_sendcontenttext\",");
			SQL_query.Append("@warn_last_sendcontentpicture_at \"warn_last_sendcontentpicture_at\",");
			SQL_query.Append("@warn_last_sendcontentpicture \"warn_last_sendcontentpicture\",");
			SQL_query.Append("@warn_last_sendcontentmovie_at \"warn_last_sendcontentmovie_at\",");
			SQL_query.Append("@warn_last_sendcontentmovie \"warn_last_sendcontentmovie\",");
			// The train, station, other-side and status parameters keep the same relative order as
			// their columns, which is what makes the positional mapping correct.
			SQL_query.Append("@arrivetrainid \"arrivetrainid\",");
			SQL_query.Append("@arrivecheci \"arrivecheci\",");
			SQL_query.Append("@leavetrainid \"leavetrainid\",");
			SQL_query.Append("@leavecheci \"leavecheci\",");
			SQL_query.Append("@arrivestationgroup \"arrivestationgroup\",");
			SQL_query.Append("@leavestationgroup \"leavestationgroup\",");
			SQL_query.Append("@othersideinfoid \"othersideinfoid\",");
			SQL_query.Append("@othersidemark \"othersidemark\",");
			SQL_query.Append("@othersiderecvunit \"othersiderecvunit\",");
			SQL_query.Append("@othersiderecvname \"othersiderecvname\",");
			SQL_query.Append("@stationorder \"stationorder\",");
			SQL_query.Append("@exceedsectionuse \"exceedsectionuse\",");
			SQL_query.Append("@arrive_status_remark \"arrive_status_remark\",");
			SQL_query.Append("@leave_status_remark \"leave_status_remark\",");
			SQL_query.Append("@start_status_remark \"start_status_remark\",");
			SQL_query.Append("@end_status_remark \"end_status_remark\",");
			SQL_query.Append("@status \"status\",");
			SQL_query.Append("@recvorg \"recvorg\",");
			SQL_query.Append("@sendorg \"sendorg\",");
			SQL_query.Append("@attachfiles \"attachfiles\",");
			SQL_query.Append("@sqlbuilder \"sqlbuilder\",");
			SQL_query.Append("@metrickm \"metrickm\",");
			// Last parameter, again without a trailing comma, closing the 111-entry SELECT list
			// that matches the 111-entry column list.
			SQL_query.Append("@metricm \"metricm\"");
			// A single statement ends here, so the command executes one REPLACE and nothing else.
			SQL_query.Append(";");
			
			// The command is created as the SQLite provider's concrete type but returned through
			// the general DbCommand base, so callers can work with it through the ADO.NET
			// abstractions.
			System.Data.Common.DbCommand aCommand = new System.Data.SQLite.SQLiteCommand();
			// The command is bound to the caller's connection; this method neither opens nor
			// closes it, so the connection must be open before the command is executed.
			aCommand.Connection = aConn;
			// Only the text is set; the Parameters collection is left empty and must be filled by
			// the caller with one value per @-name before execution.
			aCommand.CommandText = SQL_query.ToString();
			// Ownership passes to the caller, who is responsible for disposing the returned
			// command. Because REPLACE deletes a conflicting row before inserting, any table
			// column not named in the list would fall back to its default value instead of keeping
			// the old one.
			return aCommand;

			#endregion
		}

		#endregion ISqlGenerator
	}

}
