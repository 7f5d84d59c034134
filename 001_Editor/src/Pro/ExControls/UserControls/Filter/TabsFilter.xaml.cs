/*
 * Lists tab choices and returns the checked ones. On the first Loaded it fills its collection from
 * TabsFactory.GetAllTabs using the static key mKey. It falls back to seven numbered placeholders
 * when no key is set or the call returns null or no tabs, and it always appends an item for tab 0.
 * The key is static, so it is shared by every instance and must be assigned before the control
 * loads.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Collections.ObjectModel;
using Editor.Domain.Common;
using Editor.BLL.Factory;
using Pro.Common;

namespace Pro.ExControls.UserControls.Filter
{
    /// <summary>
    /// TabsFilter.xaml 的交互逻辑
    /// </summary>
    public partial class TabsFilter : System.Windows.Controls.UserControl
    {
        public TabsFilter()
        {
            InitializeComponent();
            mTabsSource = new ObservableCollection<FilterItem>();

            this.Loaded += TabsFilter_Loaded;
        }

        void TabsFilter_Loaded(object sender, RoutedEventArgs e)
        {
            // Filled on the first Loaded only, so a reload (e.g. a tab switch) keeps the items and
            // their ticks instead of listing them again.
            this.Loaded -= TabsFilter_Loaded;
            // Without a key the factory is not called at all, and the same placeholders as in the
            // empty-result case are built below.
            if (mKey != null)
            {
                List<Editor.Domain.EditorDB.MTabs> tabs = TabsFactory.GetAllTabs(mKey);
                if (tabs != null && tabs.Count > 0)
                {
                    foreach (var item in tabs)
                    {
                        // Tab takes the UUID converted with ToInt, while Value keeps the UUID as a
                        // string.
                        FilterItem tmp = new FilterItem() { Tab = item.UUID.ToInt(), Value = item.UUID.ToString(), Text = item.TabsName };
                        mTabsSource.Add(tmp);
                    }
                }
                else
                {
                    // Placeholders run from i = 1 to 7, giving seven items whose Value is the
                    // number as text and whose Text is empty.
                    for (int i = 1; i < 8; ++i)
                    {
                        FilterItem tmp = new FilterItem() { Tab = i, Value = i.ToString(), Text = "" };
                        mTabsSource.Add(tmp);
                    }
                }
            }
            else
            {
                for (int i = 1; i < 8; ++i)
                {
                    FilterItem tmp = new FilterItem() { Tab = i, Value = i.ToString(), Text = "" };
                    mTabsSource.Add(tmp);
                }
            }

            // Appended last in every case, with an int Value of 0 rather than a string. For
            // example, with no key the Values are "1" through "7" and then 0, eight items in all.
            mTabsSource.Add(new FilterItem() { Tab = 0, Value = 0, Text = "未指定" });

            // Bound after filling. Later additions to this ObservableCollection would also show,
            // since it raises change notifications.
            this.ListBox_Tabs.ItemsSource = mTabsSource;
        }

        /// <summary>
        /// 返回选择的项集合
        /// </summary>
        /// <returns></returns>
        public List<FilterItem> GetSelectedList()
        {
            // Returns checked items in display order, including the tab-0 item when it is ticked.
            List<FilterItem> items = new List<FilterItem>();
            foreach (FilterItem item in mTabsSource)
            {
                if (item.Check)
                {
                    items.Add(item);
                }
            }
            return items;
        }

        private ObservableCollection<FilterItem> mTabsSource;
        public ObservableCollection<FilterItem> TabsSource
        {
            get
            {
                return this.mTabsSource;
            }
            set
            {
                // A collection set before the first Loaded receives the generated items, because
                // the handler adds to whatever mTabsSource holds at that moment.
                this.mTabsSource = value;
                this.ListBox_Tabs.ItemsSource = mTabsSource;
            }
        }

        /// <summary>
        /// One value for all TabsFilter instances, read when an instance first loads.
        /// </summary>
        public static DBKey mKey;
    }
}
