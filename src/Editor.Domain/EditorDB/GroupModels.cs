/*
 * Row models for promotion groups and keyword tabs. The c-prefixed constants hold column names
 * equal to the property names, for building conditions without typing the strings.
 */
namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// 推广组（表 JW_Group）：UUID 为本地标识，ID 为线上ID（未上传时为 0）
    /// </summary>
    public class MGroup
    {
        public const string cUUID = "UUID";
        public const string cPlanUUID = "PlanUUID";

        public string UUID { get; set; }
        public long ID { get; set; }
        public string PlanUUID { get; set; }
        public long PlanID { get; set; }
        public string Name { get; set; }
        public double Price { get; set; }
        public int Pause { get; set; }
        public int Tag { get; set; }
        public int OnlineStatus { get; set; }
        public string Cause { get; set; }
    }

    /// <summary>
    /// 关键词标签（表 JW_Tabs）
    /// </summary>
    public class MTabs
    {
        public const string cUUID = "UUID";
        public const string cTabsName = "TabsName";

        /// <summary>
        /// The tab UUID is a long, while the group UUID is a string.
        /// </summary>
        public long UUID { get; set; }
        public string TabsName { get; set; }
    }
}
