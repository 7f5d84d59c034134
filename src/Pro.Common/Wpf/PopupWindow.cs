/*
 * Gives dialogs shared window defaults and offers a thin MessageBox wrapper. The centering only
 * takes effect if the caller sets Owner before showing the window. Derived windows can still
 * change both defaults after base construction. MessageDialog's overloads forward unchanged to
 * MessageBox.Show and return the pressed button.
 */
using System.Windows;

namespace Pro.ExControls.Windows
{
    /// <summary>
    /// 弹出窗口：各对话框的基类，居中于所属窗口，不在任务栏显示
    /// </summary>
    public class PopupWindow : Window
    {
        public PopupWindow()
        {
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            ShowInTaskbar = false;
        }
    }

    /// <summary>
    /// 提示框
    /// </summary>
    public static class MessageDialog
    {
        public static MessageBoxResult Show(string aMessage)
        {
            return MessageBox.Show(aMessage);
        }

        public static MessageBoxResult Show(string aMessage, string aCaption)
        {
            return MessageBox.Show(aMessage, aCaption);
        }

        public static MessageBoxResult Show(string aMessage, string aCaption, MessageBoxButton aButton)
        {
            return MessageBox.Show(aMessage, aCaption, aButton);
        }
    }
}
