/*
 * Checks that report export rows line up with their column titles: the field lists built by the
 * center helpers must match the title counts, and each value must land under the right title.
 */
using System.Collections.Generic;
using Report.MainReport.Common;
using Report.MainReport.Config;
using Report.Model;
using Report.Model.Common;
using Report.Model.ReportDB;
using Xunit;

namespace Report.Tests
{
    /// <summary>
    /// 报告界面的导出标题：基础报告与账户汇总的标题与各行字段一一对应
    /// </summary>
    public class ReportScreenRuleTests
    {
        [Fact]
        public void BaseReportTitles_LineUpWithTheRowFields()
        {
            Assert.Equal(new List<string> { "账户", "日期", "计划ID", "计划", "展示", "点击", "消费", "点击率", "平均点击价格" }, DataGridConfig.Plan.ExportTitles);
            VInvalidateClick lRow = new VInvalidateClick { VAccountName = "acc", VDateRange = "d", CampaignID = 1, CampaignName = "p", InvalidClicks = 3 };
            List<string> lTitles = DataGridConfig.InvalidateReport.ExportTitles;
            // A default filter is used, and the count check that follows ties the field list's
            // length to the title list.
            List<string> lFields = CenterInvalidateHelper.GetContentData(lRow, new BaseReportFileFilter());
            Assert.Equal(lTitles.Count, lFields.Count);
            // The column is found by its title rather than by position, so InvalidClicks = 3 must
            // show up under 被过滤点击 as the string "3".
            Assert.Equal("3", lFields[lTitles.IndexOf("被过滤点击")]);
        }

        [Fact]
        public void CompareRow_SelectedThenCompared_MissingRangeIsZero()
        {
            AccountReportData lData = new AccountReportData { SelectReport = new List<MAccountRpt> { new MAccountRpt { Views = 100, Clicks = 10, Cost = 5 } } };
            List<string> lFields = CenterCompareHelper.GetContentData(VCompareAccounts.Create(7, "acc", lData));
            Assert.Equal(CenterCompareHelper.Titles.Count, lFields.Count);
            // Selected range: cost 5 gives 5.00, click rate 10/100 gives 10.00%, and average price
            // 5/10 gives 0.50. The compared range is never set, so it yields zeros in the same
            // column order.
            Assert.Equal(new List<string> { "7", "acc", "5.00", "100", "10", "10.00%", "0.50", "0.00", "0", "0", "0.00%", "0.00" }, lFields);
        }
    }
}
