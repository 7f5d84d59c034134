// Stand-in for the host's purchase / permission service and the SDK's permission models
// (Jwsem.MainSDK.Models.ResPermission, DetailPermission.PermissionQH360Report). It answers
// "not purchased" and grants nothing; no key, setting or date turns it on. Only a test's own
// call to SetPurchasedForTest may answer otherwise. No network.
using Jwsem.MainSDK.Models;
using Jwsem.MainSDK.Models.DetailPermission;

namespace Pro.PlatformQH360
{
    public static class PermissionService
    {
        private static bool mPurchased;

        /// <summary>
        /// 报表模块是否已购买：此替身总是未购买（测试自己调用 SetPurchasedForTest 时除外）
        /// </summary>
        public static bool IsReportPurchased()
        {
            return mPurchased;
        }

        /// <summary>
        /// 报表模块的权限：此替身的明细不授予任何权限
        /// </summary>
        public static ResPermission GetReportPermission()
        {
            return new ResPermission { Details = new PermissionQH360Report { ISB = false, IsAccRpt = false } };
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

namespace Jwsem.MainSDK.Models
{
    /// <summary>
    /// 一个模块的权限，明细按模块而异
    /// </summary>
    public class ResPermission
    {
        public object Details { get; set; }
    }
}

namespace Jwsem.MainSDK.Models.DetailPermission
{
    /// <summary>
    /// 报表模块的权限明细：管理、报告查看、基础报告、账户汇总，周/月/自定义范围，PPT/PDF/Excel
    /// </summary>
    public class PermissionQH360Report
    {
        public bool ISM { get; set; }
        public bool ISP { get; set; }
        public bool? ISB { get; set; }
        public bool? IsAccRpt { get; set; }
        public bool Week { get; set; }
        public bool Month { get; set; }
        public bool Custom { get; set; }
        public bool PPT { get; set; }
        public bool PDF { get; set; }
        public bool Excel { get; set; }
    }
}
