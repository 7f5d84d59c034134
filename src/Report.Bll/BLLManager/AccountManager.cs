/*
 * Holds the delegate hooks through which the report module reaches the host's account services,
 * and builds daily account totals from the report interface. The hooks are public static fields
 * and stay null until something assigns them, so invoking one earlier throws
 * NullReferenceException. GetAccountReport fetches one account's rows and collapses them by date.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Jwsem.MainSDK.Models;
using Pro.PlatformQH360;
using Report.Bll.ReportDB;
using Report.Model.CommEnum;
using Report.Model.ReportDB;

namespace Report.Bll.BLLManager
{
    /// <summary>
    /// 报表模块到宿主账户服务的入口，由客户端启动时设置
    /// </summary>
    public static class AccountManager
    {
        /// <summary>
        /// 宿主的账户列表
        /// </summary>
        public static Func<List<ResGetAccList>> D_GetAccountList;

        /// <summary>
        /// 账户的登录检查（账户ID，是否提示）
        /// </summary>
        public static Func<long, bool, CheckLoginResult> CheckClientLoginStatus;
    }

    /// <summary>
    /// 账户汇总的下载
    /// </summary>
    public static class DownloadAccsReport
    {
        /// <summary>
        /// 账户在日期范围内按天的账户报表（所选设备合计，一天一行），取自接口，不写入报表库；接口不认识的账户为空
        /// </summary>
        public static List<MAccountRpt> GetAccountReport(ResGetAccList aAccount, DateTime aStart, DateTime aEnd, DeviceType aType)
        {
            // The command is keyed by the account-report database type together with the account
            // ID written as text.
            TaskCommand lComm = new TaskCommand(new DBKey { DBType = EDBType.AccountRpt, Key = aAccount.AccID.ToString() });
            // A null fetch result counts as no rows, which ends as an empty list.
            List<MAccountRpt> lRows = new AccountReportManager(lComm).Fetch(aStart, aEnd, aType) ?? new List<MAccountRpt>();
            // Rows sharing a date are summed, so two rows on one day with 10 and 5 clicks become a
            // single row with 15. Results are ordered by date, Device is set to the requested
            // type, and only the fields listed here are filled.
            return lRows.GroupBy(r => r.RDate).OrderBy(g => g.Key).Select(g => new MAccountRpt
            {
                AccountID = aAccount.AccID,
                RDate = g.Key,
                Device = (int)aType,
                Views = g.Sum(r => r.Views),
                Clicks = g.Sum(r => r.Clicks),
                Cost = g.Sum(r => r.Cost)
            }).ToList();
        }
    }
}
