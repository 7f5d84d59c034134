/*
 * Shows a fixed-size notice that the current permissions cannot produce the given report type,
 * printing the enum name in upper case (pdf shows as PDF). Its single OK button closes it, and it
 * keeps no state and returns nothing.
 */
using System.Windows;
using System.Windows.Controls;
using Pro.ExControls.Windows;
using Report.Model.CommEnum;

namespace Report.MainReport.Windows
{
    /// <summary>
    /// 当前权限不能生成该类型的报告时的提示
    /// </summary>
    public class FileTypeLimit : PopupWindow
    {
        public FileTypeLimit(FileExtension aType)
        {
            Title = R.lang_ts;
            SizeToContent = SizeToContent.WidthAndHeight;
            ResizeMode = ResizeMode.NoResize;
            StackPanel lPanel = new StackPanel { Margin = new Thickness(15) };
            lPanel.Children.Add(new TextBlock { Text = "当前权限不能生成 " + aType.ToString().ToUpper() + " 报告。", Margin = new Thickness(0, 0, 0, 10) });
            // IsDefault lets Enter press this button as well as a click.
            Button lOk = new Button { Content = "确定", Width = 80, HorizontalAlignment = HorizontalAlignment.Right, IsDefault = true };
            lOk.Click += (s, e) => Close();
            lPanel.Children.Add(lOk);
            Content = lPanel;
        }
    }
}
