/*
 * Declares what every table accessor offers: SqlWhere conditions for equality and ranges, replace,
 * update and delete commands, row lists of a model type, parameter binding by column or from a
 * whole model, and execution. Each method that needs a connection takes it as an argument rather
 * than creating one.
 */
using System.Collections.Generic;
using System.Data.Common;
using Editor.Domain.Common;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;

namespace Editor.DalInterface.Basic
{
    /// <summary>
    /// 各表通用的命令：条件、更新、删除、参数与执行
    /// </summary>
    public interface IBasic
    {
        string TableName { get; }

        /// <summary>
        /// Each builds one SqlWhere, joined to the previous condition by aSign.
        /// </summary>
        SqlWhere GetWhereEqual(ESqlConnectionSign aSign, string aColumn, object aValue);

        SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aSign, string aColumn, object aStart, object aEnd);

        DbCommand GetReplaceCommand(DbConnection aConn);

        DbCommand GetUpdateCommand(DbConnection aConn, List<SqlWhere> aWheres, string[] aColumns);

        DbCommand GetDeleteCommand(DbConnection aConn, List<SqlWhere> aWheres);

        void ParentPaste(DbConnection aConn, CopyCutPasteType aType, string aOldGroupUUID, string aNewPlanUUID, long aNewPlanID, string aNewGroupUUID, long aNewGroupID);

        List<T> GetList<T>(DbConnection aConn, List<SqlWhere> aWheres) where T : new();

        void SetParameter(DbCommand aCmd, string aColumn, object aValue);

        void SetParameter(DbCommand aCmd, object aModel);

        int ExecuteNonQuery(DbCommand aCmd);
    }
}
