using System;
using System.Windows;
using System.Windows.Controls;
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

namespace Editor.Application
{
    /// <summary>
    /// 主窗口：左侧为登录服务中的账户，右侧为所选账户的编辑器与报告
    /// </summary>
    public partial class MainWindow : Window
    {
        private DBKey mKey;

        public MainWindow()
        {
            InitializeComponent();
            ListBox_Accounts.ItemsSource = AccountManager.GetAccountList();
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
        /// TAB 筛选在加载时读取账户的 TAB，所以换账户或改名后放入新的一个
        /// </summary>
        private void ShowTabsFilter()
        {
            TabsFilter.mKey = mKey;
            Border_TabsFilter.Child = new TabsFilter();
        }

        private void LoadImages()
        {
            ListBox_Images.ItemsSource = BImage.GetAll(mKey);
        }

        #endregion

        #region 编辑器

        private void Button_Download_Click(object sender, RoutedEventArgs e)
        {
            DownloadCommand.ShowDownloadSelect(mKey, this);
        }

        private void Button_TabNames_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                new KeywordTagConfig(mKey) { Owner = this }.ShowDialog();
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
                if (lDialog.mReturnData != null)
                {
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
