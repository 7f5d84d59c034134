/*
 * A user control whose content comes entirely from its XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace Editor.Application.Operate.Advanced
{
    /// <summary>
    /// LogToolTip.xaml 的交互逻辑
    /// </summary>
    public partial class LogToolTip : UserControl
    {

        public LogToolTip()
        {
            InitializeComponent();
        }


    }
}
