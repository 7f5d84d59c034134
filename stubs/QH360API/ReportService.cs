// Stand-in for the ad platform's report service. Counts and pages are computed from the rows
// ApiStore holds for the signed-in account, filtered by the request's dates (or today for the
// "Now" calls) and device (a request without a device counts every device); pages hold PageSize
// rows, numbered from 1.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Pro.QH360API.Common;
using Pro.QH360API.Model.Request;
using Pro.QH360API.Model.Response;

namespace Pro.QH360API.Services
{
    public class ReportService
    {
        public const int PageSize = 500;

        private readonly APIAuthHeader mHeader;

        public ReportService(APIAuthHeader aHeader)
        {
            mHeader = aHeader;
        }

        #region 查询

        private List<ApiReportRow> Rows(string aKind, ReportRequest.NowCountType aRequest, out OperationResult aResult)
        {
            ApiAccount lAccount = ApiStore.Authenticate(mHeader);
            if (lAccount == null)
            {
                aResult = new OperationResult { Status = ResultStatus.Failed, Message = "authentication failed" };
                return new List<ApiReportRow>();
            }
            DateTime lStart = DateTime.Today, lEnd = DateTime.Today;
            ReportRequest.CountType lDated = aRequest as ReportRequest.CountType;
            if (lDated != null)
            {
                lStart = DateTime.ParseExact(lDated.startDate, "yyyy-MM-dd", CultureInfo.InvariantCulture);
                lEnd = DateTime.ParseExact(lDated.endDate, "yyyy-MM-dd", CultureInfo.InvariantCulture);
            }
            aResult = new OperationResult { Status = ResultStatus.OK };
            return ApiStore.ReportRows(r => r.accountId == lAccount.accountId && r.kind == aKind
                && (string.IsNullOrEmpty(aRequest.type) || string.Equals(r.device, aRequest.type, StringComparison.OrdinalIgnoreCase))
                && r.date.Date >= lStart && r.date.Date <= lEnd);
        }

        private OperationResult Count(string aKind, ReportRequest.NowCountType aRequest, out ReportResponse.ReportCountType aCount)
        {
            OperationResult lResult;
            int lTotal = Rows(aKind, aRequest, out lResult).Count;
            aCount = new ReportResponse.ReportCountType { totalNumber = lTotal, totalPage = (lTotal + PageSize - 1) / PageSize };
            return lResult;
        }

        private OperationResult Page<T>(string aKind, ReportRequest.NowCountType aRequest, int aPage, Func<ApiReportRow, T> aItem, out List<T> aList)
            where T : ReportResponse.ReportItem
        {
            OperationResult lResult;
            aList = Rows(aKind, aRequest, out lResult).Skip((aPage - 1) * PageSize).Take(PageSize).Select(r =>
            {
                T lItem = aItem(r);
                lItem.date = r.date;
                lItem.views = r.views;
                lItem.clicks = r.clicks;
                lItem.totalCost = r.totalCost;
                lItem.name = r.name;
                return lItem;
            }).ToList();
            return lResult;
        }

        #endregion

        #region 关键词

        public OperationResult keywordCount(ReportRequest.KeywordCountType aRequest, out ReportResponse.ReportCountType aCount)
        {
            return Count("keyword", aRequest, out aCount);
        }

        public OperationResult keywordNowCount(ReportRequest.KeywordNowCountType aRequest, out ReportResponse.ReportCountType aCount)
        {
            return Count("keyword", aRequest, out aCount);
        }

        public OperationResult keyword(ReportRequest.KeywordType aRequest, out ReportResponse.KeywordType aResponse)
        {
            return Keyword(aRequest, aRequest.page, out aResponse);
        }

        public OperationResult keywordNow(ReportRequest.KeywordNowType aRequest, out ReportResponse.KeywordType aResponse)
        {
            return Keyword(aRequest, aRequest.page, out aResponse);
        }

        private OperationResult Keyword(ReportRequest.NowCountType aRequest, int aPage, out ReportResponse.KeywordType aResponse)
        {
            List<ReportResponse.KeywordItem> lList;
            OperationResult lResult = Page("keyword", aRequest, aPage,
                r => new ReportResponse.KeywordItem { keywordId = r.id, avgPosition = r.avgPosition, mavgPosition = r.mavgPosition }, out lList);
            aResponse = new ReportResponse.KeywordType { keywordList = lList };
            return lResult;
        }

        #endregion

        #region 创意

        public OperationResult creativeCount(ReportRequest.CreativeCountType aRequest, out ReportResponse.ReportCountType aCount)
        {
            return Count("creative", aRequest, out aCount);
        }

        public OperationResult creativeNowCount(ReportRequest.CreativeNowCountType aRequest, out ReportResponse.ReportCountType aCount)
        {
            return Count("creative", aRequest, out aCount);
        }

        public OperationResult creative(ReportRequest.CreativeType aRequest, out ReportResponse.CreativeType aResponse)
        {
            return Creative(aRequest, aRequest.page, out aResponse);
        }

        public OperationResult creativeNow(ReportRequest.CreativeNowType aRequest, out ReportResponse.CreativeType aResponse)
        {
            return Creative(aRequest, aRequest.page, out aResponse);
        }

        private OperationResult Creative(ReportRequest.NowCountType aRequest, int aPage, out ReportResponse.CreativeType aResponse)
        {
            List<ReportResponse.CreativeItem> lList;
            OperationResult lResult = Page("creative", aRequest, aPage, r => new ReportResponse.CreativeItem { creativeId = r.id }, out lList);
            aResponse = new ReportResponse.CreativeType { creativeList = lList };
            return lResult;
        }

        #endregion

        #region 推广组

        public OperationResult groupCount(ReportRequest.GroupCountType aRequest, out ReportResponse.ReportCountType aCount)
        {
            return Count("group", aRequest, out aCount);
        }

        public OperationResult groupNowCount(ReportRequest.GroupNowCountType aRequest, out ReportResponse.ReportCountType aCount)
        {
            return Count("group", aRequest, out aCount);
        }

        public OperationResult group(ReportRequest.GroupType aRequest, out ReportResponse.GroupType aResponse)
        {
            return Group(aRequest, aRequest.page, out aResponse);
        }

        public OperationResult groupNow(ReportRequest.GroupNowType aRequest, out ReportResponse.GroupType aResponse)
        {
            return Group(aRequest, aRequest.page, out aResponse);
        }

        private OperationResult Group(ReportRequest.NowCountType aRequest, int aPage, out ReportResponse.GroupType aResponse)
        {
            List<ReportResponse.GroupItem> lList;
            OperationResult lResult = Page("group", aRequest, aPage, r => new ReportResponse.GroupItem { groupId = r.id }, out lList);
            aResponse = new ReportResponse.GroupType { groupList = lList };
            return lResult;
        }

        #endregion

        #region 推广计划

        public OperationResult campaignCount(ReportRequest.CampaignCountType aRequest, out ReportResponse.ReportCountType aCount)
        {
            return Count("campaign", aRequest, out aCount);
        }

        public OperationResult campaignNowCount(ReportRequest.CampaignNowCountType aRequest, out ReportResponse.ReportCountType aCount)
        {
            return Count("campaign", aRequest, out aCount);
        }

        public OperationResult campaign(ReportRequest.CampaignType aRequest, out ReportResponse.CampaignType aResponse)
        {
            return Campaign(aRequest, aRequest.page, out aResponse);
        }

        public OperationResult campaignNow(ReportRequest.CampaignNowType aRequest, out ReportResponse.CampaignType aResponse)
        {
            return Campaign(aRequest, aRequest.page, out aResponse);
        }

        private OperationResult Campaign(ReportRequest.NowCountType aRequest, int aPage, out ReportResponse.CampaignType aResponse)
        {
            List<ReportResponse.CampaignItem> lList;
            OperationResult lResult = Page("campaign", aRequest, aPage, r => new ReportResponse.CampaignItem { campaignId = r.id }, out lList);
            aResponse = new ReportResponse.CampaignType { campaignList = lList };
            return lResult;
        }

        #endregion

        #region 子链

        public OperationResult sublinkCount(ReportRequest.SublinkCountType aRequest, out ReportResponse.ReportCountType aCount)
        {
            return Count("sublink", aRequest, out aCount);
        }

        public OperationResult sublinkNowCount(ReportRequest.SublinkNowCountType aRequest, out ReportResponse.ReportCountType aCount)
        {
            return Count("sublink", aRequest, out aCount);
        }

        public OperationResult sublink(ReportRequest.SublinkType aRequest, out ReportResponse.SublinkType aResponse)
        {
            return Sublink(aRequest, aRequest.page, out aResponse);
        }

        public OperationResult sublinkNow(ReportRequest.SublinkNowType aRequest, out ReportResponse.SublinkType aResponse)
        {
            return Sublink(aRequest, aRequest.page, out aResponse);
        }

        private OperationResult Sublink(ReportRequest.NowCountType aRequest, int aPage, out ReportResponse.SublinkType aResponse)
        {
            List<ReportResponse.SublinkItem> lList;
            OperationResult lResult = Page("sublink", aRequest, aPage, r => new ReportResponse.SublinkItem { sublinkId = r.id }, out lList);
            aResponse = new ReportResponse.SublinkType { sublinkList = lList };
            return lResult;
        }

        #endregion

        #region 账户、地域、城市、搜索词、蜂窝、无效点击

        public OperationResult accountCount(ReportRequest.AccountCountType aRequest, out ReportResponse.ReportCountType aCount)
        {
            return Count("account", aRequest, out aCount);
        }

        public OperationResult account(ReportRequest.AccountType aRequest, out ReportResponse.ItemListType aResponse)
        {
            return Items("account", aRequest, out aResponse);
        }

        public OperationResult regionCount(ReportRequest.RegionCountType aRequest, out ReportResponse.ReportCountType aCount)
        {
            return Count("region", aRequest, out aCount);
        }

        public OperationResult region(ReportRequest.RegionType aRequest, out ReportResponse.ItemListType aResponse)
        {
            return Items("region", aRequest, out aResponse);
        }

        public OperationResult cityCount(ReportRequest.CityCountType aRequest, out ReportResponse.ReportCountType aCount)
        {
            return Count("city", aRequest, out aCount);
        }

        public OperationResult city(ReportRequest.CityType aRequest, out ReportResponse.ItemListType aResponse)
        {
            return Items("city", aRequest, out aResponse);
        }

        public OperationResult querywordCount(ReportRequest.QuerywordCountType aRequest, out ReportResponse.ReportCountType aCount)
        {
            return Count("queryword", aRequest, out aCount);
        }

        public OperationResult queryword(ReportRequest.QuerywordType aRequest, out ReportResponse.ItemListType aResponse)
        {
            return Items("queryword", aRequest, out aResponse);
        }

        public OperationResult fengwuCount(ReportRequest.FengwuCountType aRequest, out ReportResponse.ReportCountType aCount)
        {
            return Count("fengwu", aRequest, out aCount);
        }

        public OperationResult fengwu(ReportRequest.FengwuType aRequest, out ReportResponse.ItemListType aResponse)
        {
            return Items("fengwu", aRequest, out aResponse);
        }

        public OperationResult invalidClickCount(ReportRequest.InvalidClickCountType aRequest, out ReportResponse.ReportCountType aCount)
        {
            return Count("invalidClick", aRequest, out aCount);
        }

        public OperationResult invalidClick(ReportRequest.InvalidClickType aRequest, out ReportResponse.InvalidClickType aResponse)
        {
            List<ReportResponse.InvalidClickItem> lList;
            OperationResult lResult = Page("invalidClick", aRequest, aRequest.page, r => new ReportResponse.InvalidClickItem { id = r.id, invalidClicks = r.invalidClicks }, out lList);
            aResponse = new ReportResponse.InvalidClickType { invalidClickList = lList };
            return lResult;
        }

        private OperationResult Items(string aKind, ReportRequest.PageType aRequest, out ReportResponse.ItemListType aResponse)
        {
            List<ReportResponse.ItemWithId> lList;
            OperationResult lResult = Page(aKind, aRequest, aRequest.page, r => new ReportResponse.ItemWithId { id = r.id }, out lList);
            aResponse = new ReportResponse.ItemListType { itemList = lList };
            return lResult;
        }

        #endregion
    }
}
