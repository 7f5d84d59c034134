using System.Windows.Controls;

namespace Editor.Application.CustomControls.JwTextBox
{
    /// <summary>
    /// 编辑面板的文本框
    /// </summary>
    public class EditorTextBox : TextBox
    {
    }
}
