/*
 * Turns the toolbar choices into a base report, downloads it, then reads the matching rows from
 * the account's report database into an auto-columned DataGrid. Download_Click builds a
 * BaseReportFileFilter and starts ReportCommand.DownLoadBaseReport. On completion, ShowRows picks
 * the DReport table and GridConfig for the mold and level, runs the select and loads the reader
 * into a DataTable. The filter and grid config behind the displayed rows are kept, so Export_Click
 * can pass the same account, filter, export titles and row IDs to ReportCommand.ExportCommand.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Pro.Common;
using Report.Bll.BReportFactory;
using Report.Bll.ReportDB;
using Report.ExControls.Controls.Date;
using Report.MainReport.Command;
using Report.MainReport.Common;
using Report.MainReport.Config;
using Report.MainReport.Controls;
using Report.MainReport.Log;
using Report.Model.Common;
using Report.Model.CommEnum;
using Report.Model.Config;
using Report.Model.ReportDB;

namespace Report.MainReport.View.BaseReportControls
{
    /// <summary>
    /// 基础报告：选择账户、报表种类、层级、设备、日期与是否按天，下载后显示报表库中的行，并可导出为 CSV
    /// </summary>
    public class BaseReport : UserControl
    {
        #region 成员

        /// <summary>
        /// 页面的权限（由报告界面提供）
        /// </summary>
        public static Func<PermissionConfig> GetPermission;

        /// <summary>
        /// 账户
        /// </summary>
        public readonly AccountSelectComboBox brAccountList = new AccountSelectComboBox { Width = 200, Margin = new Thickness(0, 0, 5, 0) };

        private readonly ComboBox mMold = new ComboBox { Width = 120, Margin = new Thickness(0, 0, 5, 0) };
        private readonly ComboBox mLevel = new ComboBox { Width = 100, Margin = new Thickness(0, 0, 5, 0) };
        private readonly ComboBox mDevice = new ComboBox { Width = 100, Margin = new Thickness(0, 0, 5, 0), DisplayMemberPath = "BindableContext", SelectedValuePath = "BindableValue" };
        private readonly CalendarFrame mDate = new CalendarFrame { Margin = new Thickness(0, 0, 5, 0) };
        private readonly CheckBox mSingleDay = new CheckBox { Content = "按天", VerticalAlignment = VerticalAlignment.Center, Margin = new Thickness(0, 0, 5, 0) };
        private readonly DataGrid mGrid = new DataGrid { AutoGenerateColumns = true, IsReadOnly = true, CanUserAddRows = false };

        /// <summary>
        /// 表格中显示的行所用的条件与列
        /// </summary>
        private BaseReportFileFilter mShownFilter;
        /// <summary>
        /// Set only after a successful load, together with mShownFilter, so Export matches what the
        /// grid shows; both stay null until then.
        /// </summary>
        private GridConfig mShownGrid;

        #endregion

        public BaseReport()
        {
            mMold.ItemsSource = Enum.GetValues(typeof(ReportMold));
            mMold.SelectedIndex = 0;
            // The 账户无计划 level is left out of the choices.
            mLevel.ItemsSource = Enum.GetValues(typeof(BaseReportLevel)).Cast<BaseReportLevel>().Where(l => l != BaseReportLevel.账户无计划).ToList();
            mLevel.SelectedIndex = 0;
            // Level matters only for 业务报表, so it is disabled for other molds; the handler is
            // attached after the initial selection, so it reacts only to later changes.
            mMold.SelectionChanged += (s, e) => mLevel.IsEnabled = (ReportMold)mMold.SelectedItem == ReportMold.业务报表;
            mDevice.ItemsSource = CommonDataSource.DeviceTypeSource;
            mDevice.SelectedIndex = 0;
            // The default range is the seven days ending yesterday.
            mDate.SelectedStartDate = DateTime.Today.AddDays(-7);
            mDate.SelectedEndDate = DateTime.Today.AddDays(-1);
            mDate.EndDate = DateTime.Today;
            Button lDownload = new Button { Content = "下载", Width = 70, Margin = new Thickness(0, 0, 5, 0) };
            lDownload.Click += Download_Click;
            Button lExport = new Button { Content = "导出", Width = 70 };
            lExport.Click += Export_Click;

            StackPanel lBar = new StackPanel { Orientation = Orientation.Horizontal, Margin = new Thickness(5) };
            foreach (UIElement lItem in new UIElement[] { brAccountList, mMold, mLevel, mDevice, mDate, mSingleDay, lDownload, lExport })
            {
                lBar.Children.Add(lItem);
            }
            DockPanel lPanel = new DockPanel();
            DockPanel.SetDock(lBar, Dock.Top);
            lPanel.Children.Add(lBar);
            lPanel.Children.Add(mGrid);
            Content = lPanel;
        }

        #region 下载

        /// <summary>
        /// 当前选择的条件；未选账户时为 null
        /// </summary>
        private BaseReportFileFilter GetFilter()
        {
            // Without a selected account there is no filter, and Download does nothing.
            AccountSelectItem lAccount = brAccountList.SelectedItem;
            if (lAccount == null)
            {
                return null;
            }
            // Level is read even when the mold ignores it, because GetSelectCommand consults it
            // only for 业务报表; the device is unboxed from SelectedValue as an int before the enum
            // cast.
            return new BaseReportFileFilter
            {
                AccountId = lAccount.AccounID,
                AccountName = lAccount.AccountName,
                ReportMold = (ReportMold)mMold.SelectedItem,
                ReportLevel = (BaseReportLevel)mLevel.SelectedItem,
                DeviceType = (DeviceType)(int)mDevice.SelectedValue,
                StartDate = mDate.SelectedStartDate,
                EndDate = mDate.SelectedEndDate,
                IsSingleDay = mSingleDay.IsChecked == true
            };
        }

        private void Download_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                BaseReportFileFilter lFilter = GetFilter();
                if (lFilter == null)
                {
                    return;
                }
                // The callback ignores its command, result, message and data arguments and always
                // reloads the grid from the database on the UI thread.
                ReportCommand.DownLoadBaseReport(lFilter, (aComm, aResult, aMessage, aData) =>
                {
                    InvokeHelper.Invoke(this, () => ShowRows(lFilter));
                });
            }
            catch (Exception ex)
            {
                ReportLog.Report.Print.Error("下载基础报表异常：" + ex);
            }
        }

        /// <summary>
        /// 读出条件下该种报表的行显示在表格中
        /// </summary>
        private void ShowRows(BaseReportFileFilter aFilter)
        {
            try
            {
                DataTable lTable = new DataTable();
                GridConfig lGrid;
                // The database is addressed by type AccountRpt and the account ID as text.
                using (DbConnection lConn = BLLFactory.DBManager.DbCon.GetConn(new DBKey { DBType = EDBType.AccountRpt, Key = aFilter.AccountId.ToString() }))
                {
                    DbCommand lCommand = GetSelectCommand(lConn, aFilter, out lGrid);
                    // An unsupported mold or level gives no command, and the method returns
                    // without touching the grid or the shown state.
                    if (lCommand == null)
                    {
                        return;
                    }
                    // Loading happens inside the using block, while the connection has not yet
                    // been disposed.
                    BAccountRpt.GetDataReader(lCommand, lReader => lTable.Load(lReader));
                }
                mShownFilter = aFilter;
                mShownGrid = lGrid;
                // With AutoGenerateColumns, the grid takes its columns from the DataTable, that
                // is, from the selected GridShowColumns.
                mGrid.ItemsSource = lTable.DefaultView;
            }
            catch (Exception ex)
            {
                ReportLog.Report.Print.Error("显示基础报表异常：" + ex);
            }
        }

        /// <summary>
        /// 种类与层级对应的查询与表格列（与 ReportCommand 的导出相同）
        /// </summary>
        private static DbCommand GetSelectCommand(DbConnection aConn, BaseReportFileFilter aFilter, out GridConfig aGrid)
        {
            switch (aFilter.ReportMold)
            {
                case ReportMold.业务报表:
                    // A level not listed here breaks out and falls through to the null result
                    // below.
                    switch (aFilter.ReportLevel)
                    {
                        case BaseReportLevel.账户级: return Select(BLLFactory.AccountRpt, DataGridConfig.Account, aConn, aFilter, out aGrid);
                        case BaseReportLevel.计划级: return Select(BLLFactory.Plan, DataGridConfig.Plan, aConn, aFilter, out aGrid);
                        case BaseReportLevel.组级: return Select(BLLFactory.Group, DataGridConfig.Group, aConn, aFilter, out aGrid);
                        case BaseReportLevel.关键词级: return Select(BLLFactory.Keyword, DataGridConfig.Keyword, aConn, aFilter, out aGrid);
                        case BaseReportLevel.创意级: return Select(BLLFactory.IdeaRpt, DataGridConfig.Creative, aConn, aFilter, out aGrid);
                        case BaseReportLevel.外链级: return Select(BLLFactory.SublinkRpt, DataGridConfig.Sublink, aConn, aFilter, out aGrid);
                        case BaseReportLevel.蜂窝级: return Select(BLLFactory.FengwuRpt, DataGridConfig.Fengwu, aConn, aFilter, out aGrid);
                    }
                    break;
                case ReportMold.地域报表: return Select(BLLFactory.AccountRegion, DataGridConfig.AccountRegion, aConn, aFilter, out aGrid);
                case ReportMold.城市报表: return Select(BLLFactory.CityReport, DataGridConfig.CityReport, aConn, aFilter, out aGrid);
                case ReportMold.无效点击报表: return Select(BLLFactory.InvalidClick, DataGridConfig.InvalidateReport, aConn, aFilter, out aGrid);
                case ReportMold.关键词搜索词报表: return Select(BLLFactory.SingleQueryword, DataGridConfig.SingleQueryword, aConn, aFilter, out aGrid);
                // 蜂窝报表 uses the same table and columns as the 蜂窝级 business level.
                case ReportMold.蜂窝报表: return Select(BLLFactory.FengwuRpt, DataGridConfig.Fengwu, aConn, aFilter, out aGrid);
            }
            aGrid = null;
            return null;
        }

        private static DbCommand Select<T>(DReport<T> aReport, GridConfig aConfig, DbConnection aConn, BaseReportFileFilter aFilter, out GridConfig aGrid) where T : MReportBase, new()
        {
            aGrid = aConfig;
            // Passes null for the four optional arguments and selects only the grid's display
            // columns.
            return aReport.GetSelectSingleCommand(aConn, aFilter, null, null, null, null, aConfig.GridShowColumns.ToArray());
        }

        #endregion

        #region 导出

        /// <summary>
        /// 导出表格中显示的行：标题为表格的列，ID 为各行对象的 ID
        /// </summary>
        private void Export_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                DataView lView = mGrid.ItemsSource as DataView;
                // If nothing has been shown yet, there is no filter or column set to export with.
                if (lView == null || mShownFilter == null)
                {
                    return;
                }
                // The third shown column (index 2) is read as each row's ID, so the GridConfig
                // must place the ID there.
                string lIdColumn = mShownGrid.GridShowColumns[2];
                // Distinct collapses rows that repeat an ID, such as one object appearing on
                // several rows, so each ID is exported once.
                List<long> lIDs = lView.Cast<DataRowView>().Select(r => MyConvert.ToLong(r[lIdColumn])).Distinct().ToList();
                ReportCommand.ExportCommand(new DBKey { DBType = EDBType.AccountRpt, Key = mShownFilter.AccountId.ToString() },
                    mShownGrid.ExportTitles, lIDs, mShownFilter);
            }
            catch (Exception ex)
            {
                ReportLog.Report.Print.Error("导出基础报表异常：" + ex);
            }
        }

        #endregion
    }
}
