/*
 * Carries no change notification, so a bound checkbox writes Check, but code that changes Check
 * does not refresh the view.
 */
namespace Pro.ExControls.UserControls.Filter
{
    /// <summary>
    /// 筛选项：标签号、值、显示文本与是否勾选
    /// </summary>
    public class FilterItem
    {
        public int Tab { get; set; }

        public object Value { get; set; }

        public string Text { get; set; }

        /// <summary>
        /// 是否勾选（列表中的复选框双向绑定）
        /// </summary>
        public bool Check { get; set; }
    }
}
