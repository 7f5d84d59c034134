/*
 * Row types for the report database: a base with date, device and the three raw figures, plus one
 * subclass per report level that adds its id and name columns. CTR and CPC are computed on each
 * read rather than stored, so they follow the current figures and have no setter. AccountSevenCost
 * carries the same figures for a whole date range, plus its daily rows.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Report.Model.ReportDB
{
    /// <summary>
    /// 报表库中一行的公共部分：日期、设备（1 计算机，2 移动）与数据；点击率与平均点击价格由数据算出
    /// </summary>
    public class MReportBase
    {
        public DateTime RDate { get; set; }

        public int Device { get; set; }

        public long Views { get; set; }

        public long Clicks { get; set; }

        public double Cost { get; set; }

        /// <summary>
        /// 点击率：展示为 0 时为 0
        /// </summary>
        public double CTR
        {
            // The zero guard avoids NaN or infinity from dividing by zero views. Example: 25
            // clicks over 1000 views gives 0.025.
            get { return Views == 0 ? 0 : (double)Clicks / Views; }
        }

        /// <summary>
        /// 平均点击价格：点击为 0 时为 0
        /// </summary>
        public double CPC
        {
            // Example: a cost of 50 over 25 clicks gives 2.0. With no clicks, 0 is returned
            // instead of infinity or NaN.
            get { return Clicks == 0 ? 0 : Cost / Clicks; }
        }

        /// <summary>
        /// 复制来源行的全部可写属性
        /// </summary>
        protected void CopyFrom(MReportBase aSource)
        {
            // Reads the properties of the source's runtime type, so properties of derived types
            // are visited too; a null source throws here.
            foreach (PropertyInfo lProperty in aSource.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                // Copies a property only when it has a setter and is declared in this object's
                // class or one of its bases. An MPlan copied into an MPlan gets every figure plus
                // CampaignID and CampaignName. An MGroup copied into an MPlan gets only the shared
                // date, device and figures. CTR and CPC are skipped because they are read-only.
                if (lProperty.CanWrite && lProperty.DeclaringType.IsAssignableFrom(GetType()))
                {
                    lProperty.SetValue(this, lProperty.GetValue(aSource));
                }
            }
        }
    }

    /// <summary>
    /// 账户报表
    /// </summary>
    public class MAccountRpt : MReportBase
    {
        public long AccountID { get; set; }
    }

    /// <summary>
    /// 计划报表
    /// </summary>
    public class MPlan : MReportBase
    {
        public long CampaignID { get; set; }

        public string CampaignName { get; set; }
    }

    /// <summary>
    /// 推广组报表
    /// </summary>
    public class MGroup : MReportBase
    {
        public long GroupID { get; set; }

        public string GroupName { get; set; }
    }

    /// <summary>
    /// 关键词报表
    /// </summary>
    public class MKeyword : MReportBase
    {
        public long KeywordID { get; set; }

        public string Keyword { get; set; }
    }

    /// <summary>
    /// 创意报表
    /// </summary>
    public class MIdeaRpt : MReportBase
    {
        public long CreativeID { get; set; }

        public string Title { get; set; }
    }

    /// <summary>
    /// 子链报表
    /// </summary>
    public class MSublinkRpt : MReportBase
    {
        public long SublinkID { get; set; }

        public string SublinkName { get; set; }
    }

    /// <summary>
    /// 蜂窝报表
    /// </summary>
    public class MFengwuRpt : MReportBase
    {
        public long FengwuID { get; set; }

        public string FengwuName { get; set; }
    }

    /// <summary>
    /// 关键词的搜索词报表
    /// </summary>
    public class MSingleQueryword : MReportBase
    {
        public long KeywordID { get; set; }

        public string Queryword { get; set; }
    }

    /// <summary>
    /// 无效点击报表（按计划）：Clicks 为总点击，InvalidClicks 为被过滤的点击
    /// </summary>
    public class MInvalidClick : MReportBase
    {
        public long CampaignID { get; set; }

        public string CampaignName { get; set; }

        public long InvalidClicks { get; set; }
    }

    /// <summary>
    /// 地域（省）报表
    /// </summary>
    public class MAccountRegion : MReportBase
    {
        public long RegionID { get; set; }

        public string RegionName { get; set; }
    }

    /// <summary>
    /// 城市报表
    /// </summary>
    public class MCityReport : MReportBase
    {
        public long CityID { get; set; }

        public string CityName { get; set; }
    }

    /// <summary>
    /// 账户在一个日期范围内的汇总与按天数据
    /// </summary>
    public class AccountSevenCost
    {
        /// <summary>
        /// Cost, Views and Clicks are set independently of DayReports, and nothing in this class
        /// sums the days. Whoever fills this object must keep the totals and the daily rows
        /// consistent.
        /// </summary>
        public double Cost { get; set; }

        public long Views { get; set; }

        public long Clicks { get; set; }

        /// <summary>
        /// 点击率：展示为 0 时为 0
        /// </summary>
        public double CTR
        {
            get { return Views == 0 ? 0 : (double)Clicks / Views; }
        }

        /// <summary>
        /// 平均点击价格：点击为 0 时为 0
        /// </summary>
        public double CPC
        {
            get { return Clicks == 0 ? 0 : Cost / Clicks; }
        }

        /// <summary>
        /// 范围内的每一天（没有数据的日子为 0）
        /// </summary>
        public List<MAccountRpt> DayReports { get; set; }
    }
}
