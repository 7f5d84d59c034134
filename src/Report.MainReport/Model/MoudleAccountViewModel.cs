/*
 * Plain data holder for one report-module account, with settable properties and no logic.
 */
namespace Report.MainReport.Model
{
    /// <summary>
    /// 报表模块的账户：ID、名称、登录名、代理商与在线状态
    /// </summary>
    public class MoudleAccountViewModel
    {
        public long VAccountID { get; set; }
        public string VAccountName { get; set; }
        public string LoginName { get; set; }
        public string VAgentName { get; set; }
        public int VOnlineStatus { get; set; }
    }
}
