using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Pro.Common;

namespace Pro.ExControls.UserControls.Filter
{
    /// <summary>
    /// DigitFilter.xaml 的交互逻辑
    /// </summary>
    public partial class DigitFilter : System.Windows.Controls.UserControl
    {
        public DigitFilter()
        {
            NumberDecimalDigits = 2;
            InitializeComponent();
        }

        /// <summary>
        /// 保留小数位数
        /// </summary>
        public int NumberDecimalDigits { get; set; }

        public List<FilterItem> GetFilterDouble()
        {
            List<FilterItem> items = new List<FilterItem>();
            // Both bounds present is the only branch that compares them; each one-sided branch
            // keeps its value at its own fixed index.
            if (!string.IsNullOrEmpty(Price_Min.Text) && !string.IsNullOrEmpty(Price_Max.Text))
            {
                double max = Price_Max.Text.ToDouble();
                double min = Price_Min.Text.ToDouble();
                // Equal bounds take the first branch. For example, min 10 and max 3 takes the else
                // branch and yields [3, 10].
                if (max >= min)
                {
                    // Value holds the double, and Text holds its default ToString form.
                    items.Add(new FilterItem() { Value = min, Text = min.ToString() });
                    items.Add(new FilterItem() { Value = max, Text = max.ToString() });
                }
                else
                {
                    items.Add(new FilterItem() { Value = max, Text = max.ToString() });
                    items.Add(new FilterItem() { Value = min, Text = min.ToString() });
                }
            }
            else if (!string.IsNullOrEmpty(Price_Min.Text))
            {
                double min = Price_Min.Text.ToDouble();
                items.Add(new FilterItem() { Value = min, Text = min.ToString() });

                //如果最大值为空，必须补位空，不然下面值的索引就不对了
                items.Add(null);
            }
            else if (!string.IsNullOrEmpty(Price_Max.Text))
            {
                // With only an upper bound, index 0 is padded with null so the maximum still sits
                // at index 1.
                double max = Price_Max.Text.ToDouble();

                items.Add(null);
                items.Add(new FilterItem() { Value = max, Text = max.ToString() });
            }
            else
            {
                // Both boxes empty: no bound at either index.
                items.Add(null);
                items.Add(null);
            }
            return items;
        }
    }
}
