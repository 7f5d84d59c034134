/*
 * Builds an SQLite INSERT statement for the guides table and returns it as an unexecuted command
 * on the given connection. Column names and matching placeholders are appended in two lists of the
 * same order, and the row's ID comes from a subquery inside the statement, not from a parameter.
 * The command carries only its text and connection, so a parameter named "@" plus each column
 * constant must be added before it is executed.
 */
using System.Data.Common;
using System.Runtime.CompilerServices;
using System.Text;
using Editor.DalInterface.Basic;
using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.Basic;
using Editor.Domain.EditorDB;

namespace Editor.DalSQLite.EditorDB
{
    public partial class DGuides : DBasic, IGuides, IBasic
    {
        /// <summary>
        /// The JIT never inlines this method, so it keeps its own frame in stack traces. It
        /// assembles the SQL text in two passes, first the column list and then the VALUES list,
        /// and wraps it in a new SQLiteCommand bound to aConn. Nothing is run against the database
        /// here. The caller owns the returned command, which is disposable.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetInsertCommand(DbConnection aConn)
        {
            // A single builder collects the whole statement, so the text is produced once by the
            // ToString call when the command is created.
            StringBuilder str = new StringBuilder();
            // The table name and every column name come from JW_Guides constants. Renaming a
            // column there changes both the column list and the placeholder names, so the two stay
            // matched.
            str.Append("INSERT INTO " + JW_Guides.TableName + "(");
            // Each column is appended with a trailing comma. The last column, ID, closes the list
            // with ") " instead, so any new column must go before it.
            str.Append(JW_Guides.F_XLIST + ",");
            str.Append(JW_Guides.F_YLIST + ",");
            str.Append(JW_Guides.F_DIR + ",");
            str.Append(JW_Guides.F_STATION + ",");
            str.Append(JW_Guides.F_NAME + ",");
            str.Append(JW_Guides.F_ANGLELOCK + ",");
            str.Append(JW_Guides.F_REMARK + ",");
            str.Append(JW_Guides.F_ALTITUDE + ",");
            str.Append(JW_Guides.F_STATE + ",");
            str.Append(JW_Guides.F_EntityUID + ",");
            str.Append(JW_Guides.F_color + ",");
            str.Append(JW_Guides.F_SHOW_STATION + ",");
            str.Append(JW_Guides.F_STATION_ANGLE + ",");
            str.Append(JW_Guides.F_LABEL_OWNER + ",");
            str.Append(JW_Guides.F_RELATE_LABEL + ",");
            str.Append(JW_Guides.F_STATIONSRSDEF + ",");
            str.Append(JW_Guides.F_STATIONSRSID + ",");
            str.Append(JW_Guides.F_STATIONSRSNAME + ",");
            str.Append(JW_Guides.F_STATIONISOLATETEXT + ",");
            str.Append(JW_Guides.F_STATIONISOLATELINE + ",");
            str.Append(JW_Guides.F_SHOW_STATION2 + ",");
            str.Append(JW_Guides.F_SHOW_STATION3 + ",");
            str.Append(JW_Guides.F_SHOW_STATION4 + ",");
            str.Append(JW_Guides.F_SHOWHEIGHT + ",");
            str.Append(JW_Guides.F_TOLERANCE + ",");
            str.Append(JW_Guides.F_SHOWDIRLINE + ",");
            str.Append(JW_Guides.F_STATIONUNIFY + ",");
            str.Append(JW_Guides.F_GUILDINGLINEID + ",");
            str.Append(JW_Guides.F_SYMBOLICANGLE + ",");
            str.Append(JW_Guides.F_SYMBOLICLENGTH + ",");
            str.Append(JW_Guides.F_SYMBOLICTYPE + ",");
            str.Append(JW_Guides.F_SYMBOLICHEAVY + ",");
            str.Append(JW_Guides.F_SYMBOLICSHOWZUAN + ",");
            str.Append(JW_Guides.F_STATIONPIANTOU + ",");
            str.Append(JW_Guides.F_YTAILANGLE + ",");
            str.Append(JW_Guides.F_HTAILANGLE + ",");
            str.Append(JW_Guides.F_YJDJ + ",");
            str.Append(JW_Guides.F_HJDJ + ",");
            str.Append(JW_Guides.F_XMODEL + ",");
            str.Append(JW_Guides.F_YMODEL + ",");
            str.Append(JW_Guides.F_ZMODEL + ",");
            // Column order is significant only for pairing. The nth name in this list receives the
            // nth value after VALUES, so inserting a column here without inserting its placeholder
            // at the same position would shift every later value into the wrong column.
            str.Append(JW_Guides.F_SD + ",");
            str.Append(JW_Guides.F_X80 + ",");
            str.Append(JW_Guides.F_Y80 + ",");
            str.Append(JW_Guides.F_H + ",");
            str.Append(JW_Guides.F_X100 + ",");
            str.Append(JW_Guides.F_Y100 + ",");
            str.Append(JW_Guides.F_ZDX + ",");
            str.Append(JW_Guides.F_ZDY + ",");
            str.Append(JW_Guides.F_ZDZ + ",");
            str.Append(JW_Guides.F_ZDXP + ",");
            str.Append(JW_Guides.F_ZDYP + ",");
            str.Append(JW_Guides.F_HBJMC + ",");
            str.Append(JW_Guides.F_ZPMC + ",");
            str.Append(JW_Guides.F_HBJGD + ",");
            str.Append(JW_Guides.F_CJ + ",");
            str.Append(JW_Guides.F_CJGGZY + ",");
            str.Append(JW_Guides.F_WUCY + ",");
            str.Append(JW_Guides.F_WUCYY + ",");
            str.Append(JW_Guides.F_WUCYZ + ",");
            str.Append(JW_Guides.F_SDTURNTYPE + ",");
            str.Append(JW_Guides.F_THEANGLELOCK + ",");
            str.Append(JW_Guides.F_STATIONTURNTYPE + ",");
            str.Append(JW_Guides.F_STATIONINITIALANGLE + ",");
            str.Append(JW_Guides.F_STATIONUTURNSTCTYPE + ",");
            str.Append(JW_Guides.F_STATIONUTURNSTCBEFOREANGLE + ",");
            str.Append(JW_Guides.F_STATIONUTURNSTCAFTERANGLE + ",");
            str.Append(JW_Guides.F_SCALECIRCLE + ",");
            str.Append(JW_Guides.F_TRSFTYPE + ",");
            str.Append(JW_Guides.F_TRSFNAME + ",");
            str.Append(JW_Guides.F_PAGE + ",");
            str.Append(JW_Guides.F_RD + ",");
            str.Append(JW_Guides.F_L15 + ",");
            str.Append(JW_Guides.F_SLOPERATE + ",");
            str.Append(JW_Guides.F_HDIFFERENCE + ",");
            str.Append(JW_Guides.F_HYBTYPE + ",");
            str.Append(JW_Guides.F_HYBSLOPE + ",");
            str.Append(JW_Guides.F_SYMBOLMARK + ",");
            str.Append(JW_Guides.F_PAGELEFT + ",");
            str.Append(JW_Guides.F_PAGERIGHT + ",");
            str.Append(JW_Guides.F_PAGETOP + ",");
            str.Append(JW_Guides.F_PAGEBOTTOM + ",");
            str.Append(JW_Guides.F_SDSTATIONDEF + ",");
            str.Append(JW_Guides.F_SDX80 + ",");
            str.Append(JW_Guides.F_SDY80 + ",");
            str.Append(JW_Guides.F_SDX100 + ",");
            str.Append(JW_Guides.F_SDY100 + ",");
            str.Append(JW_Guides.F_ZHSL + ",");
            str.Append(JW_Guides.F_ZHGS + ",");
            str.Append(JW_Guides.F_XJBWCZ + ",");
            str.Append(JW_Guides.F_STATIONX80 + ",");
            str.Append(JW_Guides.F_STATIONY80 + ",");
            str.Append(JW_Guides.F_STATIONX100 + ",");
            str.Append(JW_Guides.F_STATIONY100 + ",");
            str.Append(JW_Guides.F_TRANSLATION + ",");
            str.Append(JW_Guides.F_COLINEARANGLELINE + ",");
            str.Append(JW_Guides.F_AUXILIARYANGLELINE + ",");
            str.Append(JW_Guides.F_FXZF + ",");
            str.Append(JW_Guides.F_HYBFZLZ + ",");
            str.Append(JW_Guides.F_HYBZHQZ + ",");
            str.Append(JW_Guides.F_HYBZHZLZ + ",");
            str.Append(JW_Guides.F_HYBQXLS + ",");
            str.Append(JW_Guides.F_STATIONXPIANTOU + ",");
            str.Append(JW_Guides.F_STATIONYPIANTOU + ",");
            str.Append(JW_Guides.F_SDXCE + ",");
            str.Append(JW_Guides.F_STATIONXCE + ",");
            str.Append(JW_Guides.F_STATIONYCE + ",");
            str.Append(JW_Guides.F_STATIONLINEID + ",");
            // Several columns are named by one or two letters. They are handled exactly like the
            // others: one name here and one "@"-prefixed placeholder in the same place below.
            str.Append(JW_Guides.F_A + ",");
            str.Append(JW_Guides.F_B + ",");
            str.Append(JW_Guides.F_C + ",");
            str.Append(JW_Guides.F_RING + ",");
            str.Append(JW_Guides.F_BDMXVALUE + ",");
            str.Append(JW_Guides.F_BDMXLABEL + ",");
            str.Append(JW_Guides.F_BDMYVALUE + ",");
            str.Append(JW_Guides.F_BDMYLABEL + ",");
            str.Append(JW_Guides.F_BDMZVALUE + ",");
            str.Append(JW_Guides.F_BDMZLABEL + ",");
            str.Append(JW_Guides.F_BERTHTYPE + ",");
            str.Append(JW_Guides.F_MARKLABEL + ",");
            str.Append(JW_Guides.F_MARKTYPE + ",");
            str.Append(JW_Guides.F_MAINLINE_X + ",");
            str.Append(JW_Guides.F_MAINLINE_Y + ",");
            str.Append(JW_Guides.F_BERTHHEADING + ",");
            // This is the last column bound from a parameter. ID follows it, and its value is
            // computed in SQL rather than supplied by the caller.
            str.Append(JW_Guides.F_STATIONSTYLE + ",");
            // ID is listed last so it lines up with the subquery that ends the VALUES list.
            str.Append(JW_Guides.F_ID + ") ");
            // From here each value is a named placeholder. Building the text from "@" plus the
            // column constant means a parameter called "@" followed by the column name is expected
            // for every column except ID.
            str.Append("VALUES(");
            // This first placeholder pairs with the first column, F_XLIST, and every later entry
            // keeps the same position as its column above.
            str.Append("@" + JW_Guides.F_XLIST + ",");
            str.Append("@" + JW_Guides.F_YLIST + ",");
            str.Append("@" + JW_Guides.F_DIR + ",");
            str.Append("@" + JW_Guides.F_STATION + ",");
            str.Append("@" + JW_Guides.F_NAME + ",");
            str.Append("@" + JW_Guides.F_ANGLELOCK + ",");
            str.Append("@" + JW_Guides.F_REMARK + ",");
            str.Append("@" + JW_Guides.F_ALTITUDE + ",");
            str.Append("@" + JW_Guides.F_STATE + ",");
            str.Append("@" + JW_Guides.F_EntityUID + ",");
            str.Append("@" + JW_Guides.F_color + ",");
            str.Append("@" + JW_Guides.F_SHOW_STATION + ",");
            str.Append("@" + JW_Guides.F_STATION_ANGLE + ",");
            str.Append("@" + JW_Guides.F_LABEL_OWNER + ",");
            str.Append("@" + JW_Guides.F_RELATE_LABEL + ",");
            str.Append("@" + JW_Guides.F_STATIONSRSDEF + ",");
            str.Append("@" + JW_Guides.F_STATIONSRSID + ",");
            str.Append("@" + JW_Guides.F_STATIONSRSNAME + ",");
            str.Append("@" + JW_Guides.F_STATIONISOLATETEXT + ",");
            str.Append("@" + JW_Guides.F_STATIONISOLATELINE + ",");
            str.Append("@" + JW_Guides.F_SHOW_STATION2 + ",");
            str.Append("@" + JW_Guides.F_SHOW_STATION3 + ",");
            str.Append("@" + JW_Guides.F_SHOW_STATION4 + ",");
            str.Append("@" + JW_Guides.F_SHOWHEIGHT + ",");
            str.Append("@" + JW_Guides.F_TOLERANCE + ",");
            str.Append("@" + JW_Guides.F_SHOWDIRLINE + ",");
            str.Append("@" + JW_Guides.F_STATIONUNIFY + ",");
            str.Append("@" + JW_Guides.F_GUILDINGLINEID + ",");
            str.Append("@" + JW_Guides.F_SYMBOLICANGLE + ",");
            str.Append("@" + JW_Guides.F_SYMBOLICLENGTH + ",");
            str.Append("@" + JW_Guides.F_SYMBOLICTYPE + ",");
            str.Append("@" + JW_Guides.F_SYMBOLICHEAVY + ",");
            str.Append("@" + JW_Guides.F_SYMBOLICSHOWZUAN + ",");
            str.Append("@" + JW_Guides.F_STATIONPIANTOU + ",");
            str.Append("@" + JW_Guides.F_YTAILANGLE + ",");
            str.Append("@" + JW_Guides.F_HTAILANGLE + ",");
            str.Append("@" + JW_Guides.F_YJDJ + ",");
            str.Append("@" + JW_Guides.F_HJDJ + ",");
            str.Append("@" + JW_Guides.F_XMODEL + ",");
            str.Append("@" + JW_Guides.F_YMODEL + ",");
            str.Append("@" + JW_Guides.F_ZMODEL + ",");
            str.Append("@" + JW_Guides.F_SD + ",");
            str.Append("@" + JW_Guides.F_X80 + ",");
            str.Append("@" + JW_Guides.F_Y80 + ",");
            str.Append("@" + JW_Guides.F_H + ",");
            str.Append("@" + JW_Guides.F_X100 + ",");
            str.Append("@" + JW_Guides.F_Y100 + ",");
            str.Append("@" + JW_Guides.F_ZDX + ",");
            str.Append("@" + JW_Guides.F_ZDY + ",");
            str.Append("@" + JW_Guides.F_ZDZ + ",");
            str.Append("@" + JW_Guides.F_ZDXP + ",");
            str.Append("@" + JW_Guides.F_ZDYP + ",");
            str.Append("@" + JW_Guides.F_HBJMC + ",");
            str.Append("@" + JW_Guides.F_ZPMC + ",");
            // The placeholder list mirrors the column list entry for entry. Both lists must have
            // the same count, or SQLite rejects the statement when the command is executed.
            str.Append("@" + JW_Guides.F_HBJGD + ",");
            str.Append("@" + JW_Guides.F_CJ + ",");
            str.Append("@" + JW_Guides.F_CJGGZY + ",");
            str.Append("@" + JW_Guides.F_WUCY + ",");
            str.Append("@" + JW_Guides.F_WUCYY + ",");
            str.Append("@" + JW_Guides.F_WUCYZ + ",");
            str.Append("@" + JW_Guides.F_SDTURNTYPE + ",");
            str.Append("@" + JW_Guides.F_THEANGLELOCK + ",");
            str.Append("@" + JW_Guides.F_STATIONTURNTYPE + ",");
            str.Append("@" + JW_Guides.F_STATIONINITIALANGLE + ",");
            str.Append("@" + JW_Guides.F_STATIONUTURNSTCTYPE + ",");
            str.Append("@" + JW_Guides.F_STATIONUTURNSTCBEFOREANGLE + ",");
            str.Append("@" + JW_Guides.F_STATIONUTURNSTCAFTERANGLE + ",");
            str.Append("@" + JW_Guides.F_SCALECIRCLE + ",");
            str.Append("@" + JW_Guides.F_TRSFTYPE + ",");
            str.Append("@" + JW_Guides.F_TRSFNAME + ",");
            str.Append("@" + JW_Guides.F_PAGE + ",");
            str.Append("@" + JW_Guides.F_RD + ",");
            str.Append("@" + JW_Guides.F_L15 + ",");
            str.Append("@" + JW_Guides.F_SLOPERATE + ",");
            str.Append("@" + JW_Guides.F_HDIFFERENCE + ",");
            str.Append("@" + JW_Guides.F_HYBTYPE + ",");
            str.Append("@" + JW_Guides.F_HYBSLOPE + ",");
            str.Append("@" + JW_Guides.F_SYMBOLMARK + ",");
            str.Append("@" + JW_Guides.F_PAGELEFT + ",");
            str.Append("@" + JW_Guides.F_PAGERIGHT + ",");
            str.Append("@" + JW_Guides.F_PAGETOP + ",");
            str.Append("@" + JW_Guides.F_PAGEBOTTOM + ",");
            str.Append("@" + JW_Guides.F_SDSTATIONDEF + ",");
            str.Append("@" + JW_Guides.F_SDX80 + ",");
            str.Append("@" + JW_Guides.F_SDY80 + ",");
            str.Append("@" + JW_Guides.F_SDX100 + ",");
            str.Append("@" + JW_Guides.F_SDY100 + ",");
            str.Append("@" + JW_Guides.F_ZHSL + ",");
            str.Append("@" + JW_Guides.F_ZHGS + ",");
            str.Append("@" + JW_Guides.F_XJBWCZ + ",");
            str.Append("@" + JW_Guides.F_STATIONX80 + ",");
            str.Append("@" + JW_Guides.F_STATIONY80 + ",");
            str.Append("@" + JW_Guides.F_STATIONX100 + ",");
            str.Append("@" + JW_Guides.F_STATIONY100 + ",");
            str.Append("@" + JW_Guides.F_TRANSLATION + ",");
            str.Append("@" + JW_Guides.F_COLINEARANGLELINE + ",");
            str.Append("@" + JW_Guides.F_AUXILIARYANGLELINE + ",");
            str.Append("@" + JW_Guides.F_FXZF + ",");
            str.Append("@" + JW_Guides.F_HYBFZLZ + ",");
            str.Append("@" + JW_Guides.F_HYBZHQZ + ",");
            str.Append("@" + JW_Guides.F_HYBZHZLZ + ",");
            str.Append("@" + JW_Guides.F_HYBQXLS + ",");
            str.Append("@" + JW_Guides.F_STATIONXPIANTOU + ",");
            str.Append("@" + JW_Guides.F_STATIONYPIANTOU + ",");
            str.Append("@" + JW_Guides.F_SDXCE + ",");
            str.Append("@" + JW_Guides.F_STATIONXCE + ",");
            str.Append("@" + JW_Guides.F_STATIONYCE + ",");
            str.Append("@" + JW_Guides.F_STATIONLINEID + ",");
            str.Append("@" + JW_Guides.F_A + ",");
            str.Append("@" + JW_Guides.F_B + ",");
            str.Append("@" + JW_Guides.F_C + ",");
            str.Append("@" + JW_Guides.F_RING + ",");
            str.Append("@" + JW_Guides.F_BDMXVALUE + ",");
            str.Append("@" + JW_Guides.F_BDMXLABEL + ",");
            str.Append("@" + JW_Guides.F_BDMYVALUE + ",");
            str.Append("@" + JW_Guides.F_BDMYLABEL + ",");
            str.Append("@" + JW_Guides.F_BDMZVALUE + ",");
            str.Append("@" + JW_Guides.F_BDMZLABEL + ",");
            str.Append("@" + JW_Guides.F_BERTHTYPE + ",");
            str.Append("@" + JW_Guides.F_MARKLABEL + ",");
            str.Append("@" + JW_Guides.F_MARKTYPE + ",");
            str.Append("@" + JW_Guides.F_MAINLINE_X + ",");
            str.Append("@" + JW_Guides.F_MAINLINE_Y + ",");
            str.Append("@" + JW_Guides.F_BERTHHEADING + ",");
            // This is the last parameter placeholder, matching F_STATIONSTYLE, the last column
            // before ID.
            str.Append("@" + JW_Guides.F_STATIONSTYLE + ",");
            // The new ID is one more than the current maximum, computed by SQLite when the
            // statement runs. For example, if the largest stored ID is 41, the row gets 42. On an
            // empty table max returns NULL, and NULL+1 is NULL, so the ID value passed is NULL and
            // the table's own definition decides what is stored. The extra closing parenthesis
            // ends both the subquery and the VALUES list.
            str.Append("(SELECT max(" + JW_Guides.F_ID + ")+1 FROM " + JW_Guides.TableName + "))");
            // A concrete System.Data.SQLite command is created but returned through the DbCommand
            // base type. Callers therefore work with the provider-neutral API.
            DbCommand aDbCommand = new System.Data.SQLite.SQLiteCommand();
            // The command is bound to the connection it was given. Neither opening that connection
            // nor setting a transaction happens here.
            aDbCommand.Connection = aConn;
            // The statement text is fixed at this point, with no parameters attached. Each
            // placeholder still needs a value before ExecuteNonQuery or a similar call.
            aDbCommand.CommandText = str.ToString();
            // The command is handed back without being executed, so the same text can be reused
            // with different parameter values for each inserted guide.
            return aDbCommand;
        }
    }
}
