namespace Report.MainReport.NoticeWindow
{
    /// <summary>
    /// 提示类型
    /// </summary>
    public enum NotEnoughType
    {
        /// <summary>
        /// 未购买
        /// </summary>
        NotPurchased,
        /// <summary>
        /// 已过期并且未续费
        /// </summary>
        Expired,
        /// <summary>
        /// 马上过期并且未续费
        /// </summary>
        Left7Days,
        /// <summary>
        /// 未开通
        /// </summary>
        NotOpen
    }
}
