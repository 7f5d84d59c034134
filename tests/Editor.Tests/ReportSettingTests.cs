/*
 * Runs both setting pairs of ReportSettingManager in one sequence and checks that each load
 * returns its own saved value.
 */
using Report.Bll.BCommons;
using Xunit;

namespace Editor.Tests
{
    /// <summary>
    /// 报表设置：未保存为 -1；两项设置各自保存，互不覆盖
    /// </summary>
    public class ReportSettingTests
    {
        [Fact]
        public void SavedSettingsAreReadBackSeparately()
        {
            // Called only so that TestDB's static constructor runs and sets a fresh data folder;
            // the returned key is discarded.
            TestDB.NewKey();
            Assert.Equal(-1, ReportSettingManager.LoadIsCreateReportSetting());
            ReportSettingManager.SaveIsSelectSetting(1001);
            ReportSettingManager.SaveIsCreateReportSetting(4);
            Assert.Equal(1001, ReportSettingManager.LoadIsSelectSetting());
            Assert.Equal(4, ReportSettingManager.LoadIsCreateReportSetting());
        }
    }
}
