/*
 * Builds the account overview charts on the line, pie and rank chart bases. Each LoadChartData or
 * LoadDataSource reads rows through a Bll report class for an account key, device and date range,
 * maps each row to a label and a number, and hands the list to the base Show. The line and pie
 * subclasses differ only by title and by the selector that picks cost, views, clicks or CTR times
 * 100. AccountTotal combines a title, a text summary and a seven-day cost line. A failed load is
 * logged, and the chart keeps what it showed before.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Editor.Domain.Common;
using Report.Bll.KeywordReport;
using Report.Bll.PlanReport;
using Report.Bll.ReportDB;
using Report.Bll.SingleQuerywordReport;
using Report.MainReport.Log;
using Report.MainReport.Model;
using Report.Model.CommEnum;
using Report.Model.ReportDB;

namespace Report.MainReport.ReportChart
{
    #region 概览汇总

    /// <summary>
    /// 概览的汇总：账户名称、所选范围的消费/展示/点击/点击率/平均点击价格，与最近七天的消费
    /// </summary>
    public class AccountTotal : UserControl
    {
        private readonly TextBlock mTitle = new TextBlock { FontSize = 16, FontWeight = FontWeights.Bold };
        private readonly TextBlock mTotal = new TextBlock { Margin = new Thickness(0, 5, 0, 5) };
        /// <summary>
        /// This nested line chart draws the seven-day cost and also lends AccountTotal its
        /// UI-thread runner through Run.
        /// </summary>
        private readonly SevenDaysCost mSevenDays = new SevenDaysCost();

        public AccountTotal()
        {
            StackPanel lPanel = new StackPanel { Margin = new Thickness(5) };
            lPanel.Children.Add(mTitle);
            lPanel.Children.Add(mTotal);
            lPanel.Children.Add(mSevenDays);
            Content = lPanel;
        }

        public void SetAccountTitle(MoudleAccountViewModel aAccount)
        {
            // A null account clears the title instead of throwing.
            mSevenDays.Run(() => mTitle.Text = aAccount == null ? string.Empty : aAccount.VAccountName);
        }

        /// <summary>
        /// 所选范围的汇总
        /// </summary>
        public void SetAccountReport(AccountSevenCost aReport)
        {
            // CTR is shown as a percentage with two decimals, e.g. a CTR of 0.0123 gives 点击率
            // 1.23%; Cost and CPC also use two decimals, while Views and Clicks print as they are.
            mSevenDays.Run(() => mTotal.Text = aReport == null ? string.Empty :
                "消费 " + aReport.Cost.ToString("0.00") + "    展示 " + aReport.Views + "    点击 " + aReport.Clicks
                + "    点击率 " + (aReport.CTR * 100).ToString("0.00") + "%    平均点击价格 " + aReport.CPC.ToString("0.00"));
        }

        /// <summary>
        /// 最近七天按天的消费
        /// </summary>
        public void SetLineReport(AccountSevenCost aReport)
        {
            mSevenDays.ShowDays(aReport);
        }

        public void Clear()
        {
            mSevenDays.Run(() =>
            {
                mTitle.Text = string.Empty;
                mTotal.Text = string.Empty;
            });
            // The chart's own canvas and legend are cleared separately by the base class, which
            // also dispatches to the UI thread.
            mSevenDays.ClearChartData();
        }

        private class SevenDaysCost : LineChartControl
        {
            public SevenDaysCost() : base("最近七天消费")
            {
            }

            public void Run(Action aAction)
            {
                // Exposes the protected OnUI so the enclosing AccountTotal can update its own text
                // blocks on the UI thread, with any failure logged.
                OnUI(aAction);
            }

            public void ShowDays(AccountSevenCost aReport)
            {
                // A null report or null DayReports empties the chart; otherwise each day becomes
                // one point labelled with its month and day (MM-dd) and valued by its cost, in the
                // order DayReports returns them.
                Show(aReport == null || aReport.DayReports == null ? null :
                    aReport.DayReports.Select(d => new KeyValuePair<string, double>(d.RDate.ToString("MM-dd"), d.Cost)).ToList());
            }
        }
    }

    #endregion

    #region 按天折线

    /// <summary>
    /// 账户按天的一项数据（折线）
    /// </summary>
    public abstract class AccountLineChart : LineChartControl
    {
        /// <summary>
        /// Selector that turns one day's MAccountRpt into the plotted number; each subclass fixes
        /// it in its constructor.
        /// </summary>
        private readonly Func<MAccountRpt, double> mValue;

        protected AccountLineChart(string aTitle, Func<MAccountRpt, double> aValue) : base(aTitle)
        {
            mValue = aValue;
        }

        public void LoadChartData(DBKey aKey, DeviceType aType, DateTime aStart, DateTime aEnd)
        {
            try
            {
                // A null report or null DayReports makes the next line throw, which is caught and
                // logged, so the previous drawing stays.
                AccountSevenCost lReport = BAccountRpt.GetAccountReportFromDateRange(aKey, aType, aStart, aEnd);
                Show(lReport.DayReports.Select(d => new KeyValuePair<string, double>(d.RDate.ToString("MM-dd"), mValue(d))).ToList());
            }
            catch (Exception ex)
            {
                ReportLog.Report.Print.Error("加载图表异常：" + ex);
            }
        }
    }

    public class AccountCost : AccountLineChart
    {
        public AccountCost() : base("消费", r => r.Cost) { }
    }

    public class AccountView : AccountLineChart
    {
        public AccountView() : base("展示", r => r.Views) { }
    }

    public class AccountClick : AccountLineChart
    {
        public AccountClick() : base("点击", r => r.Clicks) { }
    }

    public class AccountCtr : AccountLineChart
    {
        /// <summary>
        /// CTR is plotted in percent, so a ratio of 0.05 plots as 5.
        /// </summary>
        public AccountCtr() : base("点击率(%)", r => r.CTR * 100) { }
    }

    #endregion

    #region 按设备饼图

    /// <summary>
    /// 账户一项数据按设备的分布（饼图）；设备参数不限制，饼图总是分计算机与移动
    /// </summary>
    public abstract class AccountPieChart : PieChartControl
    {
        private readonly Func<MAccountRpt, double> mValue;

        protected AccountPieChart(string aTitle, Func<MAccountRpt, double> aValue) : base(aTitle)
        {
            mValue = aValue;
        }

        public void LoadChartData(DBKey aKey, DeviceType aType, DateTime aStart, DateTime aEnd)
        {
            try
            {
                // aType is not used here, because GetDeviceReport receives only the key and dates.
                // Rows whose Device equals DeviceType.PC are labelled 计算机, every other device
                // value 移动设备, and each row becomes one slice.
                Show(BAccountRpt.GetDeviceReport(aKey, aStart, aEnd)
                    .Select(d => new KeyValuePair<string, double>(d.Device == (int)DeviceType.PC ? "计算机" : "移动设备", mValue(d))).ToList());
            }
            catch (Exception ex)
            {
                ReportLog.Report.Print.Error("加载图表异常：" + ex);
            }
        }
    }

    public class AccountCostPie : AccountPieChart
    {
        public AccountCostPie() : base("消费设备分布", r => r.Cost) { }
    }

    public class AccountViewPie : AccountPieChart
    {
        public AccountViewPie() : base("展示设备分布", r => r.Views) { }
    }

    public class AccountClickPie : AccountPieChart
    {
        public AccountClickPie() : base("点击设备分布", r => r.Clicks) { }
    }

    public class AccountCtrPie : AccountPieChart
    {
        public AccountCtrPie() : base("点击率设备对比", r => r.CTR * 100) { }
    }

    #endregion

    #region 排行

    /// <summary>
    /// 消费最高的计划
    /// </summary>
    public class PlanTop : RankChartControl
    {
        public PlanTop() : base("计划消费排行") { }

        public void LoadChartData(DBKey aKey, DeviceType aType, DateTime aStart, DateTime aEnd, int aTop)
        {
            try
            {
                // aTop is passed to BPlan.GetTop as the row limit; each plan is labelled by
                // CampaignName and sized by Cost.
                Show(BPlan.GetTop(aKey, aType, aStart, aEnd, aTop).Select(p => new KeyValuePair<string, double>(p.CampaignName, p.Cost)).ToList());
            }
            catch (Exception ex)
            {
                ReportLog.Report.Print.Error("加载计划排行异常：" + ex);
            }
        }
    }

    /// <summary>
    /// 消费最高的关键词（前 10 个）
    /// </summary>
    public class KeywordTop : RankChartControl
    {
        public KeywordTop() : base("关键词消费排行") { }

        public void LoadDataSource(DBKey aKey, DeviceType aType, DateTime aStart, DateTime aEnd)
        {
            try
            {
                // The limit is fixed at 10 here, while PlanTop and QuerywordTop take it from the
                // caller.
                Show(BKeyword.GetTop(aKey, aType, aStart, aEnd, 10).Select(k => new KeyValuePair<string, double>(k.Keyword, k.Cost)).ToList());
            }
            catch (Exception ex)
            {
                ReportLog.Report.Print.Error("加载关键词排行异常：" + ex);
            }
        }

        public void ClearDataSource()
        {
            ClearChartData();
        }
    }

    /// <summary>
    /// 消费最高的搜索词
    /// </summary>
    public class QuerywordTop : RankChartControl
    {
        public QuerywordTop() : base("搜索词消费排行") { }

        public void LoadChartData(DBKey aKey, DeviceType aType, DateTime aStart, DateTime aEnd, int aTop)
        {
            try
            {
                // Each search word becomes a row labelled by Queryword and sized by Cost, limited
                // to aTop rows by BSingleQueryword.GetTop.
                Show(BSingleQueryword.GetTop(aKey, aType, aStart, aEnd, aTop).Select(q => new KeyValuePair<string, double>(q.Queryword, q.Cost)).ToList());
            }
            catch (Exception ex)
            {
                ReportLog.Report.Print.Error("加载搜索词排行异常：" + ex);
            }
        }

        public void ClearData()
        {
            ClearChartData();
        }
    }

    #endregion
}
