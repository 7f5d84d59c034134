/*
 * Describes the report tables in two halves. JW_ classes hold column names, and M classes hold one
 * row's values. JW_Rpt gives the common column names; each table class inherits them and adds its
 * TableName, so code can write JW_KeywordRpt.Click. The constant names match the MRpt property
 * names, which lets a column name and the property it fills be paired by name. The download log
 * stands apart with its own table and columns.
 */
using System;
using Editor.Domain.CommEnum;

namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// 报表表（JW_KeywordRpt 等）共有的字段名
    /// </summary>
    public abstract class JW_Rpt
    {
        /// <summary>
        /// Constants live on an abstract class so they are reached only through the derived table
        /// classes or JW_Rpt itself.
        /// </summary>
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
    /// 报表：一个对象一天一个设备的数据
    /// </summary>
    public abstract class MRpt
    {
        public long ID { get; set; }
        public DateTime ReportDate { get; set; }
        /// <summary>
        /// EDeviceType has values 1 and 2 only, so a new MRpt left at its default has DeviceType 0,
        /// which matches neither.
        /// </summary>
        public EDeviceType DeviceType { get; set; }
        public long Impression { get; set; }
        public long Click { get; set; }
        public double Cost { get; set; }
        public double Cpc { get; set; }
        public double Ctr { get; set; }
        public DateTime LastUpdateTime { get; set; }
    }

    /// <summary>
    /// 表 JW_KeywordRpt（关键词报表）
    /// </summary>
    public class JW_KeywordRpt : JW_Rpt
    {
        /// <summary>
        /// The keyword table adds two position columns beyond the shared ones; MKeywordRpt carries
        /// the matching properties.
        /// </summary>
        public const string TableName = "JW_KeywordRpt";
        public const string AvgPosition = "AvgPosition";
        public const string MobileAvgPosition = "MobileAvgPosition";
    }

    /// <summary>
    /// 关键词报表
    /// </summary>
    public class MKeywordRpt : MRpt
    {
        public int AvgPosition { get; set; }
        public int MobileAvgPosition { get; set; }
    }

    /// <summary>
    /// 表 JW_IdeaRpt（创意报表）
    /// </summary>
    public class JW_IdeaRpt : JW_Rpt
    {
        public const string TableName = "JW_IdeaRpt";
    }

    /// <summary>
    /// 创意报表
    /// </summary>
    public class MIdeaRpt : MRpt { }

    /// <summary>
    /// 表 JW_GroupRpt（推广组报表）
    /// </summary>
    public class JW_GroupRpt : JW_Rpt
    {
        public const string TableName = "JW_GroupRpt";
    }

    /// <summary>
    /// 推广组报表
    /// </summary>
    public class MGroupRpt : MRpt { }

    /// <summary>
    /// 表 JW_PlanRpt（推广计划报表）
    /// </summary>
    public class JW_PlanRpt : JW_Rpt
    {
        public const string TableName = "JW_PlanRpt";
    }

    /// <summary>
    /// 推广计划报表
    /// </summary>
    public class MPlanRpt : MRpt { }

    /// <summary>
    /// 表 JW_SublinkRpt（子链报表）
    /// </summary>
    public class JW_SublinkRpt : JW_Rpt
    {
        public const string TableName = "JW_SublinkRpt";
    }

    /// <summary>
    /// 子链报表
    /// </summary>
    public class MSublinkRpt : MRpt { }

    /// <summary>
    /// 表 JW_LogRpt（报表下载日志）的表名与字段名
    /// </summary>
    public static class JW_LogRpt
    {
        /// <summary>
        /// The log is static and does not derive from JW_Rpt, so it declares its own ReportDate.
        /// </summary>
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
