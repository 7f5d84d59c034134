/*
 * Plain data holders for three kinds of editor-library records: ideas, sublinks and groups. Each
 * record carries its own ID and a PlanID, and ideas and sublinks also carry a GroupID. Records
 * therefore relate only through these ID values, not through object references. The classes have
 * no behaviour, and every property is settable so that serializers and mappers can fill them.
 */
namespace Pro.Common.Helper
{
    /// <summary>
    /// 编辑器库中的一条创意
    /// </summary>
    public class CommonIdeaModel
    {
        public long ID { get; set; }
        public long PlanID { get; set; }
        public long GroupID { get; set; }
        public string Title { get; set; }
        public string Desc1 { get; set; }
        public string Desc2 { get; set; }
        public string VisitUrl { get; set; }
        public string MobileVisitUrl { get; set; }
        public string ShowUrl { get; set; }
        public string MobileShowUrl { get; set; }
        public int Pause { get; set; }
        public int OnlineStatus { get; set; }
    }

    /// <summary>
    /// 编辑器库中的一条子链
    /// </summary>
    public class CommonSublinkModel
    {
        public long ID { get; set; }
        public long PlanID { get; set; }
        public long GroupID { get; set; }
        /// <summary>
        /// This is a raw int, and nothing here maps it onto an enum.
        /// </summary>
        public int DeviceType { get; set; }
        public string Desc { get; set; }
        public string DescUrl { get; set; }
        public int Pause { get; set; }
        public int OnlineStatus { get; set; }
    }

    /// <summary>
    /// 编辑器库中的一个推广组
    /// </summary>
    public class CommonGroupModel
    {
        public long ID { get; set; }
        public long PlanID { get; set; }
        public string Name { get; set; }
        public double Price { get; set; }
        public int Pause { get; set; }
        public int OnlineStatus { get; set; }
    }
}
