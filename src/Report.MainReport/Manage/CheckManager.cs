/*
 * Gates report features on purchase: GeneralCheck asks PermissionService whether the report module
 * is purchased and returns true, or else shows the not-purchased message through MessageDialog and
 * returns false, so callers stop when it is false.
 */
using Pro.PlatformQH360;
using Report.ExControls.Windows;
using Report.MainReport.NoticeWindow;

namespace Report.MainReport.Manage
{
    /// <summary>
    /// 购买检查：未购买时提示并返回 false
    /// </summary>
    public static class CheckManager
    {
        /// <summary>
        /// 通用检查：报表模块已购买时返回 true；否则显示提示并返回 false
        /// </summary>
        public static bool GeneralCheck()
        {
            if (PermissionService.IsReportPurchased())
            {
                return true;
            }
            ShowNotice(NotEnoughType.NotPurchased);
            return false;
        }

        /// <summary>
        /// 提示：此处只会有未购买一种
        /// </summary>
        private static void ShowNotice(NotEnoughType aType)
        {
            // ShowNotice is private and called only with NotPurchased, so the second message text
            // is not reached from this class.
            MessageDialog.Show(aType == NotEnoughType.NotPurchased ? "报告功能未购买，请购买后使用。" : "报告功能暂不可用。", R.lang_ts);
        }
    }
}
