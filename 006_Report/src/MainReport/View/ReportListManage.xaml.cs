using Editor.Domain.Common;
using Report.Model.Common;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Report.MainReport.Controls;
using Report.MainReport.Log;
using Report.MainReport.Manage;
using Report.MainReport.Model;
using Report.MainReport.View.AccountRportControls;
using Report.MainReport.View.BaseReportControls;
using Report.MainReport.Windows;
using Report.Model;
using Report.Model.CommEnum;
using Report.Model.MReportClient;
using Report.Bll.BCommons;
using Report.Bll.BReportClient;
using Editor.Domain.SQL.Model;
using Editor.Domain.SQL.Enum;
using Editor.Domain.CommEnum;
using Pro.Common;
using Report.Model.Config;
using Report.MainReport.Command;
using Report.Model.Log;
using Report.ExControls.Windows;

namespace Report.MainReport.View
{
    /// <summary>
    /// ReportListManage.xaml 的交互逻辑
    /// </summary>
    public partial class ReportListManage : UserControl
    {
        #region 成员属性

        /// <summary>
        /// 当前权限配置
        /// </summary>
        internal PermissionConfig Permission = null;

        /// <summary>
        /// 当前选择账户
        /// </summary>
        private MoudleAccountViewModel selectedAccount = null;
        /// <summary>
        /// 当前账户ComBox中选择账户
        /// </summary>
        private MoudleAccountViewModel cbSelAccount = null;
        /// <summary>
        /// 当前选中的设备类型
        /// </summary>
        private int curDevicesType;
        /// <summary>
        /// 当前加载状态
        /// </summary>
        private bool isLoad = false;
        /// <summary>
        /// 账户列表
        /// </summary>
        private ObservableCollection<MoudleAccountViewModel> accountList = new ObservableCollection<MoudleAccountViewModel>();
        /// <summary>
        /// 报告列表
        /// </summary>
        private ObservableCollection<VReportFileNew> reportList = new ObservableCollection<VReportFileNew>();
        /// <summary>
        /// 是否初次进入
        /// </summary>
        private bool IsEnter = false;
        private MoudleAccountViewModel gaiLanAccount;
        /// <summary>
        /// gailan选中账户
        /// </summary>
        private MoudleAccountViewModel GaiLanSelectAccount = null;

        /// <summary>
        /// 当前时间戳
        /// </summary>
        private long curLoadTempTag = 0;
        /// <summary>
        /// gailan开始时间
        /// </summary>
        private DateTime gailanStartTime = DateTime.Now;
        /// <summary>
        /// gailan结束时间
        /// </summary>
        private DateTime gailanEndTime = DateTime.Now;

        #endregion

        #region 构造函数

        /// <summary>
        /// 构造
        /// </summary>
        public ReportListManage()
        {
            // InitializeComponent must run first, because every handler attached below belongs to
            // a control created by the XAML.
            InitializeComponent();
            // Data loading waits for Loaded instead of running here; the handler guards with
            // isLoad because WPF raises Loaded again each time the control re-enters the visual
            // tree.
            this.Loaded += ExtensionPageReport_Loaded;
            // All three create buttons share one handler, which tells them apart by each button's
            // Tag ("ppt", "pdf" or "excel").
            Button_CreatePPTReport.Click += Button_CreateReport_Click;
            Button_CreatePDFReport.Click += Button_CreateReport_Click;
            Button_CreateExcelReport.Click += Button_CreateReport_Click;
            Button_OpenReport.Click += Button_OpenReport_Click;
            Button_OpenFolder.Click += Button_OpenFolder_Click;
            Button_DeleteReport.Click += Button_DeleteReport_Click;
            Button_Update.Click += Button_Update_Click;
            // Closing the file-name filter reloads the whole report list of the current management
            // account from the database.
            FileFilter.FilterTextCloseEvent += fileFilter_FilterTextCloseEvent;
            // Click covers user toggles, while Checked and Unchecked also fire when code sets
            // IsChecked, as ResetCheckedAll and the row handlers do, so a programmatic change
            // still updates every row's ProSelected.
            CheckedAll.Click += checkedAll_Click;
            CheckedAll.Checked += checkedAll_Checked;
            CheckedAll.Unchecked += checkedAll_UnChecked;
            // These two selectors expose SelectionChanged as an assignable delegate that receives
            // an account id, so = replaces any earlier handler rather than adding one.
            Gailan_AccountSelect.SelectionChanged = Gailan_AccountSelect_SelectionChanged;
            cbAccountList.SelectionChanged = cbAccountList_SelectionChanged;
            ListView_Report.SelectionChanged += ListView_Report_SelectionChanged;
            cbReportType.SelectionChanged += cbReportType_SelectionChanged;
            cbDeviceType.SelectionChanged += cbDeviceType_SelectionChanged;
            cbDeviceType_GaiLan.SelectionChanged += cbDeviceType_Base_SelectionChanged;
            dp_ReportDateRange.SelectedDateChanged += dp_Manage_SelectedDateChanged;
            dp_Gailan_Date.SelectedDateChanged += dp_Report_SelectedDateChanged;
            // MainManager keeps single delegate slots, so assigning them makes this instance the
            // receiver of ad notices, added and removed accounts and token refreshes; another
            // instance assigning them later would take them over.
            MainManager.SendReportNotice = SendReportNotice;
            MainManager.OnAccountListCallback = OnAddAccount;
            MainManager.OnRefreshToken = RefreshPermissionConfig;
            MainManager.D_OnRemoveAccount = OnRemoveAccounts;
            MainManager.OnRemoveAccountReport = OnRemoveAccountReport;
            // The tab handler only records a tracking event on the first visit to one of the
            // report tabs.
            TabControl_Report.SelectionChanged += TabControl_Report_SelectionChanged;
            // The three plan buttons all jump to the same tab through Button_OpenPlan_Click.
            Button_PDF.Click += Button_OpenPlan_Click;
            Button_PPT.Click += Button_OpenPlan_Click;
            Button_Excel.Click += Button_OpenPlan_Click;

            // Child views ask for permissions through this delegate when they need them, so they
            // always get the PermissionConfig that LoadPermission built most recently instead of a
            // value captured now.
            BaseReport.GetPermission = GetPermission;
            AccountReports.GetPermission = GetPermission;
            // Runs last: it binds reportList to the ListView and starts the thread that fills the
            // combo boxes and date pickers.
            InitListView();
        }
        #endregion

        #region 页面加载
        /// <summary>
        /// 页面首次加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ExtensionPageReport_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // isLoad is set before any work, so if loading throws, the error is logged and the
                // next Loaded does not try again.
                if (!isLoad)
                {
                    isLoad = true;
                    // LoadAccountData comes first because it fills accountList and selects the
                    // saved account in each selector; RefreshReportList returns without loading
                    // while cbSelAccount, which only cbAccountList_SelectionChanged sets, is still
                    // null.
                    LoadAccountData();
                    LoadPermission();
                    RefreshReportList();
                    // The ad panel's visibility depends on the saved create-report flag read
                    // through GetCreateReportFlag.
                    LoadRightADImage();
                }
            }
            catch (Exception ex)
            {
                ReportLog.Report.Print.Error("页面加载异常：" + ex);
            }
        }
        #endregion

        #region gailan_事件

        /// <summary>
        /// 账户列表财经表账户选择事件
        /// </summary>
        /// <param name="obj"></param>
        private void Gailan_AccountSelect_SelectionChanged(long obj)
        {
            try
            {
                // Tracking ids and texts are passed through unchanged; the same pattern is used by
                // every tracking call in this page.
                Jwsem.Tracking.TrackingManager.ClickV2(Jwsem.Tracking.model.EModuleCodeV2.QH360_ReportView,
                                                        1002000L, "用户体验改进计划-切换账户");
                // The account is resolved from SelectedItem.AccounID against accountList rather
                // than from the id argument.
                if (Gailan_AccountSelect.SelectedItem != null)
                {
                    // Charts are cleared before the new loads are queued so values of the previous
                    // account do not stay on screen while the pool items run.
                    ClearChartData();
                    // First throws InvalidOperationException when no entry of accountList has that
                    // id; the catch below logs it and the charts stay cleared.
                    selectedAccount = accountList.First(a => a.VAccountID == Gailan_AccountSelect.SelectedItem.AccounID);
                    if (selectedAccount == null)
                    {
                        return;
                    }
                    //加载信息
                    LoadReportListByTag(GetReportQueryParameter());
                    // Sets the title for the account resolved above, after LoadReportListByTag has
                    // queued the chart loads.
                    MyAccountTotal.SetAccountTitle(selectedAccount);
                }
            }
            catch (Exception ex)
            {
                ReportLog.Report.Print.Error("选中账户错误：" + ex);
            }
        }
        /// <summary>
        /// 修改查询日期
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dp_Report_SelectedDateChanged(object sender, RoutedEventArgs e)
        {
            // A new date range on the overview tab reloads every chart with the current account
            // and device type.
            Jwsem.Tracking.TrackingManager.ClickV2(Jwsem.Tracking.model.EModuleCodeV2.QH360_ReportView,
                                                        1003000L, "用户体验改进计划-更改查询日期");
            // GetReportQueryParameter returns null when selectedAccount is still null or the
            // device combo has no value, and each loader called by LoadReportListByTag then
            // returns early, leaving only the title update.
            LoadReportListByTag(GetReportQueryParameter());
        }
        /// <summary>
        /// 切换设备类型下拉框
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbDeviceType_Base_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // Both selections are required because the query reads the selected account and
                // the device value; this also covers the SelectedIndex change made by
                // LoadReportType before any account is chosen.
                if (Gailan_AccountSelect.SelectedItem != null && cbDeviceType_GaiLan.SelectedItem != null)
                {
                    ClearChartData();
                    // SelectedValue holds the BindableValue of the chosen item as a boxed int; the
                    // query built below reads the combo again rather than this field.
                    curDevicesType = (int)cbDeviceType_GaiLan.SelectedValue;

                    LoadReportListByTag(GetReportQueryParameter());
                }
            }
            catch (Exception ex)
            {
                ReportLog.Report.Print.Error("选中账户错误：" + ex);
            }
        }
        #endregion

        #region Manage报告事件

        /// <summary>
        /// 报告列表查询日期改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dp_Manage_SelectedDateChanged(object sender, RoutedEventArgs e)
        {
            // Nothing is searched until an account has been chosen in cbAccountList, which also
            // covers the combo changes raised while the page is still loading.
            if (cbSelAccount == null)
            {
                return;
            }
            // SearchReport receives the report-file database key of the account and
            // FillData_ReportManage as the callback that replaces reportList, with the filter
            // adding device type, date range and report type.
            ReportCommand.SearchReport(new DBKey()
            {
                DBType = EDBType.R_ReportFile,
                Key = cbSelAccount.VAccountID.ToString()
            }, FillData_ReportManage, GetReportQueryParameter_Manage());
        }
        /// <summary>
        /// 报告列表账户选择事件
        /// </summary>
        /// <param name="obj"></param>
        private void cbAccountList_SelectionChanged(long obj)
        {
            try
            {
                // The handler runs for each selection change; a cleared selection leaves
                // cbSelAccount and the list as they were.
                if (cbAccountList.SelectedItem != null)
                {
                    ClearChartData();
                    // As in the overview handler, First throws when the id is not in accountList
                    // and the catch logs it.
                    cbSelAccount = accountList.First(a => a.VAccountID == cbAccountList.SelectedItem.AccounID);
                    if (cbSelAccount == null)
                    {
                        return;
                    }
                    // The title control is shared with the overview tab, so choosing a management
                    // account also changes the account shown there.
                    MyAccountTotal.SetAccountTitle(cbSelAccount);
                    if (cbSelAccount != null)
                    {
                        // The search is keyed by the account's database and filtered by the combos
                        // and date range read in GetReportQueryParameter_Manage.
                        ReportCommand.SearchReport(new DBKey()
                        {
                            DBType = EDBType.R_ReportFile,
                            Key = cbSelAccount.VAccountID.ToString()
                        }, FillData_ReportManage, GetReportQueryParameter_Manage());
                        // After a new search the file-name filter text is cleared and CheckedAll
                        // is reset; setting IsChecked to false raises Unchecked, which clears
                        // ProSelected on whatever rows reportList holds at that moment.
                        ClearReportName();
                        ResetCheckedAll();
                    }
                }
            }
            catch (Exception ex)
            {
                ReportLog.Report.Print.Error("ManageList_SelectionChanged" + ex);
            }
        }
        /// <summary>
        /// 报告列表探测设备类型改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbDeviceType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Searches again as a date change does.
            dp_Manage_SelectedDateChanged(sender, e);
        }
        /// <summary>
        /// 报告列表报告类型改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbReportType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Searches again as a date change does.
            dp_Manage_SelectedDateChanged(sender, e);
        }
        /// <summary>
        /// 打开计划菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_OpenPlan_Click(object sender, RoutedEventArgs e)
        {
            // Index 1 is the second TabItem in XAML order, so reordering the tabs changes which
            // tab these three buttons open.
            this.TabControl_Report.SelectedIndex = 1;
        }
        /// <summary>
        /// 报告类型
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TabControl_Report_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // SelectionChanged can arrive with no added items, for example when a selection is
                // only removed, and that case is skipped.
                if (e.AddedItems.Count > 0)
                {
                    // 计划查看页切换
                    TabItem tabSelected = e.AddedItems[0] as TabItem;
                    // SelectionChanged is a bubbling routed event, so selectors nested inside the
                    // tabs can reach this handler too; their added items are not TabItem, the cast
                    // gives null and they are ignored.
                    if (tabSelected != null)
                    {
                        switch (tabSelected.Name)
                        {
                            case "Tab_ReportView":
                                // IsEnter is shared by all four cases, so only the first of these
                                // tabs to be selected sends a tracking event; opening
                                // Tab_ReportManage first sends its Show event, and a later switch
                                // to Tab_ReportBase sends nothing.
                                if (!IsEnter)
                                {
                                    IsEnter = true;
                                    Jwsem.Tracking.TrackingManager.ClickV2(Jwsem.Tracking.model.EModuleCodeV2.QH360_ReportView, 1001000L, "准点送-查看报告");
                                }
                                break;
                            case "Tab_ReportManage":
                                if (!IsEnter)
                                {
                                    IsEnter = true;
                                    // This tab reports through Show with the EModuleCode module,
                                    // while the other tabs use ClickV2 with EModuleCodeV2.
                                    Jwsem.Tracking.TrackingManager.Show(Jwsem.Tracking.model.EModuleCode.RPT_REPORT_MANAGER,
                                        3L, "报告管理标签页面打开量");
                                }
                                break;
                            case "Tab_ReportBase":
                                if (!IsEnter)
                                {
                                    IsEnter = true;
                                    Jwsem.Tracking.TrackingManager.ClickV2(Jwsem.Tracking.model.EModuleCodeV2.QH360_ReportView,
                                        2001000L, "用户体验改进计划-访问基础报告");
                                }
                                break;
                            case "Tab_AccountReport":
                                if (IsEnter == false)
                                {
                                    IsEnter = true;
                                    Jwsem.Tracking.TrackingManager.ClickV2(Jwsem.Tracking.model.EModuleCodeV2.QH360_ReportView,
                                        3001000L, "用户体验改进计划-访问账户汇总");
                                }
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error("报告Tab切换异常！", ex);
            }
        }
        #endregion

        #region 账户变更回调
        /// <summary>
        /// 新增账户
        /// </summary>
        /// <param name="account"></param>
        private void OnAddAccount(Jwsem.MainSDK.Models.ResGetAccList account)
        {
            try
            {
                // A null account is ignored and an id already present in accountList is skipped,
                // so repeated callbacks for one account add it once.
                if (account != null)
                {
                    if (accountList.FirstOrDefault(a => a.VAccountID == account.AccID) != null)
                    {
                        return;
                    }
                    // The new entry carries the login name, account name and id from the callback
                    // record.
                    MoudleAccountViewModel newAccount = new MoudleAccountViewModel();
                    newAccount.LoginName = account.LName;
                    newAccount.VAccountName = account.AccName;
                    newAccount.VAccountID = account.AccID;
                    accountList.Add(newAccount);
                    // Selection is decided on a pool thread because it reads the saved setting
                    // first; the selector changes themselves are dispatched to the UI inside
                    // SelectNewAccount.
                    System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(SelectNewAccount), newAccount);
                    // The account-summary view is told about the account separately from the
                    // selectors.
                    AccountReport.AddAccount(account);
                }
            }
            catch (Exception ex)
            {
                ReportLog.Report.Print.Error("新增账户异常" + ex);
            }
        }
        /// <summary>
        /// 新增账户后按配置选中账户
        /// </summary>
        /// <param name="state">新增账户</param>
        private void SelectNewAccount(object state)
        {
            try
            {
                // The state is the MoudleAccountViewModel queued by OnAddAccount.
                if (state == null)
                {
                    return;
                }
                MoudleAccountViewModel newAccount = state as MoudleAccountViewModel;
                // -1 is treated as no saved selection and nothing is selected; with a saved id of
                // 42, a new account 42 is selected in all three selectors, while a new account 50
                // makes all three select accountList[0].
                long configUid = ReportSettingManager.LoadIsSelectSetting();
                if (configUid != -1)
                {
                    // The selectors are changed inside the InvokeOnCheck delegate, because this
                    // method runs on a pool thread.
                    InvokeHelper.InvokeOnCheck(Application.Current, () =>
                    {
                        if (configUid == newAccount.VAccountID)
                        {
                            Gailan_AccountSelect.ToSelect(newAccount);
                            cbAccountList.ToSelect(newAccount);
                            BaseReport.brAccountList.ToSelect(newAccount);
                        }
                        else if (accountList != null && accountList.Count > 0)
                        {
                            Gailan_AccountSelect.ToSelect(accountList[0]);
                            cbAccountList.ToSelect(accountList[0]);
                            BaseReport.brAccountList.ToSelect(accountList[0]);
                        }
                    }, DispatcherPriority.Normal);
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// 移除账户
        /// </summary>
        /// <param name="accountIds">账户ID集合</param>
        private void OnRemoveAccounts(List<long> accountIds)
        {
            try
            {
                // An id that is not in the list is skipped; the ids after it are still removed.
                foreach (long id in accountIds)
                {
                    // Lookup is by VAccountID; duplicate ids in accountIds find nothing the second
                    // time once the first removal has run.
                    MoudleAccountViewModel existItem = accountList.FirstOrDefault(a => a.VAccountID == id);
                    if (existItem == null)
                    {
                        continue;
                    }
                    // The removal is handed to InvokeOnCheck with cbAccountList rather than done
                    // on the calling thread, and the reselection is queued separately, reading
                    // accountList again when it runs.
                    InvokeHelper.InvokeOnCheck(cbAccountList, () => { accountList.Remove(existItem); }, DispatcherPriority.Normal);
                    System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(ClearDeletedSelection), id);
                }
                // The account-summary view reloads its accounts once, after every id has been
                // handled.
                AccountReport.loadAccount();
            }
            catch (Exception ex)
            {
                ReportLog.Report.Print.Error("移除账户异常" + ex);
            }
        }
        /// <summary>
        /// 被移除账户处于选中状态时重新选择
        /// </summary>
        /// <param name="state">被移除账户ID</param>
        private void ClearDeletedSelection(object state)
        {
            // The id arrives boxed as the pool-item state and is converted with MyConvert.ToLong.
            long deleteId = Pro.Common.MyConvert.ToLong(state);
            InvokeHelper.InvokeOnCheck(Application.Current, () =>
            {
                // Each of the three selectors is checked on its own, so only those currently
                // showing the removed id change.
                if (Gailan_AccountSelect.SelectedItem != null && Gailan_AccountSelect.SelectedItem.AccounID == deleteId)
                {
                    // A selector showing the removed account moves to the first remaining account;
                    // when none remain it is cleared and the charts are emptied.
                    if (accountList != null && accountList.Count > 0)
                    {
                        Gailan_AccountSelect.ToSelect(accountList[0]);
                    }
                    else
                    {
                        Gailan_AccountSelect.ToClear();
                        ClearChartData();
                    }
                }
                // Same rule for the management selector.
                if (cbAccountList.SelectedItem != null && cbAccountList.SelectedItem.AccounID == deleteId)
                {
                    if (accountList != null && accountList.Count > 0)
                    {
                        cbAccountList.ToSelect(accountList[0]);
                    }
                    else
                    {
                        cbAccountList.ToClear();
                        ClearChartData();
                    }
                }
                // Same rule for the selector of the base-report view.
                if (BaseReport.brAccountList.SelectedItem != null && BaseReport.brAccountList.SelectedItem.AccounID == deleteId)
                {
                    if (accountList != null && accountList.Count > 0)
                    {
                        BaseReport.brAccountList.ToSelect(accountList[0]);
                    }
                    else
                    {
                        BaseReport.brAccountList.ToClear();
                        ClearChartData();
                    }
                }
            }, DispatcherPriority.Normal);
        }
        /// <summary>
        /// 账户汇总中移除账户
        /// </summary>
        /// <param name="accounts"></param>
        private void OnRemoveAccountReport(Dictionary<string, List<long>> accounts)
        {
            try
            {
                // The dictionary is passed on unchanged; any exception from the summary view is
                // logged here.
                AccountReport.RemoveAccount(accounts);
            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error("账户汇总移除账户异常", ex);
            }
        }
        #endregion

        #region ReportList

        #region 添加文件到显示列表/AddFileToListView
        /// <summary>
        /// 添加文件到显示列表
        /// </summary>
        public void AddFileToListView(VReportFileNew reportFile)
        {
            try
            {
                // Null rows are ignored.
                if (reportFile == null)
                {
                    return;
                }
                // Contains compares with VReportFileNew's Equals, which is reference equality
                // unless that type overrides it.
                if (!reportList.Contains(reportFile))
                {
                    reportList.Add(reportFile);
                }
            }
            catch (Exception ex)
            {
                ReportLog.Report.Print.Error("添加文件到显示列表" + ex);
            }
        }
        #endregion

        #region FillData方法

        /// <summary>
        /// 填充数据
        /// </summary>
        /// <param name="list">报告列表</param>
        private void FillData_ReportManage(List<MReportFile> list, ReportFileFilter filter)
        {
            // The callback replaces the list contents rather than merging, so rows removed with
            // RemoveFileNameList_Btn reappear after the next search.
            ClearReportList();
            if (list != null)
            {
                // A null list leaves the list empty after the clear above.
                foreach (var item in list)
                {
                    VReportFileNew report = new VReportFileNew();
                    // Each database record is wrapped in a new VReportFileNew through Copy before
                    // being shown.
                    report.Copy(item);
                    reportList.Add(report);
                }
            }
        }
        #endregion
        #region 获取查询条件
        /// <summary>
        /// 获取查询条件
        /// </summary>
        private ReportFileFilter GetReportQueryParameter_Manage()
        {
            // Any exception while reading the controls gives null; for example a null cbSelAccount
            // or an empty combo value, since unboxing null to int throws.
            try
            {
                // SelectedValue is unboxed to int and then cast to the enum, so a value that is
                // not a boxed int also ends in the catch.
                return new ReportFileFilter()
                {
                    AccountId = cbSelAccount.VAccountID,
                    DeviceType = (DeviceType)(int)cbDeviceType.SelectedValue,
                    StartDate = dp_ReportDateRange.SelectedStartDate,
                    EndDate = dp_ReportDateRange.SelectedEndDate,
                    ReportType = (ReportCatagory)(int)cbReportType.SelectedValue,
                };

            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// 获取查询条件
        /// </summary>
        private ReportFileFilter GetReportQueryParameter()
        {
            // Like the management query but built from selectedAccount and the overview controls,
            // and without a report type.
            try
            {
                // Callers pass the result straight to loaders that return when it is null.
                return new ReportFileFilter()
                {
                    AccountId = selectedAccount.VAccountID,
                    DeviceType = (DeviceType)(int)cbDeviceType_GaiLan.SelectedValue,
                    StartDate = dp_Gailan_Date.SelectedStartDate,
                    EndDate = dp_Gailan_Date.SelectedEndDate,
                };
            }
            catch (Exception)
            {
                return null;
            }
        }
        #endregion
        #region 一键更新

        /// <summary>
        /// 一键更新在线数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Update_Click(object sender, RoutedEventArgs e)
        {
            // The tracking click is sent before any check, so it is recorded even when the update
            // does not start.
            Jwsem.Tracking.TrackingManager.ClickV2(Jwsem.Tracking.model.EModuleCodeV2.QH360_ReportView,
                                                        1004000L, "用户体验改进计划-一键更新");
            // GeneralCheck gates the update; when it fails nothing is downloaded.
            if (!CheckManager.GeneralCheck())
            {
                return;
            }
            MoudleAccountViewModel account = null;
            // An overview account must be selected; without one the method returns.
            if (Gailan_AccountSelect.SelectedItem != null)
            {
                // First throws if the selected id is no longer in accountList; that exception is
                // not caught here.
                account = accountList.First(a => a.VAccountID == Gailan_AccountSelect.SelectedItem.AccounID);
                // The login check for the account is made with true as its second argument.
                var result = Bll.BLLManager.AccountManager.CheckClientLoginStatus(account.VAccountID, true);
                // Only the DataUpdate and DataNormal login results let the download start; every
                // other result returns quietly.
                if (!(result.ResultType == Pro.PlatformQH360.LoginResultType.DataUpdate || result.ResultType == Pro.PlatformQH360.LoginResultType.DataNormal))
                {
                    return;
                }
            }
            else
            {
                return;
            }
            // The filter travels in the task parameters, and DownCompleteEvent reads it back as
            // Params[0]; the two true flags are passed as given.
            ReportCommand.DownLoadOnlineReport(GetReportQueryParameter(), DownCompleteEvent, true, true);
            // MainManager is told which account was updated after the download has been queued.
            MainManager.ToSelectAccount(account.VAccountID);
        }

        /// <summary>
        /// 在线数据下载完成
        /// </summary>
        /// <param name="taskCommand"></param>
        /// <param name="result"></param>
        /// <param name="message"></param>
        /// <param name="state"></param>
        private void DownCompleteEvent(TaskCommand taskCommand, bool? result, string message, object state)
        {
            try
            {
                // The filter is taken from the task rather than from the controls, so charts
                // reload for the range that was downloaded even if the date was changed in the
                // meantime.
                var filter = ((object[])taskCommand.Params)[0] as ReportFileFilter;
                // The task's Data is expected to be a GaiLanReport whose R_Report and L_Report
                // feed the summary control.
                var gaiLanReport = taskCommand.Data as GaiLanReport;
                MyAccountTotal.SetAccountTitle(selectedAccount);
                MyAccountTotal.SetAccountReport(gaiLanReport.R_Report);
                MyAccountTotal.SetLineReport(gaiLanReport.L_Report);
                // Reloads the same four chart groups as LoadReportListByTag, keyed by the filter's
                // account.
                LoadDataAccountTotal(filter);
                LoadDataPlanTop(filter);
                LoadDataKeywordTop(filter);
                LoadDataQuerywordTop(filter);
            }
            catch (Exception ex)
            {
                ReportLog.Report.Print.Error("在线数据下载完成处理异常" + ex);
            }
        }
        #endregion
        #region 全选反选

        /// <summary>
        /// 点击全选checkbox
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkedAll_Click(object sender, RoutedEventArgs e)
        {
            // IsChecked is a nullable bool, so true, false and indeterminate are handled
            // separately.
            if (this.CheckedAll.IsChecked == true)
            {
                foreach (var item in reportList)
                {
                    item.ProSelected = true;
                }
            }
            else if (this.CheckedAll.IsChecked == false)
            {
                foreach (var item in reportList)
                {
                    item.ProSelected = false;
                }
            }
            else
            {
                // An indeterminate result is replaced by false, which raises Unchecked and so
                // clears every row's ProSelected.
                CheckedAll.IsChecked = false;
            }
        }
        /// <summary>
        /// 选中全选checkbox
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkedAll_Checked(object sender, RoutedEventArgs e)
        {
            // Checked also fires when code sets IsChecked to true, as the row handlers do once
            // every row is selected, and then this loop changes nothing.
            if (reportList.Count > 0)
            {
                foreach (var item in reportList)
                {
                    item.ProSelected = true;
                }
            }
        }
        /// <summary>
        /// 去掉全选checkbox
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkedAll_UnChecked(object sender, RoutedEventArgs e)
        {
            // Unchecked fires for programmatic resets too, which is how ResetCheckedAll clears the
            // rows.
            if (reportList.Count > 0)
            {
                foreach (var item in reportList)
                {
                    item.ProSelected = false;
                }
            }
        }
        /// <summary>
        /// 取消全选
        /// </summary>
        private void ResetCheckedAll()
        {
            // WPF raises Unchecked only when the value changes, so if CheckedAll is already false
            // the rows keep their current flags.
            CheckedAll.IsChecked = false;
        }

        #endregion

        #region 清空文件名过滤
        /// <summary>
        /// 清空文件名过滤
        /// </summary>
        private void ClearReportName()
        {
            // Clearing the text and collapsing the filter box keeps the shown filter consistent
            // with the fresh search results.
            FileFilter.FilterTextContext = "";
            FileFilter.FilterTextVisibility = System.Windows.Visibility.Collapsed;
        }
        #endregion
        #region 清空报告列表/ClearReportList
        /// <summary>
        /// 清空报告列表
        /// </summary>
        private void ClearReportList()
        {
            // The collection is cleared in place so the ListView binding stays attached to the
            // same instance.
            reportList.Clear();
        }
        #endregion
        #region 初始化ListView/InitListView
        /// <summary>
        /// 初始化ListView
        /// </summary>
        private void InitListView()
        {
            // The ListView is bound to this instance once; every later change must go through
            // Clear, Add and Remove on it, not by replacing the field.
            this.ListView_Report.ItemsSource = this.reportList;
            // The thread only dispatches LoadReportType to the UI thread, and IsBackground keeps
            // it from holding the process open.
            Thread thread = new Thread(WaitLowLightManager);
            thread.IsBackground = true;
            thread.Start();
        }
        #endregion
        #endregion

        #region 方法（针对账户）
        #region 清空图表数据/ClearChartData
        /// <summary>
        /// 清空图表数据
        /// </summary>
        private void ClearChartData()
        {
            // Clears every chart and ranking control the overview loads, so a later load starts
            // from empty controls.
            MyAccountTotal.Clear();
            MyAccountCost.ClearChartData();
            MyAccountCostPie.ClearChartData();
            MyAccountView.ClearChartData();
            MyAccountViewPie.ClearChartData();
            MyAccountClick.ClearChartData();
            MyAccountClickPie.ClearChartData();
            MyAccountCtr.ClearChartData();
            MyAccountCtrPie.ClearChartData();
            MyPlanTop.ClearChartData();
            MyKeywordTop.ClearDataSource();
            MyQuerywordTop.ClearData();
        }
        #endregion
        #region 加载账户数据/LoadAccountData
        /// <summary>
        /// 加载账户数据
        /// </summary>
        private void LoadAccountData()
        {
            try
            {
                // When the account-list delegate is not set, nothing is loaded, accountList stays
                // empty and RefreshReportList returns without work.
                if (Bll.BLLManager.AccountManager.D_GetAccountList == null)
                {
                    return;
                }
                List<Jwsem.MainSDK.Models.ResGetAccList> accounts = Bll.BLLManager.AccountManager.D_GetAccountList();

                #region 加载账户列表
                if (accounts != null && accounts.Count > 0)
                {
                    // Only accounts whose QH360Data.IsCloud is 1 are listed.
                    var qh360accounts = accounts.FindAll(t => t.QH360Data.IsCloud == 1);
                    if (qh360accounts != null && qh360accounts.Count > 0)
                    {
                        // accountList is cleared only when at least one account qualifies;
                        // otherwise the existing list is kept.
                        accountList.Clear();
                        #region 寻找index
                        int index = 0;
                        // The saved id picks the index, defaulting to 0, and with duplicates the
                        // last match wins; for saved id 42 and accounts 10, 42, 77 the index is 1,
                        // while saved id 99 selects 10.
                        long seletedAccount = ReportSettingManager.LoadIsSelectSetting();
                        for (int i = 0; i < qh360accounts.Count; i++)
                        {
                            if (seletedAccount == qh360accounts[i].AccID)
                            {
                                index = i;
                            }
                            // This local is named accountList like the field, which is why the
                            // field is reached through this.accountList below.
                            MoudleAccountViewModel accountList = new MoudleAccountViewModel();
                            accountList.LoginName = qh360accounts[i].LName;
                            accountList.VAccountName = qh360accounts[i].AccName;
                            accountList.VAccountID = qh360accounts[i].AccID;
                            accountList.VAgentName = qh360accounts[i].PA_Name;
                            accountList.VOnlineStatus = qh360accounts[i].QH360Data.OnlineStatus;
                            this.accountList.Add(accountList);
                        }
                        #endregion
                        // The same account is selected in all three selectors, so the management,
                        // overview and base-report views start on one account.
                        cbAccountList.ToSelect(this.accountList[index]);
                        Gailan_AccountSelect.ToSelect(this.accountList[index]);
                        BaseReport.brAccountList.ToSelect(this.accountList[index]);
                        // The account-summary view loads its accounts after the selectors are set.
                        AccountReport.loadAccount();
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                ReportLog.Report.Print.Error("加载账户数据" + ex);
            }
        }
        #endregion
        #region 加载报告列表/LoadReportListByKey
        /// <summary>
        /// 按当前报告管理账户刷新报告列表
        /// </summary>
        private void RefreshReportList()
        {
            // No management account means there is no database key to read.
            if (cbSelAccount == null)
            {
                return;
            }
            DBKey akey = new DBKey();
            akey.DBType = EDBType.R_ReportFile;
            akey.Key = cbSelAccount.VAccountID.ToString();
            // The database read runs on a pool thread and LoadReportListByKey hands each list
            // change back through InvokeOnCheck.
            System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(LoadReportListByKey), akey);
        }
        /// <summary>
        /// 加载报告列表
        /// </summary>
        /// <param name="state">报告库DBKey</param>
        private void LoadReportListByKey(object state)
        {
            try
            {
                // A state that is not a DBKey ends the work.
                DBKey akey = state as DBKey;
                if (akey == null)
                {
                    return;
                }
                // Unlike the SearchReport path, this read passes no ReportFileFilter, so it lists
                // the account's rows without the combo and date filters.
                List<MReportFile> list = BReportFile.GetList(akey, null, null, null);
                if (list != null)
                {
                    // The clear is queued before the adds, so the old rows go before the new ones
                    // arrive; a null list from GetList leaves the current rows in place.
                    InvokeHelper.InvokeOnCheck(this, () => { reportList.Clear(); }, DispatcherPriority.Normal);
                    foreach (var item in list)
                    {
                        // A new object is made in each iteration, so every queued lambda adds its
                        // own row.
                        VReportFileNew fileNew = new VReportFileNew();
                        fileNew.Copy(item);
                        InvokeHelper.InvokeOnCheck(this, () => { reportList.Add(fileNew); }, DispatcherPriority.Normal);
                    }
                }
            }
            catch (Exception ex)
            {
                ReportLog.Report.Print.Error("加载报告列表" + ex);
            }
        }
        /// <summary>
        /// 账户图表
        /// </summary>
        /// <param name="filter"></param>
        private void LoadDataAccountTotal(ReportFileFilter filter)
        {
            // A null filter, produced when the query could not be built, stops all chart loading.
            if (filter == null)
            {
                return;
            }
            // All eight charts share this D_Account key and the same filter values.
            DBKey akey = new DBKey();
            akey.DBType = EDBType.D_Account;
            akey.Key = filter.AccountId.ToString();
            // Each chart loads on its own pool item, so they fill in any order and independently
            // of each other.
            System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(o => this.MyAccountCost.LoadChartData(akey, filter.DeviceType, filter.StartDate, filter.EndDate)));
            System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(o => this.MyAccountCostPie.LoadChartData(akey, filter.DeviceType, filter.StartDate, filter.EndDate)));
            System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(o => this.MyAccountView.LoadChartData(akey, filter.DeviceType, filter.StartDate, filter.EndDate)));
            System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(o => this.MyAccountViewPie.LoadChartData(akey, filter.DeviceType, filter.StartDate, filter.EndDate)));
            System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(o => this.MyAccountClick.LoadChartData(akey, filter.DeviceType, filter.StartDate, filter.EndDate)));
            System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(o => this.MyAccountClickPie.LoadChartData(akey, filter.DeviceType, filter.StartDate, filter.EndDate)));
            System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(o => this.MyAccountCtr.LoadChartData(akey, filter.DeviceType, filter.StartDate, filter.EndDate)));
            System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(o => this.MyAccountCtrPie.LoadChartData(akey, filter.DeviceType, filter.StartDate, filter.EndDate)));
        }
        /// <summary>
        /// 计划top
        /// </summary>
        /// <param name="filter"></param>
        private void LoadDataPlanTop(ReportFileFilter filter)
        {
            try
            {
                if (filter == null)
                {
                    return;
                }
                DBKey akey = new DBKey();
                akey.DBType = EDBType.D_Plan;
                akey.Key = filter.AccountId.ToString();
                // The plan ranking receives 10 as its last argument.
                System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(o => this.MyPlanTop.LoadChartData(akey, filter.DeviceType, filter.StartDate, filter.EndDate, 10)));
            }
            catch (Exception ex)
            {
                ReportLog.Report.Print.Error("加载计划排行异常" + ex);
            }
        }
        /// <summary>
        /// 关键词top
        /// </summary>
        /// <param name="filter"></param>
        private void LoadDataKeywordTop(ReportFileFilter filter)
        {
            try
            {
                if (filter == null)
                {
                    return;
                }
                DBKey akey = new DBKey();
                akey.DBType = EDBType.D_Keyword;
                akey.Key = filter.AccountId.ToString();
                // The keyword ranking uses LoadDataSource and gets no count argument.
                System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(o => this.MyKeywordTop.LoadDataSource(akey, filter.DeviceType, filter.StartDate, filter.EndDate)));
            }
            catch (Exception ex)
            {
                ReportLog.Report.Print.Error("加载关键词排行异常" + ex);
            }
        }
        /// <summary>
        /// 搜索词top
        /// </summary>
        /// <param name="filter"></param>
        private void LoadDataQuerywordTop(ReportFileFilter filter)
        {
            try
            {
                if (filter == null)
                {
                    return;
                }
                DBKey akey = new DBKey();
                akey.DBType = EDBType.D_Queryword;
                akey.Key = filter.AccountId.ToString();
                // The search-word ranking receives 20 as its last argument.
                System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(o => this.MyQuerywordTop.LoadChartData(akey, filter.DeviceType, filter.StartDate, filter.EndDate, 20)));
            }
            catch (Exception ex)
            {
                ReportLog.Report.Print.Error("加载搜索词排行异常" + ex);
            }
        }
        /// <summary>
        /// 按查询条件加载概览图表
        /// </summary>
        /// <param name="filter">查询条件</param>
        private void LoadReportListByTag(ReportFileFilter filter)
        {
            // Sets the title from selectedAccount and then queues every chart group with the one
            // filter.
            MyAccountTotal.SetAccountTitle(selectedAccount);
            LoadDataAccountTotal(filter);
            LoadDataPlanTop(filter);
            LoadDataKeywordTop(filter);
            LoadDataQuerywordTop(filter);
        }
        /// <summary>
        /// 加载报告类型
        /// </summary>
        private void LoadReportType()
        {
            //加载报告类型下拉菜单
            this.cbReportType.DisplayMemberPath = "BindableContext";
            // Items are displayed by BindableContext and SelectedValue returns BindableValue,
            // which the query builders unbox to int.
            this.cbReportType.SelectedValuePath = "BindableValue";
            this.cbDeviceType.DisplayMemberPath = "BindableContext";
            this.cbDeviceType.SelectedValuePath = "BindableValue";

            this.cbDeviceType_GaiLan.DisplayMemberPath = "BindableContext";
            this.cbDeviceType_GaiLan.SelectedValuePath = "BindableValue";

            // ItemsSource is set before SelectedIndex so that index 0 exists; the index changes
            // raise SelectionChanged, and those handlers search only once cbSelAccount is set.
            cbReportType.ItemsSource = CommonDataSource.OptimizeReportTypeSource;
            cbDeviceType.ItemsSource = CommonDataSource.GL_DeviceTypeSource;
            cbDeviceType.SelectedIndex = 0;
            cbReportType.SelectedIndex = 0;


            // Selecting index 0 here raises cbDeviceType_Base_SelectionChanged, which loads the
            // charts if an overview account is already selected.
            cbDeviceType_GaiLan.ItemsSource = CommonDataSource.DeviceTypeSource;
            cbDeviceType_GaiLan.SelectedIndex = 0;

            // The overview range starts at Now minus 30 days and ends at Now minus 1 day, so today
            // is left out.
            dp_Gailan_Date.SelectedStartDate = DateTime.Now.AddDays(-30);
            dp_Gailan_Date.SelectedEndDate = DateTime.Now.AddDays(-1);

            dp_Gailan_Date.EndDate = DateTime.Now;

            // Only the end of the management range is set here, to the current time.
            dp_ReportDateRange.SelectedEndDate = DateTime.Now;
        }
        /// <summary>
        /// 在界面线程加载下拉框数据
        /// </summary>
        private void WaitLowLightManager()
        {
            // Called on the thread started in InitListView; the combo and date setup runs inside
            // the dispatched delegate.
            InvokeHelper.InvokeOnCheck(Application.Current, () => LoadReportType(), DispatcherPriority.Normal);
        }
        #endregion
        #endregion
        #region checkbox相关
        /// <summary>
        /// 报告列表文件名称点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void boxLabel_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The label is found by walking up from the element under the mouse, so a click on any
            // child inside the label still counts.
            var BoxLabel = GetClickedVisualParent<ExControls.Controls.BoxLabel>();
            if (BoxLabel == null)
            {
                return;
            }
            // The label's Tag holds the row's FileUuid, and every row with that id is toggled.
            string reportId = BoxLabel.Tag.ToString();
            foreach (var item in reportList)
            {
                if (item.FileUuid == reportId)
                {
                    item.ProSelected = !item.ProSelected;
                }
            }

            // Sets the tri-state box from the rows: three rows with two selected give null; all or
            // none give true or false, and All is true for an empty list.
            if (reportList.All(a => a.ProSelected == true))
            {
                CheckedAll.IsChecked = true;
            }
            else if (reportList.All(a => a.ProSelected == false))
            {
                CheckedAll.IsChecked = false;
            }
            else
            {
                CheckedAll.IsChecked = null;
            }
        }
        /// <summary>
        /// 报告列表形成选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ListView_Report_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // An empty list leaves the box as it is.
            if (ListView_Report.Items != null && ListView_Report.Items.Count > 0)
            {
                // Rows selected in the ListView are marked, but deselecting a row there does not
                // clear its ProSelected flag.
                foreach (VReportFileNew item in ListView_Report.SelectedItems)
                {
                    item.ProSelected = true;
                }
                // Same tri-state rule as for label clicks.
                if (reportList.All(a => a.ProSelected == true))
                {
                    CheckedAll.IsChecked = true;
                }
                else if (reportList.All(a => a.ProSelected == false))
                {
                    CheckedAll.IsChecked = false;
                }
                else
                {
                    CheckedAll.IsChecked = null;
                }
            }
        }
        #endregion
        #region 函数
        /// <summary>
        /// Starts at the child itself, so the child is returned when it is already of type T; null
        /// is returned when no ancestor matches.
        /// </summary>
        private static T GetVisualParent<T>(UIElement child) where T : UIElement
        {
            try
            {
                // Each step goes to the visual parent; a parent that is not a UIElement ends the
                // walk.
                for (UIElement p = child; p != null; p = VisualTreeHelper.GetParent(p) as UIElement)
                {
                    T element = p as T;
                    if (element != null)
                    {
                        return element;
                    }
                }
            }
            catch (Exception ex)
            {
                ReportLog.Report.Print.Error(ex);
            }
            return null;
        }
        private static T GetClickedVisualParent<T>() where T : UIElement
        {
            try
            {
                // Mouse.DirectlyOver can be an element that is not a UIElement, which gives null
                // and so no match.
                return GetVisualParent<T>(Mouse.DirectlyOver as UIElement);
            }
            catch (Exception ex)
            {
                ReportLog.Report.Print.Error(ex);
                return null;
            }

        }

        /// <summary>
        /// 获取权限
        /// </summary>
        /// <returns></returns>
        private PermissionConfig GetPermission()
        {
            // May be null until LoadPermission finds a global permission, and callers such as
            // Button_CreateReport_Click then skip the format checks.
            return Permission;
        }
        #endregion
        #region 整理权限给页面使用
        /// <summary>
        /// 整理权限给页面使用
        /// </summary>
        private void LoadPermission()
        {

            try
            {
                // When no global permission exists, Permission keeps its previous value, which is
                // null on first load.
                if (Bll.BCommons.BGlobalConfig.ReportPermission != null)
                {
                    // Details is cast to the report permission type to read its flags.
                    var detail = Bll.BCommons.BGlobalConfig.ReportPermission.Details as Jwsem.MainSDK.Models.DetailPermission.PermissionQH360Report;
                    // A fresh PermissionConfig is built on each call, so flags not set below keep
                    // the type's defaults.
                    Permission = new PermissionConfig();
                    //管理按钮
                    if (detail.ISM)
                    {
                        // ISM and ISP show their areas only when true.
                        Permission.IsShowManage = true;
                    }
                    // 计划标签
                    if (detail.ISP)
                    {
                        Permission.IsShowReportView = true;
                    }
                    // ISB and IsAccRpt are nullable, and both null and true show the area; only an
                    // explicit false hides it.
                    if (detail.ISB == true || detail.ISB == null)
                    {
                        Permission.IsShowBaseReport = true;
                    }
                    if (detail.IsAccRpt == null || detail.IsAccRpt == true)
                    {
                        Permission.IsShowAccountReport = true;
                    }
                    // Period and format flags are copied directly, and the create handler checks
                    // the three format flags.
                    Permission.IsShowWeek = detail.Week;
                    Permission.IsShowMonth = detail.Month;
                    Permission.IsShowCustom = detail.Custom;
                    Permission.IsShowPPT = detail.PPT;
                    Permission.IsShowPDF = detail.PDF;
                    Permission.IsShowExcel = detail.Excel;
                }
            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error("权限异常", ex);
            }
        }
        /// <summary>
        /// 刷新权限
        /// </summary>
        public void RefreshPermissionConfig()
        {
            try
            {
                // The global permission is refreshed before it is read again; callers of
                // GetPermission see the new object from then on.
                Bll.BCommons.BGlobalConfig.RefreshPermission();
                LoadPermission();
            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error("刷新权限异常", ex);
            }
        }
        #endregion
        /// <summary>
        /// 从列表中移除报告（报告记录和文件保留，下次查询仍会列出）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RemoveFileNameList_Btn(object sender, RoutedEventArgs e)
        {
            try
            {
                // The button's Tag carries the row's FileUuid.
                Button removeFile_Btn = sender as Button;
                // The tag is the row's FileUuid. A tag that matches no row removes nothing.
                if (removeFile_Btn.Tag == null)
                {
                    return;
                }
                // Only the first row with that id is removed.
                VReportFileNew report = this.reportList.FirstOrDefault(a => a.FileUuid == removeFile_Btn.Tag.ToString());
                if (report != null)
                {
                    this.reportList.Remove(report);
                }
            }
            catch (Exception ex)
            {
                ReportLog.Report.Print.Error("移除报告异常" + ex);
            }
        }
        private void ok_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The row buttons keep the row's FileUuid in Tag and are told apart by Name.
                Button ClickFile_Btn = sender as Button;
                if (ClickFile_Btn.Tag == null)
                {
                    return;
                }
                string menuButtonString = ClickFile_Btn.Tag.ToString();
                VReportFileNew report = null;
                if (reportList.Count > 0)
                {
                    // The first row whose FileUuid matches the tag is used; no match ends the
                    // handler.
                    var reportCopy = this.reportList.Where(a => a.FileUuid == menuButtonString).ToList();
                    if (reportCopy != null && reportCopy.Count() > 0)
                    {
                        report = reportCopy[0];
                    }
                }
                if (report == null)
                {
                    return;
                }
                // "clearm" opens the report, "search" locates it, "Delete" asks for confirmation
                // and deletes; any other name does nothing.
                switch (ClickFile_Btn.Name)
                {
                    case "clearm":
                        OpenReport(new List<VReportFileNew> { report });
                        break;
                    case "search":
                        OpenFolder(report);
                        break;
                    case "Delete":
                        // The row is deleted only after the user answers Yes.
                        if (MessageDialog.Show("此操作将删除选中报告，不可恢复，确定删除吗?", "提示", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                        {
                            DeleteSingle(report);
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                ReportLog.Report.Print.Error("列表中按钮操作异常" + ex);
            }
        }

        #region ReportList
        #region CreateReport

        /// <summary>
        /// 生成报告
        /// </summary>
        private void Button_CreateReport_Click(object sender, RoutedEventArgs e)
        {
            Button btn = sender as Button;
            // ppt is the default, so a button with no Tag or an unknown Tag still opens the create
            // window for ppt.
            var type = FileExtension.ppt;

            if (btn.Tag != null)
            {
                // The Tag is compared in lower case, so "PPT" and "ppt" match the same case.
                switch (btn.Tag.ToString().ToLower())
                {
                    case "ppt":
                        Jwsem.Tracking.TrackingManager.ClickV2(Jwsem.Tracking.model.EModuleCodeV2.QH360_ReportView,
                                                        2003000L, "用户体验改进计划-生成PPT");
                        type = FileExtension.ppt;
                        // Format checks apply only when permissions were loaded; with a null
                        // Permission every format is allowed.
                        if (this.Permission != null)
                        {
                            if (!Permission.IsShowPPT)
                            {
                                // When GeneralCheck fails, the method returns without showing the
                                // limit window.
                                if (!CheckManager.GeneralCheck())
                                {
                                    return;
                                }
                                FileTypeLimit limit = new FileTypeLimit(FileExtension.ppt);
                                limit.Owner = Application.Current.MainWindow;
                                limit.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                                // The limit window is shown modeless and the create window is not
                                // opened.
                                limit.Show();
                                return;
                            }
                        }
                        break;
                    case "pdf":
                        Jwsem.Tracking.TrackingManager.ClickV2(Jwsem.Tracking.model.EModuleCodeV2.QH360_ReportView,
                                                        2002000L, "用户体验改进计划-生成PDF");
                        type = FileExtension.pdf;
                        if (this.Permission != null)
                        {
                            if (!Permission.IsShowPDF)
                            {
                                if (!CheckManager.GeneralCheck())
                                {
                                    return;
                                }
                                FileTypeLimit limit = new FileTypeLimit(FileExtension.pdf);
                                limit.Owner = Application.Current.MainWindow;
                                limit.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                                limit.Show();
                                return;
                            }
                        }
                        break;
                    case "excel":
                        Jwsem.Tracking.TrackingManager.ClickV2(Jwsem.Tracking.model.EModuleCodeV2.QH360_ReportView,
                                                        2004000L, "用户体验改进计划-生成EXCEL");
                        // The "excel" tag produces an xlsx file.
                        type = FileExtension.xlsx;
                        if (this.Permission != null)
                        {
                            if (!Permission.IsShowExcel)
                            {
                                if (!CheckManager.GeneralCheck())
                                {
                                    return;
                                }
                                FileTypeLimit limit = new FileTypeLimit(FileExtension.xlsx);
                                limit.Owner = Application.Current.MainWindow;
                                limit.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                                limit.Show();
                                return;
                            }
                        }
                        break;
                    // An unknown tag is logged after GeneralCheck passes, and creation continues
                    // with the ppt default.
                    default:
                        if (!CheckManager.GeneralCheck())
                        {
                            return;
                        }
                        ReportLog.Report.Print.Error("错误的文件生成请求" + e);
                        break;
                }
            }

            // The window is given the management account, which is null if none was chosen, plus
            // the file type and current permissions.
            CreateReportWindow altcrReportControl = new CreateReportWindow(cbSelAccount, type, Permission);
            altcrReportControl.aMainControl = this;
            // Handlers are attached before ShowDialog, because ShowDialog blocks until the window
            // closes and events raised during it must already reach this page.
            altcrReportControl.ReportValueChanged += FileValueChanged;
            altcrReportControl.ReportFinished += FileComplete;
            altcrReportControl.AddFileEvent += AddFileEvent;
            altcrReportControl.Owner = Application.Current.MainWindow;
            altcrReportControl.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            altcrReportControl.ShowDialog();
        }

        /// <summary>
        /// 添加文件到列表
        /// </summary>
        /// <param name="mReportFile"></param>
        private void AddFileEvent(MReportFile mReportFile)
        {
            // The created record is wrapped like database rows before being added to the list.
            VReportFileNew report = new VReportFileNew();
            report.Copy(mReportFile);
            AddFileToListView(report);
        }

        /// <summary>
        /// 报告生成完成
        /// </summary>
        /// <param name="taskCommand"></param>
        /// <param name="result"></param>
        private void FileComplete(TaskCommand taskCommand, bool result)
        {
            try
            {

                // The task parameters hold the report DBKey at index 0 and the TaskMate at index
                // 1; missing entries give null and the method returns.
                var dbkey = taskCommand?.Params?[0] as DBKey;
                var taskMate = taskCommand?.Params?[1] as TaskMate;
                MReportFile reportFile = null;
                if (dbkey != null && taskMate != null)
                {
                    // The task's TaskUuid doubles as the report's FileUuid, the key used here and
                    // in FileValueChanged.
                    reportFile = BReportFile.GetByIndex(dbkey, taskMate.TaskUuid);
                }
                else
                {
                    return;
                }
                if (reportFile != null)
                {
                    // FileStatus is set to 3 when generation succeeded and to 4 otherwise, each
                    // with its own Remark.
                    if (result)
                    {
                        reportFile.FileStatus = 3;
                        reportFile.Remark = "报告生成完成";
                    }
                    else
                    {
                        reportFile.FileStatus = 4;
                        reportFile.Remark = "报告取消生成";
                    }
                }
                List<SqlWhere> Wheres = new List<SqlWhere>();
                // The update matches the row whose FileUuid equals the TaskUuid and writes only
                // the FileStatus and Remark columns.
                SqlWhere where = new SqlWhere();
                where.ColumnName = "FileUuid";
                where.Search = ESqlSearchSign.Equal;
                where.Connection = ESqlConnectionSign.and;
                where.Value = taskMate.TaskUuid;
                Wheres.Add(where);
                BReportFile.Update(dbkey, Wheres, new List<MReportFile> { reportFile }, new string[] { "FileStatus", "Remark" });
                // The list is reloaded from the database for the same key so it shows the new
                // status.
                System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(LoadReportListByKey), dbkey);
                // The first completed report also hides the ad grid.
                OnReportCreated();
            }
            catch (Exception ex)
            {
                ReportLog.Report.Print.Error("报告生成完成" + ex);
            }
        }

        /// <summary>
        /// 首次生成报告后隐藏广告图片
        /// </summary>
        private void OnReportCreated()
        {
            // -1 is treated as not yet recorded; saving 4 makes GetCreateReportFlag return 1 from
            // then on.
            if (ReportSettingManager.LoadIsCreateReportSetting() == -1)
            {
                ReportSettingManager.SaveIsCreateReportSetting(4L);
                // The grid is hidden through InvokeHelper because completion may be reported off
                // the UI thread.
                InvokeHelper.Invoke(Grid_ImageADS, () => { Grid_ImageADS.Visibility = Visibility.Collapsed; }, DispatcherPriority.Normal);
            }
        }

        /// <summary>
        /// 已生成报告标记
        /// </summary>
        /// <returns></returns>
        private long GetCreateReportFlag()
        {
            // The saved value is shifted right by 2: 4 becomes 1, which hides the ad, while -1
            // stays -1 because a right shift keeps the sign of a long.
            return ReportSettingManager.LoadIsCreateReportSetting() >> 2;
        }

        /// <summary>
        /// 报告生成流程
        /// </summary>
        /// <param name="taskCommand"></param>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <param name="state"></param>
        private void FileValueChanged(TaskCommand taskCommand, double a, double b, object state)
        {
            try
            {
                // Progress arrives only with a non-null state; otherwise an error is logged.
                if (state != null)
                {
                    // Params is an object array whose index 1 holds the TaskMate, as in
                    // FileComplete.
                    var taskMate = ((object[])taskCommand.Params)[1] as TaskMate;
                    if (taskMate == null)
                    {
                        return;
                    }
                    // The row is expected to be in reportList already, normally added through
                    // AddFileEvent; when it is not, the exception from [0] is logged by the catch.
                    var filew = this.reportList.Where(t => t.FileUuid == taskMate.TaskUuid).ToList();
                    // Only a is written to the row's CurrentValue.
                    filew[0].CurrentValue = a;
                }
                else
                {
                    ReportLog.Report.Print.Error("报告生成进度参数为空");
                }
            }
            catch (Exception ex)
            {
                ReportLog.Report.Print.Error(ex);
            }
        }
        #endregion

        #region DeleteReport

        /// <summary>
        /// 删除报告
        /// </summary>
        private void Button_DeleteReport_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Jwsem.Tracking.TrackingManager.Click(Jwsem.Tracking.model.EModuleCode.RPT_REPORT_MANAGER, 6L, "报告管理-点击删除");
                // The selection is taken from each row's ProSelected flag, not from the ListView's
                // selected items.
                var selectedFileName = GetSelectedReport();
                if (selectedFileName == null || selectedFileName.Count == 0)
                {
                    return;
                }
                // One confirmation covers every selected report.
                var res = MessageDialog.Show("此操作将删除选中报告，不可恢复，确定删除吗?", "提示", MessageBoxButton.YesNo);
                if (res == MessageBoxResult.Yes)
                {
                    // GetSelectedReport returns a separate list, so DeleteSingle can remove rows
                    // from reportList while this loop runs.
                    foreach (var item in selectedFileName)
                    {
                        DeleteSingle(item);
                    }
                }
            }
            catch (Exception ex)
            {
                ReportLog.Report.Print.Error("删除文件" + ex);
            }
        }

        /// <summary>
        /// 删除报告
        /// </summary>
        /// <param name="selectedFileName">报告文件</param>
        private void DeleteSingle(VReportFileNew selectedFileName)
        {
            try
            {
                VReportFileNew fileName = selectedFileName;
                if (fileName != null)
                {
                    // The database row is deleted first, keyed by the report's own AccountID; if
                    // that fails, the row and the file are both kept.
                    if (!BReportFile.DeleteByUid(new DBKey() { DBType = EDBType.R_ReportFile, Key = fileName.AccountID.ToString() },
                            fileName.FileUuid))
                    {
                        return;
                    }
                    // The row leaves the list only after the database delete succeeded.
                    this.reportList.Remove(fileName);
                    // The file on disk is FileUuid plus extension in the report folder, and a
                    // missing file is simply skipped.
                    string filePath = System.IO.Path.Combine(BGlobalConfig.ReportFileFolder, fileName.FileUuid + "." + fileName.FileExtension);
                    if (File.Exists(filePath))
                    {
                        File.Delete(filePath);
                    }
                }
                else
                {
                    // A null report shows a message instead of deleting anything.
                    MessageDialog.Show("删除错误，请联系平台研发部门!", "提示");
                }
            }
            catch (Exception ex)
            {
                ReportLog.Report.Print.Error("删除文件" + ex);
            }
        }

        #endregion

        #region OpenReport

        /// <summary>
        /// 打开报告
        /// </summary>
        private void Button_OpenReport_Click(object sender, RoutedEventArgs e)
        {
            Jwsem.Tracking.TrackingManager.Click(Jwsem.Tracking.model.EModuleCode.RPT_REPORT_MANAGER, 4L, "报告管理-打开报告");
            // Opening also works from the ProSelected flags, so the checked rows decide what
            // opens.
            var selectedFileName = GetSelectedReport();
            OpenReport(selectedFileName);
        }

        /// <summary>
        /// 打开单个报告文件
        /// </summary>
        /// <param name="files">选中的报告</param>
        private void OpenReport(List<VReportFileNew> files)
        {
            try
            {
                // Null comes only from an exception in GetSelectedReport and ends quietly.
                if (files == null)
                {
                    return;
                }
                if (files.Count == 0)
                {
                    MessageDialog.Show("请选择目录下的文件！", "提示");
                    return;
                }
                // Exactly one report must be selected; none or several show a message.
                if (files.Count > 1)
                {
                    MessageDialog.Show("只支持单个文件的定位！", "提示");
                    return;
                }
                VReportFileNew file = files[0];
                string fileName = file.FileUuid + "." + file.FileExtension;
                // The document is stored as FileUuid plus extension, as delete and locate expect.
                string filePath = System.IO.Path.Combine(BGlobalConfig.ReportFileFolder, fileName);
                if (!File.Exists(filePath))
                {
                    MessageDialog.Show("报告文件不存在！", "提示");
                    return;
                }
                // UseShellExecute opens the document with its associated application instead of
                // running it as a program.
                Process.Start(new ProcessStartInfo(filePath) { UseShellExecute = true });
            }
            catch (Exception ex)
            {
                ReportLog.Report.Print.Error("打开报告" + ex);
            }
        }

        /// <summary>
        /// 筛选报告
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void fileFilter_FilterTextCloseEvent(object sender, RoutedEventArgs e)
        {
            // The full list for the current management account is reloaded, without the combo and
            // date filters.
            RefreshReportList();
        }
        #endregion
        /// <summary>
        /// 获取报告列表中选中的文件 
        /// </summary>
        /// <returns>选中的文件集合</returns>
        private List<VReportFileNew> GetSelectedReport()
        {
            try
            {
                // An empty list is returned when no row is selected.
                List<VReportFileNew> fileList = new List<VReportFileNew>();
                if (reportList.Count > 0)
                {
                    foreach (var file in reportList)
                    {
                        if (file.ProSelected)
                        {
                            fileList.Add(file);
                        }
                    }
                }
                return fileList;
            }
            catch (Exception)
            {
                // Callers treat null as a failed read and stop without a message.
                return null;
            }

        }

        #region OpenFolder

        /// <summary>
        /// 打开文件夹
        /// </summary>
        private void Button_OpenFolder_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Jwsem.Tracking.TrackingManager.Click(Jwsem.Tracking.model.EModuleCode.RPT_REPORT_MANAGER, 5L, "报告管理-打开文件夹");
                // The same ProSelected rule as opening and deleting picks the file.
                List<VReportFileNew> fileNames = GetSelectedReport();
                if (fileNames == null)
                {
                    return;
                }

                // Exactly one report must be checked; none or several show a message.
                if (fileNames.Count == 0)
                {
                    MessageDialog.Show("请选择目录下的文件！", "提示");
                }
                else if (fileNames.Count > 1)
                {
                    MessageDialog.Show("只支持单个文件的定位！", "提示");
                }
                else
                {
                    OpenFolder(fileNames[0]);
                }
            }
            catch (Exception ex)
            {
                ReportLog.Report.Print.Error("打开文件夹" + ex);
            }
        }

        /// <summary>
        /// 定位报告文件所在目录
        /// </summary>
        /// <param name="file">报告文件</param>
        private void OpenFolder(VReportFileNew file)
        {
            try
            {
                if (file != null)
                {
                    // The path is built the same way as for opening and deleting.
                    string fileName = file.FileUuid + "." + file.FileExtension;
                    string filePath = System.IO.Path.Combine(BGlobalConfig.ReportFileFolder, fileName);
                    // An existing file is selected in Explorer; a missing file opens the report
                    // folder instead.
                    if (File.Exists(filePath))
                    {
                        OpenExplorer(filePath);
                    }
                    else
                    {
                        OpenExplorer(BGlobalConfig.ReportFileFolder);
                    }
                }
            }
            catch (Exception ex)
            {
                ReportLog.Report.Print.Error("定位报告文件" + ex);
            }
        }

        /// <summary>
        /// 在资源管理器中打开文件或目录
        /// </summary>
        /// <param name="path">文件或目录</param>
        /// <param name="defaultPath">路径不存在时打开的目录</param>
        private void OpenExplorer(string path, string defaultPath = "")
        {
            try
            {
                // An existing file is passed as "/select,path" so Explorer opens its folder with
                // the file selected.
                if (File.Exists(path))
                {
                    Process.Start(new ProcessStartInfo("explorer.exe") { Arguments = "/select," + path });
                }
                else if (Directory.Exists(path))
                {
                    // An existing directory is opened directly.
                    Process.Start(new ProcessStartInfo("explorer.exe") { Arguments = path });
                }
                else
                {
                    // A path that is neither falls back to defaultPath, or to the application base
                    // directory, and recurses; a missing defaultPath recurses once more with an
                    // empty default and so ends at the base directory.
                    string folder = AppDomain.CurrentDomain.BaseDirectory;
                    if (!string.IsNullOrEmpty(defaultPath))
                    {
                        folder = defaultPath;
                    }
                    OpenExplorer(folder);
                }
            }
            catch (Exception ex)
            {
                ReportLog.Report.Print.Error("打开目录失败：" + path + "，" + ex);
            }
        }
        #endregion

        #endregion

        #region 广告栏
        /// <summary>
        /// 加载广告栏图片
        /// </summary>
        private void LoadRightADImage()
        {
            // A flag of 1, stored after the first generated report, hides the ad grid; any other
            // value, including -1 when nothing was saved, shows it.
            if (GetCreateReportFlag() == 1)
            {
                //已发报告
                Grid_ImageADS.Visibility = Visibility.Collapsed;
            }
            else
            {
                Grid_ImageADS.Visibility = Visibility.Visible;
            }
        }
        #endregion

        /// <summary>
        /// 显示/隐藏右边广告栏
        /// </summary>
        /// <param name="aShow">true：show false：hide</param>
        private void SendReportNotice(bool aShow)
        {
            // ReportRightAD is a different element from Grid_ImageADS, and this callback from
            // MainManager is handed to InvokeHelper.Invoke with this control before the visibility
            // changes.
            InvokeHelper.Invoke(this, () =>
            {
                if (aShow)
                {
                    ReportRightAD.Visibility = Visibility.Visible;
                }
                else
                {
                    ReportRightAD.Visibility = Visibility.Collapsed;
                }
            }, System.Windows.Threading.DispatcherPriority.Normal);
        }
    }
}
