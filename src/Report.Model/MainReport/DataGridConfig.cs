/*
 * Defines, for each report level, the column list a grid shows and queries, and derives the export
 * headers from it. Each list is date, device, the level's own columns, then views, clicks and
 * cost. ExportTitles drops those five shared columns, maps the rest through a fixed table and
 * wraps them in account, date and five figure headers, matching the cells the row helpers produce.
 */
using System.Collections.Generic;
using System.Linq;

namespace Report.MainReport.Config
{
    /// <summary>
    /// 报表的配置
    /// </summary>
    public static class ReportConfig
    {
        /// <summary>
        /// 导出时一条查询带的 ID 数
        /// </summary>
        public static int TaskCount = 500;
    }

    /// <summary>
    /// 一种报表的表格列
    /// </summary>
    public class GridConfig
    {
        /// <summary>
        /// 表格显示、查询读取的列（报表库的列名）
        /// </summary>
        public List<string> GridShowColumns { get; set; }

        /// <summary>
        /// 对象列的标题
        /// </summary>
        private static readonly Dictionary<string, string> mTitles = new Dictionary<string, string>
        {
            { "AccountID", "账户ID" }, { "CampaignID", "计划ID" }, { "CampaignName", "计划" }, { "GroupID", "组ID" }, { "GroupName", "组" },
            { "KeywordID", "关键词ID" }, { "Keyword", "关键词" }, { "CreativeID", "创意ID" }, { "Title", "创意标题" },
            { "SublinkID", "外链ID" }, { "SublinkName", "外链" }, { "FengwuID", "蜂窝ID" }, { "FengwuName", "蜂窝" },
            { "Queryword", "搜索词" }, { "InvalidClicks", "被过滤点击" }, { "RegionID", "地域代码" }, { "RegionName", "省份" },
            { "CityID", "城市ID" }, { "CityName", "城市" }
        };

        /// <summary>
        /// 导出的标题，与 Center*Helper 的字段同序：账户、日期、对象的列、展示、点击、消费、点击率、平均点击价格
        /// </summary>
        public List<string> ExportTitles
        {
            get
            {
                // These five columns appear in every list built by Columns, so excluding them
                // leaves only the level's own columns. GridShowColumns must be set, or the Where
                // call throws.
                string[] lFigures = { "RDate", "Device", "Views", "Clicks", "Cost" };
                List<string> lTitles = new List<string> { "账户", "日期" };
                // A column missing from mTitles keeps its raw name as the header. Plan example:
                // RDate, Device, CampaignID, CampaignName, Views, Clicks, Cost yields 账户, 日期,
                // 计划ID, 计划, 展示, 点击, 消费, 点击率, 平均点击价格. That is nine headers for CenterPlanHelper's
                // nine cells.
                lTitles.AddRange(GridShowColumns.Where(c => !lFigures.Contains(c)).Select(c => mTitles.TryGetValue(c, out string lTitle) ? lTitle : c));
                lTitles.AddRange(new[] { "展示", "点击", "消费", "点击率", "平均点击价格" });
                return lTitles;
            }
        }
    }

    /// <summary>
    /// 各报表表格显示的列：日期、设备、对象与数据（点击率、平均点击价格由数据算出）
    /// </summary>
    public static class DataGridConfig
    {
        /// <summary>
        /// Each field holds one shared GridConfig, so changing its GridShowColumns list changes it
        /// for every user of that field.
        /// </summary>
        public static readonly GridConfig Account = Columns("AccountID");
        public static readonly GridConfig Plan = Columns("CampaignID", "CampaignName");
        public static readonly GridConfig Group = Columns("GroupID", "GroupName");
        public static readonly GridConfig Keyword = Columns("KeywordID", "Keyword");
        public static readonly GridConfig Creative = Columns("CreativeID", "Title");
        public static readonly GridConfig Sublink = Columns("SublinkID", "SublinkName");
        public static readonly GridConfig Fengwu = Columns("FengwuID", "FengwuName");
        public static readonly GridConfig SingleQueryword = Columns("KeywordID", "Queryword");
        public static readonly GridConfig InvalidateReport = Columns("CampaignID", "CampaignName", "InvalidClicks");
        public static readonly GridConfig AccountRegion = Columns("RegionID", "RegionName");
        public static readonly GridConfig CityReport = Columns("CityID", "CityName");

        private static GridConfig Columns(params string[] aColumns)
        {
            List<string> lColumns = new List<string> { "RDate", "Device" };
            lColumns.AddRange(aColumns);
            lColumns.AddRange(new[] { "Views", "Clicks", "Cost" });
            return new GridConfig { GridShowColumns = lColumns };
        }
    }
}
