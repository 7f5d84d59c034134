using Editor.Domain.CommEnum;

namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// 带线上状态的推广对象：ID、状态、原因
    /// </summary>
    public abstract class MOnline
    {
        public const string cID = "ID";
        public const string cOnlineStatus = "OnlineStatus";
        public const string cCause = "Cause";

        public long ID { get; set; }

        public EOnlineStatus OnlineStatus { get; set; }

        public string Cause { get; set; }
    }

    /// <summary>
    /// 推广列表(全计划)
    /// </summary>
    public class MWindows : MOnline { }

    /// <summary>
    /// 推广管家(全计划)
    /// </summary>
    public class MGuides : MOnline { }

    /// <summary>
    /// 推广列表(个人计划)
    /// </summary>
    public class MLists : MOnline { }

    /// <summary>
    /// 推广普通链接(个人计划)
    /// </summary>
    public class MLinks : MOnline { }

    /// <summary>
    /// 推广短链接(个人计划)
    /// </summary>
    public class MShortGuides : MOnline { }

    /// <summary>
    /// PC 推广短链接(个人计划)
    /// </summary>
    public class MPCShortSublinks : MOnline { }

    /// <summary>
    /// 推广计划
    /// </summary>
    public class MPlan
    {
        public const string cID = "ID";

        public long ID { get; set; }

        public string Name { get; set; }
    }
}
