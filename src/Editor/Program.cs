using System;

namespace Editor.Application
{
    /// <summary>
    /// 客户端的启动：创建 Application 与主窗口
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            new System.Windows.Application().Run(new MainWindow());
        }
    }
}
