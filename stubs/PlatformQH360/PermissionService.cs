// Stand-in for the host's purchase service (the report module's purchase and expiry check).
// It answers "not purchased"; no key, setting, date or start turns it on. Only a test's own call
// to SetPurchasedForTest may answer otherwise. No network.
namespace Pro.PlatformQH360
{
    public static class PermissionService
    {
        private static bool mPurchased;

        /// <summary>
        /// 报表模块是否已购买：此替身答未购买（测试自己调用 SetPurchasedForTest 时除外）
        /// </summary>
        public static bool IsReportPurchased()
        {
            return mPurchased;
        }

        /// <summary>
        /// 仅供测试调用
        /// </summary>
        public static void SetPurchasedForTest(bool aPurchased)
        {
            mPurchased = aPurchased;
        }
    }
}
