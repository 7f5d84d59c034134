namespace Report.Model.CommEnum
{
    /// <summary>
    /// 设备类型；All 表示不区分设备，PC 与 Mobile 与报表库中 Device 列的值一致
    /// </summary>
    public enum DeviceType
    {
        All = 0,
        PC = 1,
        Mobile = 2
    }

    /// <summary>
    /// 基础报表的种类
    /// </summary>
    public enum ReportMold
    {
        业务报表 = 0,
        地域报表 = 1,
        城市报表 = 2,
        无效点击报表 = 3,
        关键词搜索词报表 = 4,
        蜂窝报表 = 5
    }

    /// <summary>
    /// 业务报表的层级
    /// </summary>
    public enum BaseReportLevel
    {
        账户级 = 0,
        计划级 = 1,
        组级 = 2,
        关键词级 = 3,
        创意级 = 4,
        外链级 = 5,
        蜂窝级 = 6,
        账户无计划 = 7
    }

    /// <summary>
    /// 报告类型；All 表示不区分类型
    /// </summary>
    public enum ReportCatagory
    {
        All = 0,
        Week = 1,
        Month = 2,
        Custom = 3
    }

    /// <summary>
    /// 报告文件的类型
    /// </summary>
    public enum FileExtension
    {
        ppt = 0,
        pdf = 1,
        xlsx = 2
    }
}
