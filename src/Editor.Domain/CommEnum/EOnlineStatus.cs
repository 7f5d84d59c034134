/*
 * Online statuses 0 to 4; the main window offers each as a filter choice.
 */
namespace Editor.Domain.CommEnum
{
    /// <summary>
    /// 线上状态（风舞）
    /// </summary>
    public enum EOnlineStatus
    {
        fw_unknown = 0,
        fw_active = 1,
        fw_apd_active = 2,
        fw_inactive = 3,
        fw_pause = 4
    }
}
