/*
 * Formats one report row of each level into text cells for export, all through CenterRow.Fields:
 * account name, date range text, the level's own id and name columns, then five figures. The cell
 * order must match GridConfig.ExportTitles for the same level. ExportTitles drops the date, device
 * and figure columns from GridShowColumns and wraps the rest in the same outer columns, so
 * changing only one side misaligns headers and cells.
 */
using System.Collections.Generic;
using System.Globalization;
using Report.Model;
using Report.Model.Common;
using Report.Model.CommEnum;
using Report.Model.ReportDB;

namespace Report.MainReport.Common
{
    /// <summary>
    /// 导出行的公共列：账户、日期范围在前，展示、点击、消费、点击率、平均点击价格在后
    /// </summary>
    internal static class CenterRow
    {
        /// <summary>
        /// aItems are the level's own columns in order; a null item becomes an empty cell, and any
        /// other item becomes its ToString text.
        /// </summary>
        public static List<string> Fields(string aAccountName, string aDateRange, MReportBase aRow, params object[] aItems)
        {
            List<string> lFields = new List<string> { aAccountName, aDateRange };
            foreach (object lItem in aItems)
            {
                lFields.Add(lItem == null ? string.Empty : lItem.ToString());
            }
            // Figures use the invariant culture, so the decimal separator is a dot whatever the
            // machine's regional settings.
            lFields.Add(aRow.Views.ToString(CultureInfo.InvariantCulture));
            lFields.Add(aRow.Clicks.ToString(CultureInfo.InvariantCulture));
            lFields.Add(aRow.Cost.ToString("0.00", CultureInfo.InvariantCulture));
            // Example: 1000 views, 25 clicks and a cost of 50 give a CTR of 0.025, printed as
            // 2.50%, and a CPC printed as 2.00.
            lFields.Add((aRow.CTR * 100).ToString("0.00", CultureInfo.InvariantCulture) + "%");
            lFields.Add(aRow.CPC.ToString("0.00", CultureInfo.InvariantCulture));
            return lFields;
        }
    }

    /// <summary>
    /// 账户级：账户、日期、账户ID、数据
    /// </summary>
    public static class CenterAccountHelper
    {
        public static List<string> GetContentData(VAccountRpt aRow)
        {
            // Gives eight cells: name, date text, account id, then the five figures, matching
            // DataGridConfig.Account.
            return CenterRow.Fields(aRow.VAccountName, aRow.VDataRange, aRow, aRow.AccountID);
        }
    }

    /// <summary>
    /// 计划级：账户、日期、计划ID、计划名、数据
    /// </summary>
    public static class CenterPlanHelper
    {
        public static List<string> GetContentData(VPlan aRow)
        {
            return CenterRow.Fields(aRow.VAccountName, aRow.VDataRange, aRow, aRow.CampaignID, aRow.CampaignName);
        }
    }

    public static class CenterGroupHelper
    {
        public static List<string> GetContentData(VGroup aRow)
        {
            return CenterRow.Fields(aRow.VAccountName, aRow.VDataRange, aRow, aRow.GroupID, aRow.GroupName);
        }
    }

    public static class CenterKeywordHelper
    {
        public static List<string> GetContentData(VKeyword aRow)
        {
            return CenterRow.Fields(aRow.VAccountName, aRow.VDateRange, aRow, aRow.KeywordID, aRow.Keyword);
        }
    }

    public static class CenterCreativeHelper
    {
        public static List<string> GetContentData(VCreative aRow)
        {
            return CenterRow.Fields(aRow.VAccountName, aRow.VDateRange, aRow, aRow.CreativeID, aRow.Title);
        }
    }

    public static class CenterSublinkHelper
    {
        public static List<string> GetContentData(VSublinkRpt aRow)
        {
            return CenterRow.Fields(aRow.VAccountName, aRow.VDateRange, aRow, aRow.SublinkID, aRow.SublinkName);
        }
    }

    /// <summary>
    /// 蜂窝级与蜂窝报表的行相同
    /// </summary>
    public static class CenterFengwuHelper
    {
        public static List<string> GetContentData(ReportMold aMold, VFengwuRpt aRow)
        {
            return CenterRow.Fields(aRow.VAccountName, aRow.VDataRange, aRow, aRow.FengwuID, aRow.FengwuName);
        }
    }

    public static class CenterQuerywordHelper
    {
        public static List<string> GetContentData(VQueryword aRow)
        {
            return CenterRow.Fields(aRow.VAccountName, aRow.VDateRange, aRow, aRow.KeywordID, aRow.Queryword);
        }
    }

    /// <summary>
    /// 无效点击：账户、日期、计划ID、计划名、被过滤点击、数据
    /// </summary>
    public static class CenterInvalidateHelper
    {
        public static List<string> GetContentData(VInvalidateClick aRow, BaseReportFileFilter aFilter)
        {
            // InvalidClicks sits after the campaign columns and before the figures, matching
            // InvalidateReport's column order, so this row has ten cells. Clicks among the figures
            // is still the total number of clicks.
            return CenterRow.Fields(aRow.VAccountName, aRow.VDateRange, aRow, aRow.CampaignID, aRow.CampaignName, aRow.InvalidClicks);
        }
    }

    /// <summary>
    /// 地域：账户、日期、地域代码、省名、数据
    /// </summary>
    public static class CenterRegionHelper
    {
        public static List<string> GetContentData(VRegion aRow, BaseReportFileFilter aFilter)
        {
            // The name cell comes from VProvinceName; it lines up with the RegionName column,
            // whose export header is 省份.
            return CenterRow.Fields(aRow.VAccountName, aRow.VDateRange, aRow, aRow.RegionID, aRow.VProvinceName);
        }
    }

    public static class CenterCityHelper
    {
        public static List<string> GetContentData(VCity aRow, BaseReportFileFilter aFilter)
        {
            return CenterRow.Fields(aRow.VAccountName, aRow.VDateRange, aRow, aRow.CityID, aRow.CityName);
        }
    }
}
