/*
 * Report time-range choices; None has the value zero, so it is the enum's default.
 */
namespace Report.ExControls.Controls.Date
{
    /// <summary>
    /// 报表时间类型
    /// </summary>
    public enum EReportDate
    {
        None,
        Today,
        Yesterday,
        CurrentWeek,
        PreWeek,
        SevenDays,
        CurrentMonth,
        PreMonth,
        ThirtyDays,
        UserSelf
    }
}
