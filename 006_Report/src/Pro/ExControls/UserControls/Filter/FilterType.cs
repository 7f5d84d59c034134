namespace Pro.ExControls.UserControls.Filter
{
    /// <summary>
    /// 筛选类型
    /// </summary>
    public enum FilterType
    {
        /// <summary>
        /// None is the default value, so an unset filter type means no filter kind was chosen.
        /// </summary>
        None,
        /// <summary>
        /// 标签类型
        /// </summary>
        FilterLabel,
        /// <summary>
        /// 文本类型
        /// </summary>
        FilterText
    }
}
