using System.Windows.Controls;
using System.Windows.Data;

namespace Report.ExControls.Controls
{
    /// <summary>
    /// 报告列表行的勾选框，勾选状态绑定到行的 ProSelected
    /// </summary>
    public class BoxLabel : CheckBox
    {
        public BoxLabel()
        {
            // 点击由列表的 PreviewMouseLeftButtonDown 处理，勾选框只显示行的状态
            IsHitTestVisible = true;
            Focusable = false;
            SetBinding(IsCheckedProperty, new Binding("ProSelected") { Mode = BindingMode.OneWay });
        }

        /// <summary>
        /// 不自行切换：列表改变 ProSelected 后，绑定把新状态显示出来
        /// </summary>
        protected override void OnToggle()
        {
        }
    }
}
