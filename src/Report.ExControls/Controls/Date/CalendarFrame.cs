/*
 * Lets the user pick a date range, either from a preset list or with two date pickers. Choosing a
 * preset fills both pickers and raises SelectedDateChanged once. Editing a picker by hand, or
 * setting a date property from code, raises the event for that picker's change. The mChanging
 * flag, shared by ApplyPreset and OnDateChanged, keeps a preset's two picker changes from each
 * raising the event.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Report.ExControls.Controls.Date
{
    /// <summary>
    /// 日期范围选择：预设范围（EReportDate）或自选的开始、结束日期
    /// </summary>
    public class CalendarFrame : UserControl
    {
        #region 成员

        private readonly ComboBox mPreset = new ComboBox { Width = 90, Margin = new Thickness(0, 0, 5, 0) };
        private readonly DatePicker mStart = new DatePicker { Width = 110 };
        private readonly DatePicker mEnd = new DatePicker { Width = 110 };
        private bool mChanging;
        /// <summary>
        /// Set by any code that assigns SelectedStartDate; it decides what an empty start picker
        /// reads as.
        /// </summary>
        private bool mStartSet;

        /// <summary>
        /// 选择的日期范围改变
        /// </summary>
        public event RoutedEventHandler SelectedDateChanged;

        #endregion

        public CalendarFrame()
        {
            mPreset.ItemsSource = Enum.GetValues(typeof(EReportDate));
            // UserSelf is chosen before the SelectionChanged handler is attached, so construction
            // applies no preset and leaves both pickers empty.
            mPreset.SelectedItem = EReportDate.UserSelf;
            StackPanel lPanel = new StackPanel { Orientation = Orientation.Horizontal };
            lPanel.Children.Add(mPreset);
            lPanel.Children.Add(mStart);
            lPanel.Children.Add(new TextBlock { Text = " - ", VerticalAlignment = VerticalAlignment.Center });
            lPanel.Children.Add(mEnd);
            Content = lPanel;
            mPreset.SelectionChanged += (s, e) => ApplyPreset((EReportDate)mPreset.SelectedItem);
            mStart.SelectedDateChanged += (s, e) => OnDateChanged();
            mEnd.SelectedDateChanged += (s, e) => OnDateChanged();
        }

        #region 属性

        /// <summary>
        /// 开始日期。未选时：由代码设过开始日期的范围（概览、基础报告、账户汇总、生成报告）为今天，
        /// 其余（报告管理的查询）为 default(DateTime)，即不限开始
        /// </summary>
        public DateTime SelectedStartDate
        {
            get { return mStart.SelectedDate ?? (mStartSet ? DateTime.Today : default(DateTime)); }
            set { mStart.SelectedDate = value.Date; mStartSet = true; }
        }

        public DateTime SelectedEndDate
        {
            // An empty end picker reads as today, whether or not any code has set it.
            get { return mEnd.SelectedDate ?? DateTime.Today; }
            set { mEnd.SelectedDate = value.Date; }
        }

        /// <summary>
        /// 可选的最晚日期
        /// </summary>
        public DateTime EndDate
        {
            get { return mEnd.DisplayDateEnd ?? DateTime.MaxValue; }
            set
            {
                // The same limit goes to both pickers, so a start later than the allowed end
                // cannot be picked either.
                mStart.DisplayDateEnd = value.Date;
                mEnd.DisplayDateEnd = value.Date;
            }
        }

        #endregion

        #region 预设范围

        private void ApplyPreset(EReportDate aPreset)
        {
            DateTime lToday = DateTime.Today;
            // Days since Monday: Sunday (0) gives 6, Monday (1) gives 0 and Wednesday (3) gives 2,
            // so the current week runs from Monday to today.
            int lWeekDay = ((int)lToday.DayOfWeek + 6) % 7;
            DateTime lMonth = new DateTime(lToday.Year, lToday.Month, 1);
            DateTime lStart, lEnd;
            switch (aPreset)
            {
                case EReportDate.Today: lStart = lEnd = lToday; break;
                case EReportDate.Yesterday: lStart = lEnd = lToday.AddDays(-1); break;
                case EReportDate.CurrentWeek: lStart = lToday.AddDays(-lWeekDay); lEnd = lToday; break;
                // The previous week runs from the Monday seven days before this week's Monday to
                // the Sunday six days after it.
                case EReportDate.PreWeek: lStart = lToday.AddDays(-lWeekDay - 7); lEnd = lStart.AddDays(6); break;
                // SevenDays and ThirtyDays end yesterday; e.g. SevenDays spans today−7 to today−1,
                // which is seven whole days without today.
                case EReportDate.SevenDays: lStart = lToday.AddDays(-7); lEnd = lToday.AddDays(-1); break;
                case EReportDate.CurrentMonth: lStart = lMonth; lEnd = lToday; break;
                // The previous month ends on the day before this month's first day, so no month
                // length is needed.
                case EReportDate.PreMonth: lStart = lMonth.AddMonths(-1); lEnd = lMonth.AddDays(-1); break;
                case EReportDate.ThirtyDays: lStart = lToday.AddDays(-30); lEnd = lToday.AddDays(-1); break;
                // UserSelf keeps the pickers as they are and raises nothing.
                default: return;
            }
            mChanging = true;
            mStart.SelectedDate = lStart;
            mEnd.SelectedDate = lEnd;
            mChanging = false;
            OnDateChanged();
        }

        private void OnDateChanged()
        {
            if (mChanging)
            {
                return;
            }
            RoutedEventHandler lHandler = SelectedDateChanged;
            if (lHandler != null)
            {
                lHandler(this, new RoutedEventArgs());
            }
        }

        #endregion
    }
}
