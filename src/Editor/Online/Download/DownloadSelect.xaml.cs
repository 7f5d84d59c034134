/*
 * Lets the user pick what to download for one account: review status, the report, or both. For the
 * report it collects a date range, which by default runs from seven days ago to yesterday. The
 * sure button checks the choices, puts the dates in order, closes this dialog and opens the
 * download window with the same owner.
 */
using System;
using System.Windows;
using Editor.Application.Command;
using Editor.Domain.Common;
using Editor.Domain.Common.Download;
using Pro.Common;
using Pro.ExControls.Windows;

namespace Editor.Application.Online.Download
{
    /// <summary>
    /// 下载选择：审核状态、报表及其日期，确定后交给下载窗口
    /// </summary>
    public partial class DownloadSelect : PopupWindow
    {
        private DBKey mKey;

        public DownloadSelect(DBKey aKey)
        {
            InitializeComponent();
            mKey = aKey;
            // Today minus seven through today minus one gives seven full days, and today is left
            // out.
            DatePicker_Start.SelectedDate = DateTime.Today.AddDays(-7);
            DatePicker_End.SelectedDate = DateTime.Today.AddDays(-1);
        }

        private void Button_Sure_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                bool lReport = CheckBox_Report.IsChecked == true;
                // At least one of the two contents must be ticked; otherwise the dialog stays
                // open.
                if (CheckBox_Quality.IsChecked != true && !lReport)
                {
                    MessageDialog.Show("请选择下载内容");
                    return;
                }
                if (lReport && (DatePicker_Start.SelectedDate == null || DatePicker_End.SelectedDate == null))
                {
                    MessageDialog.Show("请选择报表日期");
                    return;
                }
                DownloadSelectInfo lInfo = new DownloadSelectInfo { DownloadQuality = CheckBox_Quality.IsChecked == true, DownloadReport = lReport };
                if (lReport)
                {
                    DateTime lStart = DatePicker_Start.SelectedDate.Value;
                    DateTime lEnd = DatePicker_End.SelectedDate.Value;
                    // A reversed range is swapped, e.g. start on the 10th and end on the 3rd give
                    // the 3rd to the 10th.
                    lInfo.ReportStartDate = lStart <= lEnd ? lStart : lEnd;
                    lInfo.ReportEndDate = lStart <= lEnd ? lEnd : lStart;
                }
                // The owner is read before Close, so the download window gets the same owner this
                // dialog had.
                Window lOwner = Owner;
                Close();
                DownloadCommand.ShowDownloadWork(mKey, lInfo, lOwner);
            }
            catch (Exception ex)
            {
                PLogger.Print.Error("下载选择", ex);
            }
        }
    }
}
