/*
 * WPF user control whose constructor only builds its layout from the paired XAML markup.
 */
using System.Windows;
using System.Windows.Controls;
using Editor.BLL;
using Editor.Domain;
using Pro.Common;

namespace Editor.Application.Operate.EditPanel
{
    /// <summary>
    /// KeywordEdit.xaml 的交互逻辑
    /// </summary>
    public partial class KeywordEdit : UserControl
    {

        public KeywordEdit()
        {
            // Creates the XAML-declared elements; code touching named elements must run after this
            // call.
            InitializeComponent();
        }
    }
}
