/*
 * Downloads one kind of report for the command's account over a date range and replaces the stored
 * rows with it. StartMission calls Fetch, which builds a ReportService from the account's auth
 * header. Fetch first asks Count for every device's page total, then walks each page through Page,
 * tagging rows with their device and reporting progress on the command. Each subclass's Count and
 * Page build their requests through Request, which reads the range and device that Fetch keeps in
 * fields, so those calls only make sense while Fetch is running. A null from Fetch, for a missing
 * header or a cancel, means nothing is written.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Pro.QH360API.Common;
using Pro.QH360API.Model.Request;
using Pro.QH360API.Model.Response;
using Pro.QH360API.Services;
using Report.Bll.BReportFactory;
using Report.Model.CommEnum;
using Report.Model.Log;
using Report.Model.ReportDB;

namespace Report.Bll.ReportDownload
{
    /// <summary>
    /// 报表下载的公共部分：按设备分页取命令所属账户在日期范围内的一种报表，报告进度，取消即停；
    /// 全部取完后替换报表库中该日期范围的行。接口不认识的账户什么也不下载。
    /// </summary>
    public abstract class BaseReportDownload<T> where T : MReportBase, new()
    {
        /// <summary>
        /// Supplies the account key for both the auth header lookup and the database connection,
        /// plus the cancel flag and progress sink used while paging.
        /// </summary>
        private readonly TaskCommand mComm;
        /// <summary>
        /// mStart, mEnd and mDevice are the current request's range and device as text; Fetch sets
        /// them before each Count and Page call, and Request copies them into every request it
        /// builds.
        /// </summary>
        private string mStart;
        private string mEnd;
        private string mDevice;

        protected BaseReportDownload(TaskCommand aComm)
        {
            mComm = aComm;
        }

        /// <summary>
        /// 下载并写入日期范围（含两端）内的报表
        /// </summary>
        public void StartMission(DateTime aStart, DateTime aEnd)
        {
            try
            {
                // StartMission always asks for both devices, and rows are written only after every
                // page is in, so an exception or cancel midway leaves the stored rows untouched.
                List<T> lRows = Fetch(aStart, aEnd, DeviceType.All);
                if (lRows == null)
                {
                    return;
                }
                // The connection is chosen by the command's key and is closed by the using block
                // even if Replace throws.
                using (DbConnection lConn = BLLFactory.DBManager.DbCon.GetConn(mComm.Key))
                {
                    BLLFactory.For<T>().Replace(lConn, aStart, aEnd, lRows);
                }
            }
            catch (Exception ex)
            {
                // Any error from fetching or writing ends here; it is logged under the concrete
                // class name, e.g. PlanReportManager, and not rethrown, so the caller sees a
                // normal return.
                MyLog.Log.Print.Error(GetType().Name + " 报表下载错误", ex);
            }
        }

        /// <summary>
        /// 取接口的行；没有认证头或取消时返回 null
        /// </summary>
        internal List<T> Fetch(DateTime aStart, DateTime aEnd, DeviceType aDevice)
        {
            // An account the auth header lookup does not know yields null, which StartMission
            // treats the same as a cancel.
            APIAuthHeader lHeader = AuthHeaderFactory.GetAuthHeaderByID(mComm.Key.Key);
            if (lHeader == null)
            {
                return null;
            }
            ReportService lService = new ReportService(lHeader);
            // Dates are sent as yyyy-MM-dd text, so any time of day in aStart or aEnd is dropped
            // and only the calendar day is requested.
            mStart = aStart.ToString("yyyy-MM-dd");
            mEnd = aEnd.ToString("yyyy-MM-dd");
            // All expands to PC then Mobile; any other value is fetched alone. Each device is
            // turned into its ReportDeviceType name, because the request's type field is filled
            // from that text rather than the DeviceType number.
            DeviceType[] lDevices = aDevice == DeviceType.All ? new[] { DeviceType.PC, DeviceType.Mobile } : new[] { aDevice };
            Dictionary<DeviceType, int> lPages = new Dictionary<DeviceType, int>();
            foreach (DeviceType lDevice in lDevices)
            {
                mDevice = lDevice == DeviceType.PC ? ReportDeviceType.PC.ToString() : ReportDeviceType.MOBILE.ToString();
                // This first pass only counts pages, so the progress total is known before any
                // page is fetched; e.g. 3 PC pages and 2 Mobile pages give a total of 5.
                lPages[lDevice] = Count(lService);
            }
            int lTotal = lPages.Values.Sum();
            int lDone = 0;
            List<T> lRows = new List<T>();
            foreach (DeviceType lDevice in lDevices)
            {
                mDevice = lDevice == DeviceType.PC ? ReportDeviceType.PC.ToString() : ReportDeviceType.MOBILE.ToString();
                // Pages are numbered from 1 up to the count inclusive; a count of 0 skips the
                // device entirely.
                for (int lPage = 1; lPage <= lPages[lDevice]; lPage++)
                {
                    // Cancel is checked before each page request, so at most the page in flight
                    // finishes, and the rows gathered so far are discarded by returning null.
                    if (mComm.IsCancel)
                    {
                        return null;
                    }
                    foreach (T lRow in Page(lService, lPage))
                    {
                        // The device comes from the loop, not from the API item, and is stored as
                        // the DeviceType number.
                        lRow.Device = (int)lDevice;
                        lRows.Add(lRow);
                    }
                    // Progress rises once per page across all devices, so in the 3 + 2 example it
                    // reports 1/5 through 5/5.
                    mComm.ReportValue(++lDone, lTotal);
                }
            }
            // A cancel that arrives during the last page still discards all rows.
            return mComm.IsCancel ? null : lRows;
        }

        /// <summary>
        /// 当前设备的页数
        /// </summary>
        protected abstract int Count(ReportService aService);

        /// <summary>
        /// 当前设备的一页
        /// </summary>
        protected abstract IEnumerable<T> Page(ReportService aService, int aPage);

        /// <summary>
        /// 当前日期范围与设备的请求
        /// </summary>
        protected TRequest Request<TRequest>(int aPage) where TRequest : ReportRequest.CountType, new()
        {
            // Count requests are built with page 0; only request types that are a
            // ReportRequest.PageType receive the page number, so any other type carries no page at
            // all.
            TRequest lRequest = new TRequest { startDate = mStart, endDate = mEnd, type = mDevice };
            ReportRequest.PageType lPaged = lRequest as ReportRequest.PageType;
            if (lPaged != null)
            {
                lPaged.page = aPage;
            }
            return lRequest;
        }

        /// <summary>
        /// 接口一项的日期与数据填入报表行
        /// </summary>
        protected static T Row(ReportResponse.ReportItem aItem, T aRow)
        {
            // Only the day part of the item's date is kept. The shared fields are copied here,
            // after each subclass's object initializer has already set its own IDs and names.
            aRow.RDate = aItem.date.Date;
            aRow.Views = aItem.views;
            aRow.Clicks = aItem.clicks;
            aRow.Cost = aItem.totalCost;
            return aRow;
        }

        /// <summary>
        /// A missing count response counts as 0 pages, so that device adds no rows and nothing to
        /// the progress total.
        /// </summary>
        protected static int Pages(ReportResponse.ReportCountType aCount)
        {
            return aCount == null ? 0 : aCount.totalPage;
        }
    }
}

namespace Report.Bll.ReportDB
{
    using Report.Bll.ReportDownload;

    /// <summary>
    /// 账户报表下载
    /// </summary>
    public class AccountReportManager : BaseReportDownload<MAccountRpt>
    {
        public AccountReportManager(TaskCommand aComm) : base(aComm) { }

        /// <summary>
        /// Each subclass pairs a count call with the matching list call of the same report, and
        /// both read their range and device from the base fields through Request.
        /// </summary>
        protected override int Count(ReportService aService)
        {
            ReportResponse.ReportCountType lCount;
            aService.accountCount(Request<ReportRequest.AccountCountType>(0), out lCount);
            return Pages(lCount);
        }

        /// <summary>
        /// Select is lazy: the rows are built, and Row applied, only when Fetch enumerates the
        /// sequence, which it does immediately for this page.
        /// </summary>
        protected override IEnumerable<MAccountRpt> Page(ReportService aService, int aPage)
        {
            ReportResponse.ItemListType lResponse;
            aService.account(Request<ReportRequest.AccountType>(aPage), out lResponse);
            return lResponse.itemList.Select(i => Row(i, new MAccountRpt { AccountID = i.id }));
        }
    }

    /// <summary>
    /// 子链报表下载
    /// </summary>
    public class SublinkReportDownload : BaseReportDownload<MSublinkRpt>
    {
        public SublinkReportDownload(TaskCommand aComm) : base(aComm) { }

        protected override int Count(ReportService aService)
        {
            ReportResponse.ReportCountType lCount;
            aService.sublinkCount(Request<ReportRequest.SublinkCountType>(0), out lCount);
            return Pages(lCount);
        }

        protected override IEnumerable<MSublinkRpt> Page(ReportService aService, int aPage)
        {
            ReportResponse.SublinkType lResponse;
            aService.sublink(Request<ReportRequest.SublinkType>(aPage), out lResponse);
            // Sublink rows take their ID from sublinkId and their name from the item's name.
            return lResponse.sublinkList.Select(i => Row(i, new MSublinkRpt { SublinkID = i.sublinkId, SublinkName = i.name }));
        }
    }
}

namespace Report.Bll.PlanReport
{
    using Report.Bll.ReportDownload;

    /// <summary>
    /// 计划报表下载
    /// </summary>
    public class PlanReportManager : BaseReportDownload<MPlan>
    {
        public PlanReportManager(TaskCommand aComm) : base(aComm) { }

        protected override int Count(ReportService aService)
        {
            ReportResponse.ReportCountType lCount;
            aService.campaignCount(Request<ReportRequest.CampaignCountType>(0), out lCount);
            return Pages(lCount);
        }

        protected override IEnumerable<MPlan> Page(ReportService aService, int aPage)
        {
            ReportResponse.CampaignType lResponse;
            aService.campaign(Request<ReportRequest.CampaignType>(aPage), out lResponse);
            return lResponse.campaignList.Select(i => Row(i, new MPlan { CampaignID = i.campaignId, CampaignName = i.name }));
        }
    }
}

namespace Report.Bll.GroupReport
{
    using Report.Bll.ReportDownload;

    /// <summary>
    /// 推广组报表下载
    /// </summary>
    public class GroupReportDownload : BaseReportDownload<MGroup>
    {
        public GroupReportDownload(TaskCommand aComm) : base(aComm) { }

        protected override int Count(ReportService aService)
        {
            ReportResponse.ReportCountType lCount;
            aService.groupCount(Request<ReportRequest.GroupCountType>(0), out lCount);
            return Pages(lCount);
        }

        protected override IEnumerable<MGroup> Page(ReportService aService, int aPage)
        {
            ReportResponse.GroupType lResponse;
            aService.group(Request<ReportRequest.GroupType>(aPage), out lResponse);
            return lResponse.groupList.Select(i => Row(i, new MGroup { GroupID = i.groupId, GroupName = i.name }));
        }
    }
}

namespace Report.Bll.KeywordReport
{
    using Report.Bll.ReportDownload;

    /// <summary>
    /// 关键词报表下载
    /// </summary>
    public class KeywordReportManager : BaseReportDownload<MKeyword>
    {
        public KeywordReportManager(TaskCommand aComm) : base(aComm) { }

        protected override int Count(ReportService aService)
        {
            ReportResponse.ReportCountType lCount;
            aService.keywordCount(Request<ReportRequest.KeywordCountType>(0), out lCount);
            return Pages(lCount);
        }

        protected override IEnumerable<MKeyword> Page(ReportService aService, int aPage)
        {
            ReportResponse.KeywordType lResponse;
            aService.keyword(Request<ReportRequest.KeywordType>(aPage), out lResponse);
            return lResponse.keywordList.Select(i => Row(i, new MKeyword { KeywordID = i.keywordId, Keyword = i.name }));
        }
    }
}

namespace Report.Bll.IdeaReport
{
    using Report.Bll.ReportDownload;

    /// <summary>
    /// 创意报表下载
    /// </summary>
    public class CreativeReportManager : BaseReportDownload<MIdeaRpt>
    {
        public CreativeReportManager(TaskCommand aComm) : base(aComm) { }

        protected override int Count(ReportService aService)
        {
            ReportResponse.ReportCountType lCount;
            aService.creativeCount(Request<ReportRequest.CreativeCountType>(0), out lCount);
            return Pages(lCount);
        }

        protected override IEnumerable<MIdeaRpt> Page(ReportService aService, int aPage)
        {
            ReportResponse.CreativeType lResponse;
            aService.creative(Request<ReportRequest.CreativeType>(aPage), out lResponse);
            return lResponse.creativeList.Select(i => Row(i, new MIdeaRpt { CreativeID = i.creativeId, Title = i.name }));
        }
    }
}

namespace Report.Bll.FengwuReport
{
    using Report.Bll.ReportDownload;

    /// <summary>
    /// 蜂窝报表下载
    /// </summary>
    public class FengwuReportDownload : BaseReportDownload<MFengwuRpt>
    {
        public FengwuReportDownload(TaskCommand aComm) : base(aComm) { }

        protected override int Count(ReportService aService)
        {
            ReportResponse.ReportCountType lCount;
            aService.fengwuCount(Request<ReportRequest.FengwuCountType>(0), out lCount);
            return Pages(lCount);
        }

        protected override IEnumerable<MFengwuRpt> Page(ReportService aService, int aPage)
        {
            ReportResponse.ItemListType lResponse;
            aService.fengwu(Request<ReportRequest.FengwuType>(aPage), out lResponse);
            // Fengwu shares the ItemListType response with the account, queryword, region and city
            // reports; here id and name become the fengwu ID and name.
            return lResponse.itemList.Select(i => Row(i, new MFengwuRpt { FengwuID = i.id, FengwuName = i.name }));
        }
    }
}

namespace Report.Bll.SingleQuerywordReport
{
    using Report.Bll.ReportDownload;

    /// <summary>
    /// 搜索词报表下载：ID 为搜索词所属的关键词
    /// </summary>
    public class SingleQuerywordReportManager : BaseReportDownload<MSingleQueryword>
    {
        public SingleQuerywordReportManager(TaskCommand aComm) : base(aComm) { }

        protected override int Count(ReportService aService)
        {
            ReportResponse.ReportCountType lCount;
            aService.querywordCount(Request<ReportRequest.QuerywordCountType>(0), out lCount);
            return Pages(lCount);
        }

        protected override IEnumerable<MSingleQueryword> Page(ReportService aService, int aPage)
        {
            ReportResponse.ItemListType lResponse;
            aService.queryword(Request<ReportRequest.QuerywordType>(aPage), out lResponse);
            // In this report the item's id is stored as KeywordID, and name is the search term
            // itself.
            return lResponse.itemList.Select(i => Row(i, new MSingleQueryword { KeywordID = i.id, Queryword = i.name }));
        }
    }
}

namespace Report.Bll.InvalidClickReport
{
    using Report.Bll.ReportDownload;

    /// <summary>
    /// 无效点击报表下载（按计划）
    /// </summary>
    public class InvalidClickReportDownload : BaseReportDownload<MInvalidClick>
    {
        public InvalidClickReportDownload(TaskCommand aComm) : base(aComm) { }

        protected override int Count(ReportService aService)
        {
            ReportResponse.ReportCountType lCount;
            aService.invalidClickCount(Request<ReportRequest.InvalidClickCountType>(0), out lCount);
            return Pages(lCount);
        }

        protected override IEnumerable<MInvalidClick> Page(ReportService aService, int aPage)
        {
            ReportResponse.InvalidClickType lResponse;
            aService.invalidClick(Request<ReportRequest.InvalidClickType>(aPage), out lResponse);
            // Besides the shared fields, each row carries the item's invalidClicks, while id and
            // name are kept as the campaign's.
            return lResponse.invalidClickList.Select(i => Row(i, new MInvalidClick { CampaignID = i.id, CampaignName = i.name, InvalidClicks = i.invalidClicks }));
        }
    }
}

namespace Report.Bll.RegionReport
{
    using Report.Bll.ReportDownload;

    /// <summary>
    /// 地域（省）报表下载；得到的地域名记入地域表
    /// </summary>
    public class RegionReportDownload : BaseReportDownload<MAccountRegion>
    {
        public RegionReportDownload(TaskCommand aComm) : base(aComm) { }

        protected override int Count(ReportService aService)
        {
            ReportResponse.ReportCountType lCount;
            aService.regionCount(Request<ReportRequest.RegionCountType>(0), out lCount);
            return Pages(lCount);
        }

        protected override IEnumerable<MAccountRegion> Page(ReportService aService, int aPage)
        {
            ReportResponse.ItemListType lResponse;
            aService.region(Request<ReportRequest.RegionType>(aPage), out lResponse);
            // This loop runs as soon as Page is called, before Fetch reads the rows, so every
            // region on the page goes to RegionFactory.AddRegion even if the download is later
            // cancelled and nothing is written.
            foreach (ReportResponse.ItemWithId lItem in lResponse.itemList)
            {
                RegionFactory.AddRegion(lItem.id, lItem.name);
            }
            return lResponse.itemList.Select(i => Row(i, new MAccountRegion { RegionID = i.id, RegionName = i.name }));
        }
    }

    /// <summary>
    /// 城市报表下载
    /// </summary>
    public class CityReportManager : BaseReportDownload<MCityReport>
    {
        public CityReportManager(TaskCommand aComm) : base(aComm) { }

        protected override int Count(ReportService aService)
        {
            ReportResponse.ReportCountType lCount;
            aService.cityCount(Request<ReportRequest.CityCountType>(0), out lCount);
            return Pages(lCount);
        }

        protected override IEnumerable<MCityReport> Page(ReportService aService, int aPage)
        {
            ReportResponse.ItemListType lResponse;
            aService.city(Request<ReportRequest.CityType>(aPage), out lResponse);
            // City rows map id and name the same way as region rows, but are not added to the
            // region table.
            return lResponse.itemList.Select(i => Row(i, new MCityReport { CityID = i.id, CityName = i.name }));
        }
    }
}
