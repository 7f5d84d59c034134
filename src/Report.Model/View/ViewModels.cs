/*
 * Builds the export rows for each report kind. Each V class derives from a report model and adds
 * the account-name and date-range text, and VRegion also adds a province name. A row is filled in
 * two steps: CopyNew (CopySingleNew for search terms) hands the source row to the inherited
 * CopyFrom, and then the caller sets the added texts. VCompareAccounts stands apart: Create folds
 * the downloaded select and compared account rows into two AccountSevenCost totals through Sum.
 */
using System.Collections.Generic;
using System.Linq;
using Report.Model.Common;
using Report.Model.ReportDB;

namespace Report.Model
{
    /// <summary>
    /// 账户报表的导出行：报表行加账户名与日期范围
    /// </summary>
    public class VAccountRpt : MAccountRpt
    {
        public string VAccountName { get; set; }

        public string VDataRange { get; set; }

        /// <summary>
        /// Only forwards the source row to CopyFrom and does not itself set VAccountName or
        /// VDataRange, so set those after this call.
        /// </summary>
        public void CopyNew(MAccountRpt aModel)
        {
            CopyFrom(aModel);
        }
    }

    public class VPlan : MPlan
    {
        public string VAccountName { get; set; }

        public string VDataRange { get; set; }

        public void CopyNew(MPlan aModel)
        {
            CopyFrom(aModel);
        }
    }

    public class VGroup : MGroup
    {
        public string VAccountName { get; set; }

        public string VDataRange { get; set; }

        public void CopyNew(MGroup aModel)
        {
            CopyFrom(aModel);
        }
    }

    public class VFengwuRpt : MFengwuRpt
    {
        public string VAccountName { get; set; }

        public string VDataRange { get; set; }

        public void CopyNew(MFengwuRpt aModel)
        {
            CopyFrom(aModel);
        }
    }

    public class VKeyword : MKeyword
    {
        public string VAccountName { get; set; }

        /// <summary>
        /// From here on the range property is spelled VDateRange, while the four classes above use
        /// VDataRange. Code that sets or binds the range by name must use the spelling of the class
        /// at hand.
        /// </summary>
        public string VDateRange { get; set; }

        public void CopyNew(MKeyword aModel)
        {
            CopyFrom(aModel);
        }
    }

    public class VCreative : MIdeaRpt
    {
        public string VAccountName { get; set; }

        public string VDateRange { get; set; }

        public void CopyNew(MIdeaRpt aModel)
        {
            CopyFrom(aModel);
        }
    }

    public class VSublinkRpt : MSublinkRpt
    {
        public string VAccountName { get; set; }

        public string VDateRange { get; set; }

        public void CopyNew(MSublinkRpt aModel)
        {
            CopyFrom(aModel);
        }
    }

    public class VQueryword : MSingleQueryword
    {
        public string VAccountName { get; set; }

        public string VDateRange { get; set; }

        /// <summary>
        /// Unlike the other classes this method is named CopySingleNew, so a caller expecting
        /// CopyNew must treat this class apart.
        /// </summary>
        public void CopySingleNew(MSingleQueryword aModel)
        {
            CopyFrom(aModel);
        }
    }

    public class VInvalidateClick : MInvalidClick
    {
        public string VAccountName { get; set; }

        public string VDateRange { get; set; }

        public void CopyNew(MInvalidClick aModel)
        {
            CopyFrom(aModel);
        }
    }

    /// <summary>
    /// 地域导出行；省名取行自带的地域名，可由地域表覆盖
    /// </summary>
    public class VRegion : MAccountRegion
    {
        public string VAccountName { get; set; }

        public string VDateRange { get; set; }

        public string VProvinceName { get; set; }

        public void CopyNew(MAccountRegion aModel)
        {
            CopyFrom(aModel);
            // Runs after CopyFrom and reads the argument's RegionName, so the province starts as
            // the source row's region name; an override from the region table must come after this
            // call.
            VProvinceName = aModel.RegionName;
        }
    }

    public class VCity : MCityReport
    {
        public string VAccountName { get; set; }

        public string VDateRange { get; set; }

        public void CopyNew(MCityReport aModel)
        {
            CopyFrom(aModel);
        }
    }

    /// <summary>
    /// 账户汇总的一行：选择范围与对比范围的账户数据
    /// </summary>
    public class VCompareAccounts
    {
        public long AccountID { get; set; }

        public string AccountName { get; set; }

        public AccountSevenCost Select { get; set; }

        public AccountSevenCost Compared { get; set; }

        /// <summary>
        /// 由账户汇总下载的结果得出；没有下载结果的范围按 0 计
        /// </summary>
        public static VCompareAccounts Create(long aAccountID, string aAccountName, AccountReportData aData)
        {
            // Each range is summed on its own: if aData has rows in SelectReport but
            // ComparedReport is null, Select gets the totals and Compared gets 0 cost, views and
            // clicks.
            return new VCompareAccounts
            {
                AccountID = aAccountID,
                AccountName = aAccountName,
                Select = Sum(aData == null ? null : aData.SelectReport),
                Compared = Sum(aData == null ? null : aData.ComparedReport)
            };
        }

        private static AccountSevenCost Sum(List<MAccountRpt> aRows)
        {
            // A null list becomes an empty one, so the sums are 0 and DayReports is empty rather
            // than null; a null row inside the list still throws from the lambdas below.
            aRows = aRows ?? new List<MAccountRpt>();
            // Each figure is summed over all rows. For example, rows with cost 15 and 20, views 10
            // and 20, and clicks 1 and 3 give Cost 35, Views 30 and Clicks 4, and DayReports is
            // set to the rows themselves.
            return new AccountSevenCost
            {
                Cost = aRows.Sum(r => r.Cost),
                Views = aRows.Sum(r => r.Views),
                Clicks = aRows.Sum(r => r.Clicks),
                DayReports = aRows
            };
        }
    }
}
