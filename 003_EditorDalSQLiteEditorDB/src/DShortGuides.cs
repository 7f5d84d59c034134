/*
 * Builds, but never runs, a parameterized SQLite INSERT for the ShortGuides table. The column list
 * and the placeholder list come from the same field-name constants in the same order. The returned
 * command has SQL text and a connection but no parameter values, so the caller must add one
 * parameter for each placeholder before executing it.
 */
using System.Text;

using System.Data.Common;

using Pro.Common;

using Editor.Domain;
using Editor.Domain.EditorDB;
using Editor.DalInterface.EditorDB;
using System.Runtime.CompilerServices;

namespace Editor.DalSQLite.EditorDB
{
    /// <summary>
    /// DAL层：数据访问
    /// </summary>
    public partial class DShortGuides : Editor.DalSQLite.Basic.DBasic, IShortGuides, Editor.DalInterface.Basic.IBasic
    {
        
        /// <summary>
        /// NoInlining stops the JIT from inlining this method into its callers, so it keeps its own
        /// stack frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetInsertCommand(DbConnection aConn)    
	{
		StringBuilder strSQL1 = new StringBuilder();
		// The table name is joined straight into the SQL text because identifiers cannot be bound
		// as parameters.
		strSQL1.Append("INSERT INTO " + JW_ShortGuides.TableName + "(");
		// Thirty-three columns follow, each but the last ending with a comma. The column at
		// position i pairs with the placeholder at position i in the VALUES list, so adding or
		// removing a column means editing both lists at the same spot.
		strSQL1.Append(ShortGuidesCode.Field_ShortGuidesId+ ",");
		strSQL1.Append(ShortGuidesCode.Field_ShortGuidesName+ ",");
		strSQL1.Append(ShortGuidesCode.Field_ShortGuidesTitle+ ",");
		strSQL1.Append(ShortGuidesCode.Field_ShortGuidesShortTitle+ ",");
		strSQL1.Append(ShortGuidesCode.Field_ShortGuidesSortTitle+ ",");
		strSQL1.Append(ShortGuidesCode.Field_ShortGuidesDescription+ ",");
		strSQL1.Append(ShortGuidesCode.Field_ReservedField+ ",");
		strSQL1.Append(ShortGuidesCode.Field_ShortGuidesDataBase+ ",");
		strSQL1.Append(ShortGuidesCode.Field_IsHide+ ",");
		strSQL1.Append(ShortGuidesCode.Field_ShortGuidesTableName+ ",");
		strSQL1.Append(ShortGuidesCode.Field_SituationAnalysisWay+ ",");
		strSQL1.Append(ShortGuidesCode.Field_TimeAnalysisWay+ ",");
		strSQL1.Append(ShortGuidesCode.Field_SpaceAnalysisWay+ ",");
		strSQL1.Append(ShortGuidesCode.Field_ContrastAnalysisWay+ ",");
		strSQL1.Append(ShortGuidesCode.Field_LogicAnalysisWay+ ",");
		strSQL1.Append(ShortGuidesCode.Field_ShortGuidesAuthor+ ",");
		strSQL1.Append(ShortGuidesCode.Field_WorkMode+ ",");
		strSQL1.Append(ShortGuidesCode.Field_ShowName+ ",");
		strSQL1.Append(ShortGuidesCode.Field_SystemID+ ",");
		strSQL1.Append(ShortGuidesCode.Field_SourceID+ ",");
		strSQL1.Append(ShortGuidesCode.Field_SourceName+ ",");
		strSQL1.Append(ShortGuidesCode.Field_CreateDate+ ",");
		strSQL1.Append(ShortGuidesCode.Field_InQualityChkState+ ",");
		strSQL1.Append(ShortGuidesCode.Field_InQualityChkDate+ ",");
		strSQL1.Append(ShortGuidesCode.Field_PublishState+ ",");
		strSQL1.Append(ShortGuidesCode.Field_PublishDate+ ",");
		strSQL1.Append(ShortGuidesCode.Field_BackColor+ ",");
		strSQL1.Append(ShortGuidesCode.Field_ForeColor+ ",");
		strSQL1.Append(ShortGuidesCode.Field_IsStandard+ ",");
		strSQL1.Append(ShortGuidesCode.Field_Summary+ ",");
		strSQL1.Append(ShortGuidesCode.Field_ObjCheckLog+ ",");
		strSQL1.Append(ShortGuidesCode.Field_Delmk+ ",");
		// The last column has no trailing comma, so the list closes cleanly before ")". A column
		// appended after it needs a comma added here.
		strSQL1.Append(ShortGuidesCode.Field_RefreshTs);
		strSQL1.Append(")");

		StringBuilder strSQL2 = new StringBuilder();
		strSQL2.Append("VALUES (");
		// Each placeholder is "@" plus the column name, so the caller must name each parameter
		// exactly that way or the insert fails to bind.
		strSQL2.Append("@" + ShortGuidesCode.Field_ShortGuidesId+ ",");
		strSQL2.Append("@" + ShortGuidesCode.Field_ShortGuidesName+ ",");
		strSQL2.Append("@" + ShortGuidesCode.Field_ShortGuidesTitle+ ",");
		strSQL2.Append("@" + ShortGuidesCode.Field_ShortGuidesShortTitle+ ",");
		strSQL2.Append("@" + ShortGuidesCode.Field_ShortGuidesSortTitle+ ",");
		strSQL2.Append("@" + ShortGuidesCode.Field_ShortGuidesDescription+ ",");
		strSQL2.Append("@" + ShortGuidesCode.Field_ReservedField+ ",");
		strSQL2.Append("@" + ShortGuidesCode.Field_ShortGuidesDataBase+ ",");
		strSQL2.Append("@" + ShortGuidesCode.Field_IsHide+ ",");
		strSQL2.Append("@" + ShortGuidesCode.Field_ShortGuidesTableName+ ",");
		strSQL2.Append("@" + ShortGuidesCode.Field_SituationAnalysisWay+ ",");
		strSQL2.Append("@" + ShortGuidesCode.Field_TimeAnalysisWay+ ",");
		strSQL2.Append("@" + ShortGuidesCode.Field_SpaceAnalysisWay+ ",");
		strSQL2.Append("@" + ShortGuidesCode.Field_ContrastAnalysisWay+ ",");
		strSQL2.Append("@" + ShortGuidesCode.Field_LogicAnalysisWay+ ",");
		strSQL2.Append("@" + ShortGuidesCode.Field_ShortGuidesAuthor+ ",");
		strSQL2.Append("@" + ShortGuidesCode.Field_WorkMode+ ",");
		strSQL2.Append("@" + ShortGuidesCode.Field_ShowName+ ",");
		strSQL2.Append("@" + ShortGuidesCode.Field_SystemID+ ",");
		strSQL2.Append("@" + ShortGuidesCode.Field_SourceID+ ",");
		strSQL2.Append("@" + ShortGuidesCode.Field_SourceName+ ",");
		strSQL2.Append("@" + ShortGuidesCode.Field_CreateDate+ ",");
		strSQL2.Append("@" + ShortGuidesCode.Field_InQualityChkState+ ",");
		strSQL2.Append("@" + ShortGuidesCode.Field_InQualityChkDate+ ",");
		strSQL2.Append("@" + ShortGuidesCode.Field_PublishState+ ",");
		strSQL2.Append("@" + ShortGuidesCode.Field_PublishDate+ ",");
		strSQL2.Append("@" + ShortGuidesCode.Field_BackColor+ ",");
		strSQL2.Append("@" + ShortGuidesCode.Field_ForeColor+ ",");
		strSQL2.Append("@" + ShortGuidesCode.Field_IsStandard+ ",");
		strSQL2.Append("@" + ShortGuidesCode.Field_Summary+ ",");
		strSQL2.Append("@" + ShortGuidesCode.Field_ObjCheckLog+ ",");
		strSQL2.Append("@" + ShortGuidesCode.Field_Delmk+ ",");
		strSQL2.Append("@" + ShortGuidesCode.Field_RefreshTs);
		strSQL2.Append(")");

		// The two halves are joined with no separator, giving "...)VALUES (...". SQLite accepts
		// this because the parenthesis already separates the tokens.
		string SQL = strSQL1.ToString() + strSQL2.ToString();
		// A concrete SQLiteCommand is created but typed as DbCommand, so callers rely only on the
		// ADO.NET base type. The caller owns the returned command and should dispose it.
		DbCommand oCmd = new System.Data.SQLite.SQLiteCommand();
		// The connection is only attached, not opened. It must be open by the time the caller
		// executes the command.
		oCmd.Connection = aConn;
		oCmd.CommandText =SQL;

		// The Parameters collection is still empty at this point, so the command cannot run until
		// the caller fills it.
		return oCmd ;
	  }
    }
}
