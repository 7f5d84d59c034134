// Stand-in for the ad platform's servers behind the Pro.QH360API client. No network: it holds
// accounts, report rows and ad-status (FengWu) items, loaded from the JSON file named by the
// environment variable QH360_API_DATA or added by a test, and serves only what it holds.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace Pro.QH360API
{
    public class ApiAccount
    {
        public long accountId { get; set; }
        public string userName { get; set; }
        public string accessToken { get; set; }
    }

    /// <summary>
    /// One report row: kind is keyword, creative, group, campaign, sublink, account, region, city,
    /// invalidClick, queryword or fengwu; device PC or MOBILE. name is the item's text (campaign or
    /// keyword name, search term, region or city); invalidClicks only for invalidClick rows.
    /// </summary>
    public class ApiReportRow
    {
        public long accountId { get; set; }
        public string kind { get; set; }
        public DateTime date { get; set; }
        public string device { get; set; }
        public long id { get; set; }
        public long views { get; set; }
        public long clicks { get; set; }
        public double totalCost { get; set; }
        public double avgPosition { get; set; }
        public double mavgPosition { get; set; }
        public string name { get; set; }
        public long invalidClicks { get; set; }
    }

    public class ApiFengWuItem
    {
        public long accountId { get; set; }
        public long campaignId { get; set; }
        public string adType { get; set; }
        public long id { get; set; }
        public string status { get; set; }
        public string cause { get; set; }
    }

    public static class ApiStore
    {
        public const string DataFileSetting = "QH360_API_DATA";

        private class Data
        {
            public List<ApiAccount> accounts { get; set; } = new List<ApiAccount>();
            public List<ApiReportRow> reportRows { get; set; } = new List<ApiReportRow>();
            public List<ApiFengWuItem> fengWuItems { get; set; } = new List<ApiFengWuItem>();
        }

        private static readonly object mLock = new object();
        private static Data mData;

        private static Data Current
        {
            get
            {
                if (mData == null)
                {
                    string lFile = Environment.GetEnvironmentVariable(DataFileSetting);
                    mData = !string.IsNullOrEmpty(lFile) && File.Exists(lFile)
                        ? JsonSerializer.Deserialize<Data>(File.ReadAllText(lFile), new JsonSerializerOptions { PropertyNameCaseInsensitive = true })
                        : new Data();
                }
                return mData;
            }
        }

        public static void AddAccount(ApiAccount aAccount)
        {
            lock (mLock) { Current.accounts.Add(aAccount); }
        }

        public static void AddReportRow(ApiReportRow aRow)
        {
            lock (mLock) { Current.reportRows.Add(aRow); }
        }

        public static void AddFengWuItem(ApiFengWuItem aItem)
        {
            lock (mLock) { Current.fengWuItems.Add(aItem); }
        }

        public static ApiAccount FindAccount(long aAccountId)
        {
            lock (mLock) { return Current.accounts.FirstOrDefault(a => a.accountId == aAccountId); }
        }

        public static List<ApiAccount> Accounts()
        {
            lock (mLock) { return Current.accounts.ToList(); }
        }

        /// <summary>
        /// The account a header signs in as, or null when the store does not hold it.
        /// </summary>
        internal static ApiAccount Authenticate(Common.APIAuthHeader aHeader)
        {
            if (aHeader == null) return null;
            ApiAccount lAccount = FindAccount(aHeader.accountId);
            return lAccount != null && lAccount.accessToken == aHeader.accessToken ? lAccount : null;
        }

        internal static List<ApiReportRow> ReportRows(Func<ApiReportRow, bool> aFilter)
        {
            lock (mLock) { return Current.reportRows.Where(aFilter).OrderBy(r => r.date).ThenBy(r => r.id).ToList(); }
        }

        internal static List<ApiFengWuItem> FengWuItems(Func<ApiFengWuItem, bool> aFilter)
        {
            lock (mLock) { return Current.fengWuItems.Where(aFilter).OrderBy(r => r.id).ToList(); }
        }
    }
}
