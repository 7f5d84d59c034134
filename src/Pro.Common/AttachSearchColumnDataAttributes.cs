/*
 * Lets an enum member carry search metadata and reads it back: a table, a column, a display label,
 * and a value type that selects how the column is compared. Get finds the member's field by the
 * enum value's name through reflection. So only a value equal to one named member finds its
 * attribute. An undefined number, or a combination that formats as several names, has no matching
 * field and yields null. Only one attribute is allowed per field.
 */
using System;
using System.Reflection;

namespace Pro.Common
{
    /// <summary>
    /// 搜索字段的附加信息：所属表、值类型、列名和显示名称
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
    public class AttachSearchColumnDataAttributes : Attribute
    {
        public AttachSearchColumnDataAttributes(string aTableName, SearchColumnValueType aValueType, string aColumnName, string aLabel)
        {
            TableName = aTableName;
            ValueType = aValueType;
            ColumnName = aColumnName;
            Label = aLabel;
        }

        /// <summary>
        /// 表名
        /// </summary>
        public string TableName { get; private set; }

        /// <summary>
        /// 值类型
        /// </summary>
        public SearchColumnValueType ValueType { get; private set; }

        /// <summary>
        /// 列名
        /// </summary>
        public string ColumnName { get; private set; }

        /// <summary>
        /// 显示名称
        /// </summary>
        public string Label { get; private set; }

        /// <summary>
        /// 读取枚举成员上的附加信息，成员没有该特性时返回 null
        /// </summary>
        public static AttachSearchColumnDataAttributes Get(Enum aValue)
        {
            FieldInfo lField = aValue.GetType().GetField(aValue.ToString());
            return lField == null ? null : lField.GetCustomAttribute<AttachSearchColumnDataAttributes>();
        }
    }
}
