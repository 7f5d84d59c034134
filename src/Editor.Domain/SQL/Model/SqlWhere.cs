using Editor.Domain.SQL.Enum;

namespace Editor.Domain.SQL.Model
{
    /// <summary>
    /// 一个查询条件：条件文本只含参数名，值另行绑定
    /// </summary>
    public class SqlWhere
    {
        /// <summary>
        /// 与前一条件的连接符
        /// </summary>
        public ESqlConnectionSign Sign { get; set; }

        /// <summary>
        /// 条件文本，如 ID=@ID
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// 参数名（含 @）与值，顺序与条件文本一致
        /// </summary>
        public string[] ParameterNames { get; set; }

        public object[] Values { get; set; }
    }
}
