/*
 * Value kinds a search column can hold, attached to enum fields by
 * AttachSearchColumnDataAttributes.
 */
namespace Pro.Common
{
    /// <summary>
    /// 搜索字段的值类型，决定该字段的比较方式
    /// </summary>
    public enum SearchColumnValueType
    {
        Bool,
        String,
        Decimal,
        DateTime
    }
}
