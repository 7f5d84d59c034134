/*
 * Shows a combo box of accounts, kept in an observable list and refreshed from the host's account
 * list each time the drop-down opens, keeping only cloud accounts. ToSelect can add and select one
 * account from code and ToClear deselects. Every change to a non-null selection calls
 * SelectionChanged with the account ID. Items are matched by ID, so an account appears at most
 * once however it was added.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Controls;
using Jwsem.MainSDK.Models;
using Report.MainReport.Log;
using Report.MainReport.Model;

namespace Report.MainReport.Controls
{
    /// <summary>
    /// 账户下拉框的一项
    /// </summary>
    public class AccountSelectItem
    {
        public long AccounID { get; set; }
        public string AccountName { get; set; }
    }

    /// <summary>
    /// 账户选择：列出宿主的云账户（打开下拉时同步），选中后以账户ID调用 SelectionChanged
    /// </summary>
    public class AccountSelectComboBox : UserControl
    {
        #region 成员

        private readonly ComboBox mComboBox = new ComboBox { DisplayMemberPath = "AccountName" };
        private readonly ObservableCollection<AccountSelectItem> mItems = new ObservableCollection<AccountSelectItem>();

        /// <summary>
        /// 选中账户改变（账户ID）
        /// </summary>
        public Action<long> SelectionChanged;

        #endregion

        public AccountSelectComboBox()
        {
            mComboBox.ItemsSource = mItems;
            mComboBox.DropDownOpened += (s, e) => SyncAccounts();
            mComboBox.SelectionChanged += ComboBox_SelectionChanged;
            Content = mComboBox;
        }

        /// <summary>
        /// 选中的账户，未选时为 null
        /// </summary>
        public AccountSelectItem SelectedItem
        {
            get { return mComboBox.SelectedItem as AccountSelectItem; }
        }

        /// <summary>
        /// 选中账户（不在列表中时先加入）
        /// </summary>
        public void ToSelect(MoudleAccountViewModel aAccount)
        {
            if (aAccount == null)
            {
                return;
            }
            // An account added here need not be a cloud account; the next sync removes it if it is
            // not in the filtered host list.
            mComboBox.SelectedItem = AddItem(aAccount.VAccountID, aAccount.VAccountName);
        }

        /// <summary>
        /// 清除选择
        /// </summary>
        public void ToClear()
        {
            mComboBox.SelectedItem = null;
        }

        #region 账户列表

        private AccountSelectItem AddItem(long aAccountId, string aName)
        {
            // Matching is by ID only, so an existing item keeps its old name even when aName
            // differs.
            AccountSelectItem lItem = mItems.FirstOrDefault(a => a.AccounID == aAccountId);
            if (lItem == null)
            {
                lItem = new AccountSelectItem { AccounID = aAccountId, AccountName = aName };
                mItems.Add(lItem);
            }
            return lItem;
        }

        /// <summary>
        /// 与宿主的云账户同步：加入新账户，去掉已不在的账户
        /// </summary>
        private void SyncAccounts()
        {
            try
            {
                // The host supplies the list through this delegate; if it is not set, or returns
                // null, the current items stay as they are.
                Func<List<ResGetAccList>> lGetAccounts = Report.Bll.BLLManager.AccountManager.D_GetAccountList;
                List<ResGetAccList> lAccounts = lGetAccounts == null ? null : lGetAccounts();
                if (lAccounts == null)
                {
                    return;
                }
                // Only accounts that have QH360Data with IsCloud equal to 1 are kept.
                lAccounts = lAccounts.FindAll(a => a.QH360Data != null && a.QH360Data.IsCloud == 1);
                // The ToList copy lets stale items be removed while walking them. Removing the
                // selected item clears the selection, which calls nothing because the handler
                // skips null.
                foreach (AccountSelectItem lGone in mItems.Where(i => !lAccounts.Any(a => a.AccID == i.AccounID)).ToList())
                {
                    mItems.Remove(lGone);
                }
                // Accounts are added in host order after the existing items, so new accounts go to
                // the end of the list.
                foreach (ResGetAccList lAccount in lAccounts)
                {
                    AddItem(lAccount.AccID, lAccount.AccName);
                }
            }
            catch (Exception ex)
            {
                ReportLog.Report.Print.Error("同步账户列表异常：" + ex);
            }
        }

        #endregion

        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                AccountSelectItem lItem = SelectedItem;
                if (lItem != null && SelectionChanged != null)
                {
                    SelectionChanged(lItem.AccounID);
                }
            }
            catch (Exception ex)
            {
                ReportLog.Report.Print.Error("选择账户异常：" + ex);
            }
        }
    }
}
