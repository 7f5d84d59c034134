/*
 * Holds the fixed text and value pairs that the module's combo boxes bind to. Each value is the
 * int of a ReportCatagory or DeviceType member.
 */
using System.Collections.Generic;
using Report.Model.CommEnum;

namespace Report.MainReport
{
    /// <summary>
    /// 下拉框的一项：显示文字与值
    /// </summary>
    public class BindableItem
    {
        public string BindableContext { get; set; }
        public int BindableValue { get; set; }
    }

    /// <summary>
    /// 下拉框的数据源：报告类型与设备类型
    /// </summary>
    public static class CommonDataSource
    {
        /// <summary>
        /// 报告类型
        /// </summary>
        public static readonly List<BindableItem> OptimizeReportTypeSource = new List<BindableItem>
        {
            Item("全部报告", (int)ReportCatagory.All),
            Item("周报", (int)ReportCatagory.Week),
            Item("月报", (int)ReportCatagory.Month),
            Item("自定义", (int)ReportCatagory.Custom)
        };

        /// <summary>
        /// 设备类型（报告管理）
        /// </summary>
        public static readonly List<BindableItem> GL_DeviceTypeSource = DeviceItems();

        /// <summary>
        /// 设备类型（报告查看、基础报告、账户汇总）
        /// </summary>
        public static readonly List<BindableItem> DeviceTypeSource = DeviceItems();

        /// <summary>
        /// This runs once per list, so GL_DeviceTypeSource and DeviceTypeSource are separate lists
        /// with separate items, and a change to one does not show in the other.
        /// </summary>
        private static List<BindableItem> DeviceItems()
        {
            return new List<BindableItem>
            {
                Item("全部设备", (int)DeviceType.All),
                Item("计算机", (int)DeviceType.PC),
                Item("移动设备", (int)DeviceType.Mobile)
            };
        }

        private static BindableItem Item(string aText, int aValue)
        {
            return new BindableItem { BindableContext = aText, BindableValue = aValue };
        }
    }
}
