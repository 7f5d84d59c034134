/*
 * A condition can be given in two ways. Explicit text, parameter names and values can be set, or
 * only ColumnName and Value. Each getter falls back on its own, so setting only Text still yields
 * the derived names and values.
 */
using Editor.Domain.SQL.Enum;

namespace Editor.Domain.SQL.Model
{
    /// <summary>
    /// 一个查询条件：条件文本只含参数名，值另行绑定。
    /// 也可只给列名、比较方式与值（报表模块的写法），条件文本与参数由它们得出
    /// </summary>
    public class SqlWhere
    {
        private string mText;
        private string[] mParameterNames;
        private object[] mValues;

        /// <summary>
        /// 与前一条件的连接符
        /// </summary>
        public ESqlConnectionSign Sign { get; set; }

        /// <summary>
        /// 与前一条件的连接符（即 Sign）
        /// </summary>
        public ESqlConnectionSign Connection
        {
            get { return Sign; }
            set { Sign = value; }
        }

        /// <summary>
        /// 列名、比较方式与值
        /// </summary>
        public string ColumnName { get; set; }

        public ESqlSearchSign Search { get; set; }

        public object Value { get; set; }

        /// <summary>
        /// 条件文本，如 ID=@ID
        /// </summary>
        public string Text
        {
            // Derived form: ColumnName "ID" gives "ID=@ID"; Search is not consulted, so it is
            // always an equality.
            get { return mText ?? ColumnName + "=@" + ColumnName; }
            set { mText = value; }
        }

        /// <summary>
        /// 参数名（含 @）与值，顺序与条件文本一致
        /// </summary>
        public string[] ParameterNames
        {
            // For ColumnName "ID" this returns a new array holding "@ID", matching the derived
            // Text.
            get { return mParameterNames ?? new[] { "@" + ColumnName }; }
            set { mParameterNames = value; }
        }

        public object[] Values
        {
            // With Value 5 this returns a new array holding 5 on each call; a null Value gives a
            // one-element array holding null.
            get { return mValues ?? new[] { Value }; }
            set { mValues = value; }
        }
    }
}
