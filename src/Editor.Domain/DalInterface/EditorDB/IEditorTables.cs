/*
 * Gives each of six editor tables an accessor type: the shared IBasic commands plus an insert
 * command. Together with GetReplaceCommand, this lets a caller choose between a plain insert and a
 * replace on the same table.
 */
using System.Data.Common;
using Editor.DalInterface.Basic;

namespace Editor.DalInterface.EditorDB
{
    /// <summary>
    /// 推广管家表
    /// </summary>
    public interface IGuides : IBasic
    {
        /// <summary>
        /// Creates the insert command on the given connection; values are bound afterwards through
        /// SetParameter.
        /// </summary>
        DbCommand GetInsertCommand(DbConnection aConn);
    }

    /// <summary>
    /// 短导航表
    /// </summary>
    public interface IShortGuides : IBasic
    {
        DbCommand GetInsertCommand(DbConnection aConn);
    }

    /// <summary>
    /// 列表表
    /// </summary>
    public interface ILists : IBasic
    {
        DbCommand GetInsertCommand(DbConnection aConn);
    }

    /// <summary>
    /// 链接表
    /// </summary>
    public interface ILinks : IBasic
    {
        DbCommand GetInsertCommand(DbConnection aConn);
    }

    /// <summary>
    /// PC 短子链表
    /// </summary>
    public interface IPCShortSublinks : IBasic
    {
        DbCommand GetInsertCommand(DbConnection aConn);
    }

    /// <summary>
    /// 移动短子链表
    /// </summary>
    public interface IMobileShortSublinks : IBasic
    {
        DbCommand GetInsertCommand(DbConnection aConn);
    }
}
