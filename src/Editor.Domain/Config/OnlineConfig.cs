namespace Editor.Domain.Config
{
    /// <summary>
    /// 在线下载的配置
    /// </summary>
    public static class OnlineConfig
    {
        /// <summary>
        /// 效果数据（风舞）下载的并行线程数
        /// </summary>
        public static int FengWuDownloadThreadCount = 4;

        /// <summary>
        /// 效果数据（风舞）接口调用的尝试次数
        /// </summary>
        public static int FengWuDownloadTryCount = 3;
    }
}
