/*
 * Starts the WPF client on an STA thread, registering the code-page encodings before the main
 * window runs so later lookups by code page succeed.
 */
using System;
using System.Text;

namespace Editor.Application
{
    /// <summary>
    /// 客户端的启动：注册代码页编码（Encoding.GetEncoding(0) 即系统 ANSI 代码页），创建 Application 与主窗口
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            new System.Windows.Application().Run(new MainWindow());
        }
    }
}
