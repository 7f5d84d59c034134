/*
 * Builds, without running it, a SQLite REPLACE INTO statement for the JW_Lists table that writes
 * 34 columns through matching named parameters, and returns it as a DbCommand tied to the caller's
 * connection. The command holds only SQL text, so the caller has to add a value for every
 * parameter before executing it.
 */
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;
using System.Text;
using Pro.Common;
using Editor.DalInterface.EditorDB;

namespace Editor.DalSQLite.EditorDB
{
    public partial class DLists : Editor.DalSQLite.Basic.DBasic, Editor.DalInterface.EditorDB.ILists, Editor.DalInterface.Basic.IBasic
    {
        /// <summary>
        /// The JIT is told never to inline this method. The returned command has no parameters and
        /// no transaction, and it is not executed here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DbCommand GetReplaceCommand(DbConnection aConn)
        {
            StringBuilder aStr = new StringBuilder();
            // In SQLite, REPLACE INTO first deletes any existing row that clashes with the new one
            // on a primary key or unique constraint, then inserts. A table column left out of this
            // list therefore gets its default in the new row rather than keeping its old value.
            aStr.Append(@"REPLACE INTO ");
            aStr.Append(Editor.Domain.EditorDB.JW_Lists.TableName);
            aStr.Append(@"(");
            // Each column pairs by position with an @-parameter in the VALUES list, so a new
            // column must go into both lists at the same place. A different count makes SQLite
            // reject the statement, and a different order stores values in the wrong columns.
            aStr.Append(
                        @"JW_ListName,"+
                        @"JW_ListName_En,"+
                        @"JW_ListName_Fa,"+
                        @"JW_BianHao,"+
                        @"JW_ListContent,"+
                        @"JW_ListContent_En,"+
                        @"JW_ListContent_Fa,"+
                        @"JW_keyWords,"+
                        @"JW_keyWords_En,"+
                        @"JW_keyWords_Fa,"+
                        @"JW_Name,"+
                        @"JW_Name_En,"+
                        @"JW_Name_Fa,"+
                        @"InputTime,"+
                        @"UpdateTime,"+
                        @"JW_DLExplain,"+
                        @"JW_DLExplain_En,"+
                        @"JW_DLExplain_Fa,"+
                        @"JW_DLUnit,"+
                        @"JW_DLUnit_En,"+
                        @"JW_DLUnit_Fa,"+
                        @"JW_Canshu,"+
                        @"JW_Canshu_En,"+
                        @"JW_Canshu_Fa,"+
                        @"JW_Byx,"+
                        @"JW_Byx_En,"+
                        @"JW_Byx_Fa,"+
                        @"Notes,"+
                        @"Notes_En,"+
                        @"Notes_Fa,"+
                        @"JW_Status,"+
                        @"JW_Status_En,"+
                        @"JW_Status_Fa,"+
                        @"JW_visible"
            );
            aStr.Append(@") ");
            aStr.Append(@"VALUES (");
            // Parameter names repeat the column names with an @ prefix, so a value for JW_Name_En
            // is bound under @JW_Name_En.
            aStr.Append(
                        @"@JW_ListName,"+
                        @"@JW_ListName_En,"+
                        @"@JW_ListName_Fa,"+
                        @"@JW_BianHao,"+
                        @"@JW_ListContent,"+
                        @"@JW_ListContent_En,"+
                        @"@JW_ListContent_Fa,"+
                        @"@JW_keyWords,"+
                        @"@JW_keyWords_En,"+
                        @"@JW_keyWords_Fa,"+
                        @"@JW_Name,"+
                        @"@JW_Name_En,"+
                        @"@JW_Name_Fa,"+
                        @"@InputTime,"+
                        @"@UpdateTime,"+
                        @"@JW_DLExplain,"+
                        @"@JW_DLExplain_En,"+
                        @"@JW_DLExplain_Fa,"+
                        @"@JW_DLUnit,"+
                        @"@JW_DLUnit_En,"+
                        @"@JW_DLUnit_Fa,"+
                        @"@JW_Canshu,"+
                        @"@JW_Canshu_En,"+
                        @"@JW_Canshu_Fa,"+
                        @"@JW_Byx,"+
                        @"@JW_Byx_En,"+
                        @"@JW_Byx_Fa,"+
                        @"@Notes,"+
                        @"@Notes_En,"+
                        @"@Notes_Fa,"+
                        @"@JW_Status,"+
                        @"@JW_Status_En,"+
                        @"@JW_Status_Fa,"+
                        @"@JW_visible"
            );
            aStr.Append(@")");
            SQLiteCommand aCmd = new SQLiteCommand();
            // The cast needs a SQLiteConnection, and any other DbConnection subtype throws
            // InvalidCastException here.
            aCmd.Connection = (SQLiteConnection)aConn;
            aCmd.CommandText = aStr.ToString();

            // The upcast lets callers work only against DbCommand while SQLite stays the actual
            // provider.
            return (DbCommand)aCmd;
        }
    }
}
