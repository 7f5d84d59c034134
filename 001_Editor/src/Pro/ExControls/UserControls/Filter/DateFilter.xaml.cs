/*
 * Lets the user pick a date range with two date pickers and returns it as a two-item list, earlier
 * date first. Each item carries the selected DateTime and its yyyy-MM-dd text.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace Pro.ExControls.UserControls.Filter
{
    /// <summary>
    /// DateFilter.xaml 的交互逻辑
    /// </summary>
    public partial class DateFilter : System.Windows.Controls.UserControl
    {
        public DateFilter()
        {
            InitializeComponent();
            // Start defaults to exactly one day before the current moment, time of day included,
            // and end to now. Only the date part appears in the returned Text.
            this.DatePicker_StartDate.SelectedDate = DateTime.Now.AddDays(-1);
            this.DatePicker_EndDate.SelectedDate = DateTime.Now;
        }

        public List<FilterItem> GetFilterDate()
        {
            List<FilterItem> items = new List<FilterItem>();
            // Compare looks at the full DateTime, time included. If the end was picked before the
            // start, the else branch swaps them so index 0 always holds the earlier date. For
            // example, start on the 5th and end on the 3rd gives [3rd, 5th].
            if (DateTime.Compare(DatePicker_StartDate.SelectedDate.Value, DatePicker_EndDate.SelectedDate.Value) <= 0)
            {
                items.Add(new FilterItem() { Value = DatePicker_StartDate.SelectedDate, Text = DatePicker_StartDate.SelectedDate.Value.ToString("yyyy-MM-dd") });
                items.Add(new FilterItem() { Value = DatePicker_EndDate.SelectedDate, Text = DatePicker_EndDate.SelectedDate.Value.ToString("yyyy-MM-dd") });
            }
            else
            {
                items.Add(new FilterItem() { Value = DatePicker_EndDate.SelectedDate, Text = DatePicker_EndDate.SelectedDate.Value.ToString("yyyy-MM-dd") });
                items.Add(new FilterItem() { Value = DatePicker_StartDate.SelectedDate, Text = DatePicker_StartDate.SelectedDate.Value.ToString("yyyy-MM-dd") });
            }
            return items;
        }
    }
}
