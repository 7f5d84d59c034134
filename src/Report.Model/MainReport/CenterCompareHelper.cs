/*
 * Turns one account comparison row into twelve text cells and supplies the twelve matching
 * headers, so an export can lay the selected and compared figures side by side. Titles and
 * GetContentData both walk the five figures in the same order: cost, views, clicks, CTR, CPC.
 */
using System.Collections.Generic;
using System.Globalization;
using Report.Model;
using Report.Model.ReportDB;

namespace Report.MainReport.Common
{
    /// <summary>
    /// 账户汇总的一行：账户ID、账户，选择范围与对比范围各自的消费、展示、点击、点击率、平均点击价格
    /// </summary>
    public static class CenterCompareHelper
    {
        private static readonly string[] mFigures = { "消费", "展示", "点击", "点击率", "平均点击价格" };

        /// <summary>
        /// 标题，与 GetContentData 的字段同序
        /// </summary>
        public static List<string> Titles
        {
            // Builds a fresh list on each read: two id columns, then five selected-range headers
            // and five compared-range headers.
            get
            {
                List<string> lTitles = new List<string> { "账户ID", "账户" };
                foreach (string lFigure in mFigures)
                {
                    lTitles.Add("选择范围" + lFigure);
                }
                foreach (string lFigure in mFigures)
                {
                    lTitles.Add("对比范围" + lFigure);
                }
                return lTitles;
            }
        }

        public static List<string> GetContentData(VCompareAccounts aRow)
        {
            List<string> lFields = new List<string> { aRow.AccountID.ToString(CultureInfo.InvariantCulture), aRow.AccountName };
            lFields.AddRange(Figures(aRow.Select));
            lFields.AddRange(Figures(aRow.Compared));
            return lFields;
        }

        private static IEnumerable<string> Figures(AccountSevenCost aCost)
        {
            // A missing range prints as zeros (0.00, 0, 0, 0.00%, 0.00) instead of throwing.
            aCost = aCost ?? new AccountSevenCost();
            yield return aCost.Cost.ToString("0.00", CultureInfo.InvariantCulture);
            yield return aCost.Views.ToString(CultureInfo.InvariantCulture);
            yield return aCost.Clicks.ToString(CultureInfo.InvariantCulture);
            // CTR is a ratio, so it is scaled to percent: 3 clicks over 200 views is 0.015,
            // printed as 1.50%.
            yield return (aCost.CTR * 100).ToString("0.00", CultureInfo.InvariantCulture) + "%";
            yield return aCost.CPC.ToString("0.00", CultureInfo.InvariantCulture);
        }
    }
}
