/*
 * Shows the active filter text beside a close button in one horizontal strip. Visibility is
 * applied to the whole panel, so hiding the text also hides the button. The control starts
 * collapsed, and callers reveal it by setting FilterTextVisibility. Closing clears the text and
 * collapses the strip before raising FilterTextCloseEvent, so handlers already see the reset
 * state.
 */
using System.Windows;
using System.Windows.Controls;

namespace Pro.ExControls.UserControls.Filter
{
    /// <summary>
    /// 筛选条：显示当前的筛选文字，点关闭按钮时隐藏并发出 FilterTextCloseEvent
    /// </summary>
    public class FilterControl : UserControl
    {
        #region 成员

        private readonly TextBlock mText = new TextBlock { VerticalAlignment = VerticalAlignment.Center, Margin = new Thickness(0, 0, 5, 0) };
        private readonly StackPanel mPanel = new StackPanel { Orientation = Orientation.Horizontal };

        /// <summary>
        /// 关闭筛选文字
        /// </summary>
        public event RoutedEventHandler FilterTextCloseEvent;

        #endregion

        public FilterControl()
        {
            // This button is the only way the control hides itself; any other showing or hiding
            // comes from callers through FilterTextVisibility.
            Button lClose = new Button { Content = "×", Padding = new Thickness(4, 0, 4, 0) };
            lClose.Click += Close_Click;
            mPanel.Children.Add(mText);
            mPanel.Children.Add(lClose);
            Content = mPanel;
            FilterTextVisibility = Visibility.Collapsed;
        }

        #region 属性

        /// <summary>
        /// 筛选文字
        /// </summary>
        public string FilterTextContext
        {
            get { return mText.Text; }
            set { mText.Text = value; }
        }

        /// <summary>
        /// 筛选文字是否显示
        /// </summary>
        public Visibility FilterTextVisibility
        {
            get { return mPanel.Visibility; }
            set { mPanel.Visibility = value; }
        }

        #endregion

        private void Close_Click(object sender, RoutedEventArgs e)
        {
            FilterTextContext = string.Empty;
            FilterTextVisibility = Visibility.Collapsed;
            // Copying the handler into a local means a subscriber removed between the null check
            // and the call cannot make the call hit null.
            RoutedEventHandler lHandler = FilterTextCloseEvent;
            if (lHandler != null)
            {
                // The button's Click arguments are passed on unchanged, so their Source refers to
                // the button rather than to this control.
                lHandler(this, e);
            }
        }
    }
}
