using Editor.DalSQLite.Basic;

namespace Editor.DalSQLite.EditorDB
{
    /// <summary>
    /// 关键词报表
    /// </summary>
    public class DKeywordRpt : DBasic
    {
    }

    /// <summary>
    /// 创意报表
    /// </summary>
    public class DIdeaRpt : DBasic
    {
    }

    /// <summary>
    /// 推广组报表
    /// </summary>
    public class DGroupRpt : DBasic
    {
    }

    /// <summary>
    /// 推广计划报表
    /// </summary>
    public class DPlanRpt : DBasic
    {
    }

    /// <summary>
    /// 子链报表
    /// </summary>
    public class DSublinkRpt : DBasic
    {
    }

    /// <summary>
    /// 报表下载日志
    /// </summary>
    public class DLogRpt : DBasic
    {
    }

    /// <summary>
    /// 推广计划
    /// </summary>
    public class DPlan : DBasic
    {
    }

    /// <summary>
    /// 推广列表(全计划)
    /// </summary>
    public class DWindows : DBasic
    {
    }

    /// <summary>
    /// 推广组
    /// </summary>
    public class DGroup : DBasic
    {
    }

    /// <summary>
    /// 关键词
    /// </summary>
    public class DKeyword : DBasic
    {
    }

    /// <summary>
    /// 创意
    /// </summary>
    public class DIdea : DBasic
    {
    }

    /// <summary>
    /// 电话
    /// </summary>
    public class DPhone : DBasic
    {
    }

    /// <summary>
    /// 子链
    /// </summary>
    public class DSublink : DBasic
    {
    }

    /// <summary>
    /// 关键词标签
    /// </summary>
    public class DTabs : DBasic
    {
    }

    /// <summary>
    /// 图片
    /// </summary>
    public class DImage : DBasic
    {
    }
}
