/*
 * Holds static delegate fields that connect the host application and the report UI: the report UI
 * assigns the account, token and notice callbacks for the host to invoke, and the host assigns
 * D_SelectAccount. Each field is null until assigned, so whoever invokes one must check it first.
 * ToSelectAccount first saves the chosen account through ReportSettingManager and only then asks
 * the host to select it.
 */
using System;
using System.Collections.Generic;
using Jwsem.MainSDK.Models;
using Report.Bll.BCommons;

namespace Report.MainReport.Manage
{
    /// <summary>
    /// 宿主与报表界面之间的回调：宿主调用这些委托通知账户的增删、令牌刷新与广告栏，报表界面赋值
    /// </summary>
    public static class MainManager
    {
        #region 报表界面赋值的回调

        /// <summary>
        /// 显示/隐藏右侧广告栏
        /// </summary>
        public static Action<bool> SendReportNotice;

        /// <summary>
        /// 新增账户
        /// </summary>
        public static Action<ResGetAccList> OnAccountListCallback;

        /// <summary>
        /// 令牌刷新后刷新权限
        /// </summary>
        public static Action OnRefreshToken;

        /// <summary>
        /// 移除账户
        /// </summary>
        public static Action<List<long>> D_OnRemoveAccount;

        /// <summary>
        /// 账户汇总中移除账户
        /// </summary>
        public static Action<Dictionary<string, List<long>>> OnRemoveAccountReport;

        #endregion

        #region 宿主赋值的回调

        /// <summary>
        /// 在宿主的账户列表中选中账户
        /// </summary>
        public static Action<long> D_SelectAccount;

        #endregion

        /// <summary>
        /// 选中账户：记下它（报表界面下次加载时选中它），并让宿主选中它
        /// </summary>
        public static void ToSelectAccount(long aAccountId)
        {
            ReportSettingManager.SaveIsSelectSetting(aAccountId);
            // Copied into a local so that a reset of the field between the null check and the call
            // cannot cause a NullReferenceException.
            Action<long> lHandler = D_SelectAccount;
            if (lHandler != null)
            {
                lHandler(aAccountId);
            }
        }
    }
}
