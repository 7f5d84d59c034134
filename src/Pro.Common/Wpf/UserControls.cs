/*
 * Small WPF controls built in code: an empty error-area control, a counter label and an AvalonEdit
 * subclass. RecordCount keeps two text parts and rebuilds its single TextBlock whenever either
 * part changes. The rebuild is a plain concatenation, so whoever sets the total part supplies the
 * separator.
 */
using System.Windows.Controls;
using ICSharpCode.AvalonEdit;

namespace Pro.ExControls.UserControls
{
    /// <summary>
    /// 错误提示区
    /// </summary>
    public class ErrorControl : UserControl
    {
    }

    /// <summary>
    /// 计数：显示为“已选数量/总数文本”，如 3/5
    /// </summary>
    public class RecordCount : UserControl
    {
        private readonly TextBlock mText = new TextBlock();
        private string mRecordCountTextStr = string.Empty;
        private string mSelectedCountTextStr = "0";

        public RecordCount()
        {
            Content = mText;
            // The label reads "0" from the start, because the total part begins empty.
            Refresh();
        }

        /// <summary>
        /// 总数部分，如 "/5"
        /// </summary>
        public string RecordCountTextStr
        {
            get { return mRecordCountTextStr; }
            set { mRecordCountTextStr = value; Refresh(); }
        }

        /// <summary>
        /// 已选数量部分
        /// </summary>
        public string SelectedCountTextStr
        {
            get { return mSelectedCountTextStr; }
            set { mSelectedCountTextStr = value; Refresh(); }
        }

        private void Refresh()
        {
            // No separator is added here: selected "3" with total "/5" shows 3/5, but total "5"
            // would show 35.
            mText.Text = mSelectedCountTextStr + mRecordCountTextStr;
        }
    }
}

namespace Pro.ExControls.Controls
{
    /// <summary>
    /// 文本编辑器（AvalonEdit）
    /// </summary>
    public class ProTextEditor : TextEditor
    {
    }
}
