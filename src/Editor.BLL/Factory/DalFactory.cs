/*
 * Holds one shared data-access object per editor-database table, so callers such as BLogRpt and
 * BDownload use these instances instead of creating their own.
 */
using Editor.DalInterface.Basic;
using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.EditorDB;

namespace Editor.BLL.Factory
{
    /// <summary>
    /// 数据访问对象工厂
    /// </summary>
    public static class DalFactory
    {
        /// <summary>
        /// 编辑器数据库的各表
        /// </summary>
        public static readonly EditorDBDal EditorDB = new EditorDBDal();

        public class EditorDBDal
        {
            /// <summary>
            /// Each object's table comes from its class name through DBasic.TableName; for example,
            /// DLogRpt maps to JW_LogRpt. Some fields are typed to other interfaces than IBasic.
            /// </summary>
            public readonly IBasic KeywordRpt = new DKeywordRpt();
            public readonly IBasic IdeaRpt = new DIdeaRpt();
            public readonly IBasic GroupRpt = new DGroupRpt();
            public readonly IBasic PlanRpt = new DPlanRpt();
            public readonly IBasic SublinkRpt = new DSublinkRpt();
            public readonly IBasic LogRpt = new DLogRpt();
            public readonly IBasic Plan = new DPlan();
            public readonly IBasic Windows = new DWindows();
            public readonly IGuides Guides = new DGuides();
            public readonly ILists Lists = new DLists();
            public readonly ILinks Links = new DLinks();
            public readonly IShortGuides ShortGuides = new DShortGuides();
            public readonly IPCShortSublinks PCShortSublinks = new DPCShortSublinks();
        }
    }
}
