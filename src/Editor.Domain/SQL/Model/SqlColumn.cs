/*
 * Holds one column name for a query; nothing else is stored.
 */
namespace Editor.Domain.SQL.Model
{
    /// <summary>
    /// 查询的一列
    /// </summary>
    public class SqlColumn
    {
        public string ColumnName { get; set; }
    }
}
