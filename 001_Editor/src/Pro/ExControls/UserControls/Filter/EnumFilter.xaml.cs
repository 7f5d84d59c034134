/*
 * Shows a caller-supplied set of FilterItem objects in a list box and returns the ones whose Check
 * flag is set. The list box and GetSelectedList read the same collection instance, so the flags
 * are read from the very objects on display.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Collections.ObjectModel;

namespace Pro.ExControls.UserControls.Filter
{
    /// <summary>
    /// EnumFilter.xaml 的交互逻辑
    /// </summary>
    public partial class EnumFilter : System.Windows.Controls.UserControl
    {
        public EnumFilter()
        {
            InitializeComponent();
            // Starts empty, so GetSelectedList and the Loaded binding work before EnumSource is
            // ever assigned.
            mEnumSource = new ObservableCollection<FilterItem>();

            this.Loaded += EnumFilter_Loaded;
        }

        void EnumFilter_Loaded(object sender, RoutedEventArgs e)
        {
            // Rebinds the current collection on each Loaded. The setter also binds immediately, so
            // either order of assigning EnumSource and loading ends with the list box showing it.
            this.ListBox_Enum.ItemsSource = mEnumSource;
        }

        private ObservableCollection<FilterItem> mEnumSource;

        public ObservableCollection<FilterItem> EnumSource
        {
            get
            {
                return this.mEnumSource;
            }
            set
            {
                // Replaces the whole collection, not its contents. Items in the old collection are
                // no longer read by GetSelectedList.
                this.mEnumSource = value;
                this.ListBox_Enum.ItemsSource = mEnumSource;
            }
        }

        /// <summary>
        /// 返回选择项集合
        /// </summary>
        /// <returns></returns>
        public List<FilterItem> GetSelectedList()
        {
            // The result keeps collection order and holds the same FilterItem instances, not
            // copies. It is empty when nothing is checked.
            List<FilterItem> items = new List<FilterItem>();
            foreach (FilterItem item in mEnumSource)
            {
                if (item.Check)
                {
                    items.Add(item);
                }
            }
            return items;
        }
    }
}
