/*
 * Lets the user tick cloud accounts, pick a device, a current range and a comparison range, and
 * download both ranges for the ticked accounts through ReportCommand.DownloadAccountsReport. The
 * download calls back ShowAccounts, which builds one VCompareAccounts per account, keeps them in
 * mRows and shows their CenterCompareHelper fields in the grid; Export hands the same mRows to
 * ReportCommand. The account list lives in mAccounts, which loadAccount, AddAccount and
 * RemoveAccount update on the UI thread through InvokeHelper.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Jwsem.MainSDK.Models;
using Pro.Common;
using Report.ExControls.Controls.Date;
using Report.MainReport.Command;
using Report.MainReport.Common;
using Report.MainReport.Log;
using Report.Model;
using Report.Model.Common;
using Report.Model.CommEnum;
using Report.Model.Config;

namespace Report.MainReport.View.AccountRportControls
{
    /// <summary>
    /// 账户汇总：勾选账户，选择范围与对比范围，批量下载后列出各账户两个范围的数据，并可导出为 CSV
    /// </summary>
    public class AccountReports : UserControl
    {
        #region 成员

        /// <summary>
        /// 页面的权限（由报告界面提供）
        /// </summary>
        public static Func<PermissionConfig> GetPermission;

        /// <summary>
        /// 可勾选的账户
        /// </summary>
        public class AccountCheckItem
        {
            public long AccID { get; set; }
            public string AccName { get; set; }
            public bool IsChecked { get; set; }
        }

        /// <summary>
        /// Backs the ListBox; each item's checkbox writes IsChecked back two-way, so Download reads
        /// the user's ticks straight from here.
        /// </summary>
        private readonly ObservableCollection<AccountCheckItem> mAccounts = new ObservableCollection<AccountCheckItem>();
        private readonly ListBox mAccountList = new ListBox { Width = 200 };
        private readonly ComboBox mDevice = new ComboBox { Width = 100, Margin = new Thickness(0, 0, 5, 0), DisplayMemberPath = "BindableContext", SelectedValuePath = "BindableValue" };
        private readonly CalendarFrame mCurrent = new CalendarFrame { Margin = new Thickness(0, 0, 5, 0) };
        private readonly CalendarFrame mCompared = new CalendarFrame { Margin = new Thickness(0, 0, 5, 0) };
        private readonly DataGrid mGrid = new DataGrid { AutoGenerateColumns = false, IsReadOnly = true, CanUserAddRows = false };
        /// <summary>
        /// Rows of the last finished download; Export uses these rather than the grid, and the list
        /// starts empty, so Export does nothing before a download.
        /// </summary>
        private List<VCompareAccounts> mRows = new List<VCompareAccounts>();

        #endregion

        public AccountReports()
        {
            mAccountList.ItemsSource = mAccounts;
            mAccountList.ItemTemplate = new DataTemplate { VisualTree = CheckTemplate() };
            mDevice.ItemsSource = CommonDataSource.DeviceTypeSource;
            mDevice.SelectedIndex = 0;
            // By default the current range is the seven days ending yesterday (today -7 to -1),
            // and the comparison range is the seven days before it (-14 to -8).
            mCurrent.SelectedStartDate = DateTime.Today.AddDays(-7);
            mCurrent.SelectedEndDate = DateTime.Today.AddDays(-1);
            mCompared.SelectedStartDate = DateTime.Today.AddDays(-14);
            mCompared.SelectedEndDate = DateTime.Today.AddDays(-8);
            List<string> lTitles = CenterCompareHelper.Titles;
            for (int i = 0; i < lTitles.Count; i++)
            {
                // Each column binds to an index of the row list, so column i shows element i of
                // the List<string> that GetContentData returns, in the same order as Titles.
                mGrid.Columns.Add(new DataGridTextColumn { Header = lTitles[i], Binding = new System.Windows.Data.Binding("[" + i + "]") });
            }
            Button lDownload = new Button { Content = "下载", Width = 70, Margin = new Thickness(0, 0, 5, 0) };
            lDownload.Click += Download_Click;
            Button lExport = new Button { Content = "导出", Width = 70 };
            lExport.Click += Export_Click;

            StackPanel lBar = new StackPanel { Orientation = Orientation.Horizontal, Margin = new Thickness(5) };
            lBar.Children.Add(mDevice);
            lBar.Children.Add(new TextBlock { Text = "选择范围", VerticalAlignment = VerticalAlignment.Center, Margin = new Thickness(0, 0, 5, 0) });
            lBar.Children.Add(mCurrent);
            lBar.Children.Add(new TextBlock { Text = "对比范围", VerticalAlignment = VerticalAlignment.Center, Margin = new Thickness(0, 0, 5, 0) });
            lBar.Children.Add(mCompared);
            lBar.Children.Add(lDownload);
            lBar.Children.Add(lExport);
            DockPanel lPanel = new DockPanel();
            DockPanel.SetDock(lBar, Dock.Top);
            DockPanel.SetDock(mAccountList, Dock.Left);
            lPanel.Children.Add(lBar);
            lPanel.Children.Add(mAccountList);
            lPanel.Children.Add(mGrid);
            Content = lPanel;
        }

        private static FrameworkElementFactory CheckTemplate()
        {
            FrameworkElementFactory lCheck = new FrameworkElementFactory(typeof(CheckBox));
            // TwoWay, so ticking the box updates AccountCheckItem.IsChecked.
            lCheck.SetBinding(CheckBox.IsCheckedProperty, new System.Windows.Data.Binding("IsChecked") { Mode = System.Windows.Data.BindingMode.TwoWay });
            lCheck.SetBinding(ContentProperty, new System.Windows.Data.Binding("AccName"));
            return lCheck;
        }

        #region 账户

        /// <summary>
        /// 从宿主的账户列表重新载入云账户，保留已勾选的
        /// </summary>
        public void loadAccount()
        {
            try
            {
                // The host supplies the list through this delegate; when it is unassigned or
                // returns null, the current list is left unchanged.
                Func<List<ResGetAccList>> lGetAccounts = Report.Bll.BLLManager.AccountManager.D_GetAccountList;
                List<ResGetAccList> lAccounts = lGetAccounts == null ? null : lGetAccounts();
                if (lAccounts == null)
                {
                    return;
                }
                InvokeHelper.InvokeOnCheck(this, () =>
                {
                    // Ticked IDs are captured before clearing, so an account that is still present
                    // after the reload stays ticked.
                    List<long> lChecked = mAccounts.Where(a => a.IsChecked).Select(a => a.AccID).ToList();
                    mAccounts.Clear();
                    // Only accounts that have QH360Data with IsCloud equal to 1 are listed.
                    foreach (ResGetAccList lAccount in lAccounts.FindAll(a => a.QH360Data != null && a.QH360Data.IsCloud == 1))
                    {
                        mAccounts.Add(new AccountCheckItem { AccID = lAccount.AccID, AccName = lAccount.AccName, IsChecked = lChecked.Contains(lAccount.AccID) });
                    }
                }, System.Windows.Threading.DispatcherPriority.Normal);
            }
            catch (Exception ex)
            {
                ReportLog.Report.Print.Error("载入账户汇总账户异常：" + ex);
            }
        }

        /// <summary>
        /// 新增账户
        /// </summary>
        public void AddAccount(ResGetAccList aAccount)
        {
            InvokeHelper.InvokeOnCheck(this, () =>
            {
                // A null account, or one whose AccID is already listed, is ignored; new items
                // start unticked.
                if (aAccount != null && !mAccounts.Any(a => a.AccID == aAccount.AccID))
                {
                    mAccounts.Add(new AccountCheckItem { AccID = aAccount.AccID, AccName = aAccount.AccName });
                }
            }, System.Windows.Threading.DispatcherPriority.Normal);
        }

        /// <summary>
        /// 移除账户：各组中的账户ID都移除
        /// </summary>
        public void RemoveAccount(Dictionary<string, List<long>> aAccounts)
        {
            if (aAccounts == null)
            {
                return;
            }
            // All groups are flattened into one ID list and null groups are skipped; the
            // dictionary keys play no part.
            List<long> lIds = aAccounts.Values.Where(v => v != null).SelectMany(v => v).ToList();
            InvokeHelper.InvokeOnCheck(this, () =>
            {
                // ToList snapshots the matches so that removing from mAccounts does not disturb
                // the enumeration.
                foreach (AccountCheckItem lItem in mAccounts.Where(a => lIds.Contains(a.AccID)).ToList())
                {
                    mAccounts.Remove(lItem);
                }
            }, System.Windows.Threading.DispatcherPriority.Normal);
        }

        #endregion

        #region 下载与导出

        private void Download_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Only ticked accounts are sent, as they are at click time.
                List<long> lIds = mAccounts.Where(a => a.IsChecked).Select(a => a.AccID).ToList();
                DateFilter lFilter = new DateFilter
                {
                    CurrentDate = new DateRange { StartDate = mCurrent.SelectedStartDate, EndDate = mCurrent.SelectedEndDate },
                    RefDate = new DateRange { StartDate = mCompared.SelectedStartDate, EndDate = mCompared.SelectedEndDate }
                };
                // SelectedValue is unboxed as int before the enum cast, so the device source's
                // BindableValue must hold an int; ShowAccounts is passed as the completion
                // callback.
                ReportCommand.DownloadAccountsReport(lIds, lFilter, (DeviceType)(int)mDevice.SelectedValue, ShowAccounts);
            }
            catch (Exception ex)
            {
                ReportLog.Report.Print.Error("下载账户汇总异常：" + ex);
            }
        }

        /// <summary>
        /// 下载结束：列出各账户两个范围的数据
        /// </summary>
        private void ShowAccounts(List<ResGetAccList> aAccounts)
        {
            try
            {
                // Rows are ordered by AccID; report data that is missing or is not an
                // AccountReportData reaches VCompareAccounts.Create as null.
                List<VCompareAccounts> lRows = aAccounts.OrderBy(a => a.AccID)
                    .Select(a => VCompareAccounts.Create(a.AccID, a.AccName, a.QH360Data == null ? null : a.QH360Data.ReportData as AccountReportData)).ToList();
                // mRows and the grid are replaced together on the UI thread, so Export writes the
                // rows that are currently shown.
                InvokeHelper.Invoke(this, () =>
                {
                    mRows = lRows;
                    mGrid.ItemsSource = lRows.Select(GetContentData).ToList();
                });
            }
            catch (Exception ex)
            {
                ReportLog.Report.Print.Error("显示账户汇总异常：" + ex);
            }
        }

        private void Export_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Before any download, or after one that returned no accounts, there is nothing to
                // export.
                if (mRows.Count == 0)
                {
                    return;
                }
                ReportCommand.ExportCompareAccountReport(mRows, CenterCompareHelper.Titles);
            }
            catch (Exception ex)
            {
                ReportLog.Report.Print.Error("导出账户汇总异常：" + ex);
            }
        }

        /// <summary>
        /// 账户汇总一行的字段，与标题同序
        /// </summary>
        public static List<string> GetContentData(VCompareAccounts aRow)
        {
            // Delegates to CenterCompareHelper.GetContentData; the grid columns built in the
            // constructor rely on this list matching Titles index for index.
            return CenterCompareHelper.GetContentData(aRow);
        }

        #endregion
    }
}
