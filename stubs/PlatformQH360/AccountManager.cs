// Stand-in for the host's sign-in / account service (Pro.PlatformQH360). An account that the ad
// platform's API stand-in (Pro.QH360API.ApiStore) holds with an access token is signed in; any
// other is not. The account list is the accounts that store holds. The report permission service
// grants nothing: GetReportPermission answers a permission whose report details allow nothing,
// unless a test sets ReportPermission. No network.
using System.Collections.Generic;
using System.Linq;
using Jwsem.MainSDK.Models;
using Pro.QH360API;

namespace Pro.PlatformQH360
{
    /// <summary>
    /// The result names the callers check. A signed-in account answers SUCCESS, which the report
    /// module also reads as Success and DataNormal; an account the service does not hold answers
    /// NO_ACCOUNT.
    /// </summary>
    public enum LoginResultType
    {
        SUCCESS = 0,
        Success = SUCCESS,
        DataNormal = SUCCESS,
        NO_CONSISTANT = 1,
        AlreadyLogin = 2,
        DataUpdate = 3,
        NO_ACCOUNT = 4
    }

    public class CheckLoginResult
    {
        public LoginResultType ResultType { get; set; }
    }

    public static class AccountManager
    {
        /// <summary>
        /// Signed in when the store holds the account with an access token.
        /// </summary>
        public static CheckLoginResult CheckClientLoginStatus(long aAccountId, bool aShowTip)
        {
            ApiAccount lAccount = ApiStore.FindAccount(aAccountId);
            bool lSignedIn = lAccount != null && !string.IsNullOrEmpty(lAccount.accessToken);
            return new CheckLoginResult { ResultType = lSignedIn ? LoginResultType.SUCCESS : LoginResultType.NO_ACCOUNT };
        }

        /// <summary>
        /// The report permission a test has set; unset, GetReportPermission grants nothing.
        /// </summary>
        public static DetailPermission ReportPermission { get; set; }

        public static DetailPermission GetReportPermission()
        {
            return ReportPermission ?? new DetailPermission { Details = new DetailPermission.PermissionQH360Report { ISB = false, IsAccRpt = false } };
        }

        /// <summary>
        /// The accounts the service holds.
        /// </summary>
        public static List<ResGetAccList> GetAccountList()
        {
            return ApiStore.Accounts().Select(a => new ResGetAccList
            {
                AccID = a.accountId,
                AccName = a.userName,
                LName = a.userName,
                QH360Data = new QH360AccountData { IsCloud = 1, OnlineStatus = 1 }
            }).ToList();
        }
    }
}

namespace Jwsem.MainSDK.Models
{
    /// <summary>
    /// One account of the host's account list.
    /// </summary>
    public class ResGetAccList
    {
        public long AccID { get; set; }
        public string AccName { get; set; }
        public string LName { get; set; }
        public string PA_Name { get; set; }
        public QH360AccountData QH360Data { get; set; }
    }

    public class QH360AccountData
    {
        /// <summary>
        /// The report module keeps the account's downloaded comparison figures here.
        /// </summary>
        public object ReportData { get; set; }
        public int OnlineStatus { get; set; }
        public int IsCloud { get; set; }
    }

    /// <summary>
    /// A permission of the host; Details holds the module's flags.
    /// </summary>
    public class DetailPermission
    {
        public object Details { get; set; }

        /// <summary>
        /// The report module's flags (null ISB / IsAccRpt count as allowed by the caller).
        /// </summary>
        public class PermissionQH360Report
        {
            public bool ISM { get; set; }
            public bool ISP { get; set; }
            public bool? ISB { get; set; }
            public bool? IsAccRpt { get; set; }
            public bool Week { get; set; }
            public bool Month { get; set; }
            public bool Custom { get; set; }
            public bool PPT { get; set; }
            public bool PDF { get; set; }
            public bool Excel { get; set; }
        }
    }
}
