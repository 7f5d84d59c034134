/*
 * Lets report code show a dialog through this namespace: each Show overload passes its message,
 * caption and buttons on unchanged and returns the shared dialog's MessageBoxResult.
 */
using System.Windows;

namespace Report.ExControls.Windows
{
    /// <summary>
    /// 报表模块的提示框：转给公共的提示框（Pro.ExControls.Windows.MessageDialog）
    /// </summary>
    public static class MessageDialog
    {
        public static MessageBoxResult Show(string aMessage)
        {
            return Pro.ExControls.Windows.MessageDialog.Show(aMessage);
        }

        public static MessageBoxResult Show(string aMessage, string aCaption)
        {
            return Pro.ExControls.Windows.MessageDialog.Show(aMessage, aCaption);
        }

        public static MessageBoxResult Show(string aMessage, string aCaption, MessageBoxButton aButton)
        {
            return Pro.ExControls.Windows.MessageDialog.Show(aMessage, aCaption, aButton);
        }
    }
}
