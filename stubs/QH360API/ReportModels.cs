// Stand-in for the ad platform API client's report request and response models.
using System;
using System.Collections.Generic;

namespace Pro.QH360API.Model.Request
{
    public class ReportRequest
    {
        /// <summary>Today's figures: device and level.</summary>
        public class NowCountType
        {
            public string type { get; set; }
            public string level { get; set; }
        }

        public class NowType : NowCountType
        {
            public int page { get; set; }
        }

        /// <summary>A date range (yyyy-MM-dd, both ends included), device and level.</summary>
        public class CountType : NowCountType
        {
            public string startDate { get; set; }
            public string endDate { get; set; }
        }

        public class PageType : CountType
        {
            public int page { get; set; }
        }

        public class KeywordCountType : CountType { }
        public class KeywordType : PageType { }
        public class KeywordNowCountType : NowCountType { }
        public class KeywordNowType : NowType { }
        public class CreativeCountType : CountType { }
        public class CreativeType : PageType { }
        public class CreativeNowCountType : NowCountType { }
        public class CreativeNowType : NowType { }
        public class GroupCountType : CountType { }
        public class GroupType : PageType { }
        public class GroupNowCountType : NowCountType { }
        public class GroupNowType : NowType { }
        public class CampaignCountType : CountType { }
        public class CampaignType : PageType { }
        public class CampaignNowCountType : NowCountType { }
        public class CampaignNowType : NowType { }
        public class SublinkCountType : CountType { }
        public class SublinkType : PageType { }
        public class SublinkNowCountType : NowCountType { }
        public class SublinkNowType : NowType { }
        public class AccountCountType : CountType { }
        public class AccountType : PageType { }
        public class RegionCountType : CountType { }
        public class RegionType : PageType { }
        public class CityCountType : CountType { }
        public class CityType : PageType { }
        public class InvalidClickCountType : CountType { }
        public class InvalidClickType : PageType { }
        public class QuerywordCountType : CountType { }
        public class QuerywordType : PageType { }
        public class FengwuCountType : CountType { }
        public class FengwuType : PageType { }
    }
}

namespace Pro.QH360API.Model.Response
{
    public class ReportResponse
    {
        public class ReportCountType
        {
            public int totalNumber { get; set; }
            public int totalPage { get; set; }
        }

        public class ReportItem
        {
            public DateTime date { get; set; }
            public long views { get; set; }
            public long clicks { get; set; }
            public double totalCost { get; set; }
            public string name { get; set; }
        }

        public class KeywordItem : ReportItem
        {
            public long keywordId { get; set; }
            public double avgPosition { get; set; }
            public double mavgPosition { get; set; }
        }

        public class CreativeItem : ReportItem
        {
            public long creativeId { get; set; }
        }

        public class GroupItem : ReportItem
        {
            public long groupId { get; set; }
        }

        public class CampaignItem : ReportItem
        {
            public long campaignId { get; set; }
        }

        public class SublinkItem : ReportItem
        {
            public long sublinkId { get; set; }
        }

        /// <summary>An item of the account, region, city, search-term and fengwu reports.</summary>
        public class ItemWithId : ReportItem
        {
            public long id { get; set; }
        }

        public class InvalidClickItem : ItemWithId
        {
            public long invalidClicks { get; set; }
        }

        public class KeywordType { public List<KeywordItem> keywordList { get; set; } }
        public class ItemListType { public List<ItemWithId> itemList { get; set; } }
        public class InvalidClickType { public List<InvalidClickItem> invalidClickList { get; set; } }
        public class CreativeType { public List<CreativeItem> creativeList { get; set; } }
        public class GroupType { public List<GroupItem> groupList { get; set; } }
        public class CampaignType { public List<CampaignItem> campaignList { get; set; } }
        public class SublinkType { public List<SublinkItem> sublinkList { get; set; } }
    }
}
