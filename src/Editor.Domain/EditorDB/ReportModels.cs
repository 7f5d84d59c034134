using System;
using Editor.Domain.CommEnum;

namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// 表 JW_KeywordRpt（关键词报表）的表名与字段名
    /// </summary>
    public static class JW_KeywordRpt
    {
        public const string TableName = "JW_KeywordRpt";
        public const string ID = "ID";
        public const string ReportDate = "ReportDate";
        public const string DeviceType = "DeviceType";
        public const string Impression = "Impression";
        public const string Click = "Click";
        public const string Cost = "Cost";
        public const string Cpc = "Cpc";
        public const string Ctr = "Ctr";
        public const string AvgPosition = "AvgPosition";
        public const string MobileAvgPosition = "MobileAvgPosition";
        public const string LastUpdateTime = "LastUpdateTime";
    }

    /// <summary>
    /// 关键词报表：一个对象一天一个设备的数据
    /// </summary>
    public class MKeywordRpt
    {
        public long ID { get; set; }
        public DateTime ReportDate { get; set; }
        public EDeviceType DeviceType { get; set; }
        public long Impression { get; set; }
        public long Click { get; set; }
        public double Cost { get; set; }
        public double Cpc { get; set; }
        public double Ctr { get; set; }
        public int AvgPosition { get; set; }
        public int MobileAvgPosition { get; set; }
        public DateTime LastUpdateTime { get; set; }
    }

    /// <summary>
    /// 表 JW_IdeaRpt（创意报表）的表名与字段名
    /// </summary>
    public static class JW_IdeaRpt
    {
        public const string TableName = "JW_IdeaRpt";
        public const string ID = "ID";
        public const string ReportDate = "ReportDate";
        public const string DeviceType = "DeviceType";
        public const string Impression = "Impression";
        public const string Click = "Click";
        public const string Cost = "Cost";
        public const string Cpc = "Cpc";
        public const string Ctr = "Ctr";
        public const string LastUpdateTime = "LastUpdateTime";
    }

    /// <summary>
    /// 创意报表：一个对象一天一个设备的数据
    /// </summary>
    public class MIdeaRpt
    {
        public long ID { get; set; }
        public DateTime ReportDate { get; set; }
        public EDeviceType DeviceType { get; set; }
        public long Impression { get; set; }
        public long Click { get; set; }
        public double Cost { get; set; }
        public double Cpc { get; set; }
        public double Ctr { get; set; }
        public DateTime LastUpdateTime { get; set; }
    }

    /// <summary>
    /// 表 JW_GroupRpt（推广组报表）的表名与字段名
    /// </summary>
    public static class JW_GroupRpt
    {
        public const string TableName = "JW_GroupRpt";
        public const string ID = "ID";
        public const string ReportDate = "ReportDate";
        public const string DeviceType = "DeviceType";
        public const string Impression = "Impression";
        public const string Click = "Click";
        public const string Cost = "Cost";
        public const string Cpc = "Cpc";
        public const string Ctr = "Ctr";
        public const string LastUpdateTime = "LastUpdateTime";
    }

    /// <summary>
    /// 推广组报表：一个对象一天一个设备的数据
    /// </summary>
    public class MGroupRpt
    {
        public long ID { get; set; }
        public DateTime ReportDate { get; set; }
        public EDeviceType DeviceType { get; set; }
        public long Impression { get; set; }
        public long Click { get; set; }
        public double Cost { get; set; }
        public double Cpc { get; set; }
        public double Ctr { get; set; }
        public DateTime LastUpdateTime { get; set; }
    }

    /// <summary>
    /// 表 JW_PlanRpt（推广计划报表）的表名与字段名
    /// </summary>
    public static class JW_PlanRpt
    {
        public const string TableName = "JW_PlanRpt";
        public const string ID = "ID";
        public const string ReportDate = "ReportDate";
        public const string DeviceType = "DeviceType";
        public const string Impression = "Impression";
        public const string Click = "Click";
        public const string Cost = "Cost";
        public const string Cpc = "Cpc";
        public const string Ctr = "Ctr";
        public const string LastUpdateTime = "LastUpdateTime";
    }

    /// <summary>
    /// 推广计划报表：一个对象一天一个设备的数据
    /// </summary>
    public class MPlanRpt
    {
        public long ID { get; set; }
        public DateTime ReportDate { get; set; }
        public EDeviceType DeviceType { get; set; }
        public long Impression { get; set; }
        public long Click { get; set; }
        public double Cost { get; set; }
        public double Cpc { get; set; }
        public double Ctr { get; set; }
        public DateTime LastUpdateTime { get; set; }
    }

    /// <summary>
    /// 表 JW_SublinkRpt（子链报表）的表名与字段名
    /// </summary>
    public static class JW_SublinkRpt
    {
        public const string TableName = "JW_SublinkRpt";
        public const string ID = "ID";
        public const string ReportDate = "ReportDate";
        public const string DeviceType = "DeviceType";
        public const string Impression = "Impression";
        public const string Click = "Click";
        public const string Cost = "Cost";
        public const string Cpc = "Cpc";
        public const string Ctr = "Ctr";
        public const string LastUpdateTime = "LastUpdateTime";
    }

    /// <summary>
    /// 子链报表：一个对象一天一个设备的数据
    /// </summary>
    public class MSublinkRpt
    {
        public long ID { get; set; }
        public DateTime ReportDate { get; set; }
        public EDeviceType DeviceType { get; set; }
        public long Impression { get; set; }
        public long Click { get; set; }
        public double Cost { get; set; }
        public double Cpc { get; set; }
        public double Ctr { get; set; }
        public DateTime LastUpdateTime { get; set; }
    }

    /// <summary>
    /// 表 JW_LogRpt（报表下载日志）的表名与字段名
    /// </summary>
    public static class JW_LogRpt
    {
        public const string TableName = "JW_LogRpt";
        public const string ReportDate = "ReportDate";
        public const string Status = "Status";
    }

    /// <summary>
    /// 报表下载日志：已下载的日期
    /// </summary>
    public class MLogRpt
    {
        public DateTime ReportDate { get; set; }
        public int Status { get; set; }
    }
}
