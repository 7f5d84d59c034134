/*
 * Runs the main window. At start it fills the online-status filter, loads the login service's
 * accounts, and hands them to the report module. Picking an account sets mKey, the editor database
 * key that the tab filter, image list, tag dialogs and download dialog all use. Filter choices are
 * read when a filter's sure button is clicked and shown as one line of text. The report view can
 * select an account back through SelectAccount, which goes through the same selection handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Editor.Application.Command;
using Editor.Application.Operate.Advanced;
using Editor.BLL.EditorDB;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Jwsem.MainSDK.Models;
using Pro.Common;
using Pro.ExControls.UserControls.Filter;
using Pro.PlatformQH360;
using Report.MainReport.Manage;
using Report.MainReport.View;

namespace Editor.Application
{
    /// <summary>
    /// 主窗口：左侧为登录服务中的账户，右侧为所选账户的编辑器与报告
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Null until the first account is selected; each selection replaces it with a new key.
        /// </summary>
        private DBKey mKey;

        public MainWindow()
        {
            InitializeComponent();
            // Each status becomes one item: Tab is its number, Value the enum and Text its name,
            // e.g. fw_pause gives Tab 4.
            foreach (EOnlineStatus lStatus in Enum.GetValues(typeof(EOnlineStatus)))
            {
                EnumFilter_OnlineStatus.EnumSource.Add(new FilterItem { Tab = (int)lStatus, Value = lStatus, Text = lStatus.ToString() });
            }
            List<ResGetAccList> lAccounts = AccountManager.GetAccountList();
            ListBox_Accounts.ItemsSource = lAccounts;
            LoadReport(lAccounts);
        }

        #region 账户

        private void ListBox_Accounts_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                ResGetAccList lAccount = ListBox_Accounts.SelectedItem as ResGetAccList;
                if (lAccount == null)
                {
                    return;
                }
                // The account ID as text keys the editor database; report databases use the other
                // EDBType values.
                mKey = new DBKey { Key = lAccount.AccID.ToString(), DBType = EDBType.EditorDB };
                ShowTabsFilter();
                LoadImages();
                TabControl_Account.IsEnabled = true;
            }
            catch (Exception ex)
            {
                PLogger.Print.Error("切换账户", ex);
            }
        }

        /// <summary>
        /// TAB 筛选在第一次加载时读取账户的 TAB，所以换账户或改名后放入新的一个
        /// </summary>
        private void ShowTabsFilter()
        {
            // The key is assigned on the TabsFilter type before the instance is made, so the new
            // filter reads this account's tabs.
            TabsFilter.mKey = mKey;
            TabsFilter lFilter = new TabsFilter();
            // A handler on the filter element catches clicks bubbling from any of its buttons, and
            // sender is the filter itself; Filter_Sure_Click then keeps only the sure button.
            lFilter.AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler(Filter_Sure_Click));
            Border_TabsFilter.Child = lFilter;
        }

        private void LoadImages()
        {
            ListBox_Images.ItemsSource = BImage.GetAll(mKey);
        }

        #endregion

        #region 报告

        /// <summary>
        /// 报告页：报表模块经 BLLManager.AccountManager 使用登录服务，取权限后放入报告界面，并把各账户交给它
        /// </summary>
        private void LoadReport(List<ResGetAccList> aAccounts)
        {
            try
            {
                // The report module gets the account list and login check as delegates before
                // permissions are refreshed and its view is built.
                Report.Bll.BLLManager.AccountManager.D_GetAccountList = AccountManager.GetAccountList;
                Report.Bll.BLLManager.AccountManager.CheckClientLoginStatus = AccountManager.CheckClientLoginStatus;
                Report.Bll.BCommons.BGlobalConfig.RefreshPermission();
                MainManager.D_SelectAccount = SelectAccount;
                TabItem_Report.Content = new ReportListManage();
                // Each account is passed to the report module one by one through its callback.
                foreach (ResGetAccList lAccount in aAccounts)
                {
                    MainManager.OnAccountListCallback(lAccount);
                }
            }
            catch (Exception ex)
            {
                PLogger.Print.Error("加载报告", ex);
            }
        }

        /// <summary>
        /// 报告界面要求选中的账户
        /// </summary>
        private void SelectAccount(long aAccountId)
        {
            // Relies on ItemsSource being the list set in the constructor; if no account has that
            // ID, Find returns null, the selection clears and the selection handler returns early.
            ListBox_Accounts.SelectedItem = ((List<ResGetAccList>)ListBox_Accounts.ItemsSource).Find(a => a.AccID == aAccountId);
        }

        #endregion

        #region 编辑器

        private void Button_Download_Click(object sender, RoutedEventArgs e)
        {
            DownloadCommand.ShowDownloadSelect(mKey, this);
        }

        /// <summary>
        /// 筛选条的宿主：点某个筛选的“确定”时，用该筛选自己的方法取出选择，显示在一行中
        /// </summary>
        private void Filter_Sure_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                FrameworkElement lButton = e.OriginalSource as FrameworkElement;
                // Clicks from other buttons inside the filter bubble here too and are ignored.
                if (lButton == null || lButton.Name != "Button_Sure")
                {
                    return;
                }
                // Each filter type has its own read method; any sender that is not a date, digit
                // or enum filter is treated as the tab filter.
                List<FilterItem> lItems = sender is DateFilter ? ((DateFilter)sender).GetFilterDate()
                    : sender is DigitFilter ? ((DigitFilter)sender).GetFilterDouble()
                    : sender is EnumFilter ? ((EnumFilter)sender).GetSelectedList()
                    : ((TabsFilter)sender).GetSelectedList();
                // A null item shows "-", and an item without text shows its value, e.g. Text ""
                // and Value 3 show "3", all joined by "，" after the filter's type name.
                TextBlock_FilterChoice.Text = sender.GetType().Name + "：" + string.Join("，", lItems.Select(i => i == null ? "-" : string.IsNullOrEmpty(i.Text) ? Convert.ToString(i.Value) : i.Text));
            }
            catch (Exception ex)
            {
                PLogger.Print.Error("读取筛选条件", ex);
            }
        }

        private void Button_TabNames_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                new KeywordTagConfig(mKey) { Owner = this }.ShowDialog();
                // Runs after the modal dialog closes, so the rebuilt filter reads the saved names.
                ShowTabsFilter();
            }
            catch (Exception ex)
            {
                PLogger.Print.Error("TAB名称设置", ex);
            }
        }

        /// <summary>
        /// 为所选图片设置标签，并把返回的标签存入该图片的 TagWord
        /// </summary>
        private void Button_ImageTags_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                MImage lImage = ListBox_Images.SelectedItem as MImage;
                if (lImage == null)
                {
                    return;
                }
                ImageTagEdit lDialog = new ImageTagEdit(lImage) { Owner = this };
                lDialog.ShowDialog();
                // A null result means the dialog returned no tags, and nothing is saved.
                if (lDialog.mReturnData != null)
                {
                    // The list is reloaded from the database afterwards, so the new tags are shown
                    // from what was stored.
                    BImage.UpdateTags(mKey, lImage, lDialog.mReturnData);
                    LoadImages();
                }
            }
            catch (Exception ex)
            {
                PLogger.Print.Error("设置图片标签", ex);
            }
        }

        #endregion
    }
}
