/*
 * Builds a code-only dialog where the user picks last week, last month or a custom range plus a
 * device type, then starts a background report job for the given account and output type. The
 * constructor enables the range choices from PermissionConfig. Create_Click turns the choice into
 * a ReportFileFilter. StartReport gets a new file record from BReportDocument, raises AddFileEvent
 * with it, forwards the job's progress and completion through this window's events and queues the
 * job on the thread pool. Handlers must be attached before the user presses create, since the job
 * starts then.
 */
using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Pro.ExControls.Windows;
using Report.Bll.Export;
using Report.ExControls.Controls.Date;
using Report.MainReport.Common;
using Report.MainReport.Log;
using Report.MainReport.Model;
using Report.MainReport.View;
using Report.Model.Common;
using Report.Model.CommEnum;
using Report.Model.Config;
using Report.Model.MReportClient;

namespace Report.MainReport.Windows
{
    /// <summary>
    /// 生成报告：选择范围（周报、月报、自定义，按权限）与设备，记下报告文件后在后台生成 PPT/PDF/Excel
    /// </summary>
    public class CreateReportWindow : PopupWindow
    {
        #region 成员

        /// <summary>
        /// aValue is a percentage already derived in StartReport, aTotal is the job's raw total,
        /// and aState is the TaskMate whose TaskUuid identifies the job.
        /// </summary>
        public delegate void ReportValueChangedHandler(TaskCommand aComm, double aValue, double aTotal, object aState);

        public delegate void ReportFinishedHandler(TaskCommand aComm, bool aResult);

        /// <summary>
        /// 生成进度（0-100）
        /// </summary>
        public event ReportValueChangedHandler ReportValueChanged;

        /// <summary>
        /// 生成结束：true 完成，false 取消或失败
        /// </summary>
        public event ReportFinishedHandler ReportFinished;

        /// <summary>
        /// 新的报告文件（生成中）
        /// </summary>
        public event Action<MReportFile> AddFileEvent;

        /// <summary>
        /// 打开本窗口的报告界面
        /// </summary>
        public ReportListManage aMainControl;

        private readonly MoudleAccountViewModel mAccount;
        private readonly FileExtension mType;
        private readonly RadioButton mWeek = new RadioButton { Content = "周报（上周）", Margin = new Thickness(0, 0, 0, 5) };
        private readonly RadioButton mMonth = new RadioButton { Content = "月报（上月）", Margin = new Thickness(0, 0, 0, 5) };
        private readonly RadioButton mCustom = new RadioButton { Content = "自定义", Margin = new Thickness(0, 0, 0, 5) };
        private readonly CalendarFrame mDate = new CalendarFrame { Margin = new Thickness(0, 0, 0, 5) };
        /// <summary>
        /// The selected item's BindableValue must be a boxed int, because Create_Click unboxes
        /// SelectedValue with (int) before casting it to DeviceType.
        /// </summary>
        private readonly ComboBox mDevice = new ComboBox { Width = 100, HorizontalAlignment = HorizontalAlignment.Left, Margin = new Thickness(0, 0, 0, 10), DisplayMemberPath = "BindableContext", SelectedValuePath = "BindableValue" };

        #endregion

        public CreateReportWindow(MoudleAccountViewModel aAccount, FileExtension aType, PermissionConfig aPermission)
        {
            mAccount = aAccount;
            mType = aType;
            Title = "生成" + aType.ToString().ToUpper() + "报告";
            SizeToContent = SizeToContent.WidthAndHeight;
            ResizeMode = ResizeMode.NoResize;
            // 未载入权限时不限制范围
            mWeek.IsEnabled = aPermission == null || aPermission.IsShowWeek;
            mMonth.IsEnabled = aPermission == null || aPermission.IsShowMonth;
            mCustom.IsEnabled = aPermission == null || aPermission.IsShowCustom;
            // Checks the first enabled choice in the order week, month, custom. If permission
            // disables all three, nothing is checked and the create button starts disabled, so
            // Create_Click never runs its custom fallback with no choice made.
            RadioButton lFirst = mWeek.IsEnabled ? mWeek : mMonth.IsEnabled ? mMonth : mCustom.IsEnabled ? mCustom : null;
            if (lFirst != null)
            {
                lFirst.IsChecked = true;
            }
            // The custom range defaults to the seven days ending yesterday, from seven days ago
            // through yesterday, both included.
            mDate.SelectedStartDate = DateTime.Today.AddDays(-7);
            mDate.SelectedEndDate = DateTime.Today.AddDays(-1);
            mDate.EndDate = DateTime.Today;
            mDevice.ItemsSource = CommonDataSource.DeviceTypeSource;
            mDevice.SelectedIndex = 0;

            Button lCreate = new Button { Content = "生成", Width = 80, Margin = new Thickness(0, 0, 5, 0), IsDefault = true, IsEnabled = lFirst != null };
            lCreate.Click += Create_Click;
            Button lCancel = new Button { Content = "取消", Width = 80, IsCancel = true };
            StackPanel lButtons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            lButtons.Children.Add(lCreate);
            lButtons.Children.Add(lCancel);
            StackPanel lPanel = new StackPanel { Margin = new Thickness(15) };
            // A null account shows an empty name here, and Create_Click then refuses to start and
            // asks for an account.
            lPanel.Children.Add(new TextBlock { Text = "账户：" + (aAccount == null ? string.Empty : aAccount.VAccountName), Margin = new Thickness(0, 0, 0, 10) });
            foreach (UIElement lItem in new UIElement[] { mWeek, mMonth, mCustom, mDate, mDevice, lButtons })
            {
                lPanel.Children.Add(lItem);
            }
            Content = lPanel;
        }

        #region 生成

        private void Create_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (mAccount == null)
                {
                    MessageDialog.Show("请先选择账户！", R.lang_ts);
                    return;
                }
                DateTime lToday = DateTime.Today;
                DateTime lStart, lEnd;
                ReportCatagory lCatagory;
                if (mWeek.IsChecked == true)
                {
                    // ((int)DayOfWeek + 6) % 7 counts the days since Monday (Monday 0, Sunday 6).
                    // Subtracting it reaches this week's Monday, and subtracting 7 more reaches
                    // last week's. On a Wednesday that is 2 + 7 = 9 days back, and the range ends
                    // 6 days later on last Sunday.
                    lStart = lToday.AddDays(-(((int)lToday.DayOfWeek + 6) % 7) - 7);
                    lEnd = lStart.AddDays(6);
                    lCatagory = ReportCatagory.Week;
                }
                else if (mMonth.IsChecked == true)
                {
                    // Steps back one month from the first of the current month, so in month 1 the
                    // range is the previous year's December. The end is the day before the first
                    // of the current month, which covers 28 to 31 days.
                    lStart = new DateTime(lToday.Year, lToday.Month, 1).AddMonths(-1);
                    lEnd = lStart.AddMonths(1).AddDays(-1);
                    lCatagory = ReportCatagory.Month;
                }
                else
                {
                    lStart = mDate.SelectedStartDate;
                    lEnd = mDate.SelectedEndDate;
                    lCatagory = ReportCatagory.Custom;
                }
                ReportFileFilter lFilter = new ReportFileFilter
                {
                    AccountId = mAccount.VAccountID,
                    DeviceType = (DeviceType)(int)mDevice.SelectedValue,
                    StartDate = lStart,
                    EndDate = lEnd,
                    ReportType = lCatagory
                };
                // Close runs only after StartReport returns. If anything throws, the error is
                // logged and the dialog stays open so the user can try again.
                StartReport(lFilter);
                Close();
            }
            catch (Exception ex)
            {
                ReportLog.Report.Print.Error("生成报告异常：" + ex);
            }
        }

        /// <summary>
        /// 记下“生成中”的报告文件，再在后台线程生成；任务参数为 { 报告文件库的 DBKey, TaskMate, 条件, 类型 }
        /// </summary>
        private void StartReport(ReportFileFilter aFilter)
        {
            DBKey lFileKey = new DBKey { DBType = EDBType.R_ReportFile, Key = aFilter.AccountId.ToString() };
            // "N" formats the GUID as 32 hex digits without hyphens. Per TaskMate, this id is also
            // the report file's FileUuid.
            TaskMate lMate = new TaskMate { TaskUuid = Guid.NewGuid().ToString("N") };
            string lFileName = mAccount.VAccountName + "_" + aFilter.StartDate.ToString("yyyyMMdd") + "-" + aFilter.EndDate.ToString("yyyyMMdd");
            MReportFile lFile = BReportDocument.NewReportFile(lFileKey, lMate, aFilter, mType, lFileName);
            // AddFileEvent fires before the job is queued, so listeners can show the in-progress
            // file before any progress arrives.
            if (AddFileEvent != null)
            {
                AddFileEvent(lFile);
            }
            TaskCommand lComm = new TaskCommand(lFileKey, Title, BReportDocument.CreateReport_WorkEvent, ETaskType.ReportCommand, true);
            lComm.ProgressEvent += (aComm, aValue, aTotal) =>
            {
                if (ReportValueChanged != null)
                {
                    // Converts the raw count to a percentage: 30 of 120 gives 25. A total of 0
                    // reports 0 instead of dividing by zero.
                    ReportValueChanged(aComm, aTotal > 0 ? aValue * 100.0 / aTotal : 0, aTotal, lMate);
                }
            };
            lComm.CompleteEvent += (aComm, aResult, aMessage, aData) =>
            {
                if (ReportFinished != null)
                {
                    // Any result not equal to true, such as cancellation or failure, reaches
                    // listeners as false.
                    ReportFinished(aComm, aResult == true);
                }
            };
            // Start is queued to a thread-pool thread, so this method returns at once and
            // Create_Click can close the dialog.
            ThreadPool.QueueUserWorkItem(s => lComm.Start(lFileKey, lMate, aFilter, mType));
        }

        #endregion
    }
}
