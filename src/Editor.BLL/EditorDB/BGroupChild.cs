/*
 * Generic base for the tables that hang under a group. Each subclass names its D* data-access type
 * and inherits a static instance of it, created once per closed generic type. It also inherits a
 * cancel-aware paste that hands the SQL work to that instance, and a single-row lookup by online
 * ID. The paste runs on the caller's connection, while the lookup opens and disposes a connection
 * of its own for the account's editor database.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using Editor.DalInterface.Basic;
using Editor.DalSQLite.Basic;
using Editor.DalSQLite.EditorDB;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.SQL.Enum;
using Pro.Common;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 推广组子项的业务：粘贴到新组、按ID读取（推广组按ID读取也用它）。各子项类只指定自己的数据访问类
    /// </summary>
    public class BGroupChild<TDal> where TDal : IBasic, new()
    {
        /// <summary>
        /// 子项表的数据访问
        /// </summary>
        public static readonly TDal Dal = new TDal();

        /// <summary>
        /// 把旧组下的子项复制（Copy）或移动（Cut）到新组与新计划下，失败或任务取消时返回 false
        /// </summary>
        public static bool ParentPaste(TaskCommand aComm, DbConnection aConn, DBKey aKey, IGridAgent aGridAgent, ETreeStatus aTreeStatus,
            CopyCutPasteType aType, string aOldGroupUUID, string aNewPlanUUID, long aNewPlanID, string aNewGroupUUID, long aNewGroupID)
        {
            try
            {
                // Checked once before any write, so a cancelled task leaves this child table
                // untouched.
                if (aComm.IsCancel)
                {
                    return false;
                }
                Dal.ParentPaste(aConn, aType, aOldGroupUUID, aNewPlanUUID, aNewPlanID, aNewGroupUUID, aNewGroupID);
                return true;
            }
            catch (Exception ex)
            {
                // Any exception, including one from the SQL, is logged and reported as false
                // rather than thrown to the caller.
                LogServiceFactory.Instance.Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 从账户的编辑器库按线上ID读取一条，没有时返回 null
        /// </summary>
        internal static T GetByID<T>(long aAccountID, long aID) where T : new()
        {
            // The account ID, as a string, is the database key, so each account reads its own
            // editor database file.
            using (DbConnection lConn = DBConnect.Open(new DBKey { Key = aAccountID.ToString(), DBType = EDBType.EditorDB }))
            {
                List<T> lList = Dal.GetList<T>(lConn, new List<Domain.SQL.Model.SqlWhere> { Dal.GetWhereEqual(ESqlConnectionSign.AND, "ID", aID) });
                // If several rows share the ID, only the first one read is returned. When there
                // are none, the result is default(T).
                return lList.Count > 0 ? lList[0] : default(T);
            }
        }
    }

    /// <summary>
    /// Subclasses add nothing but the type argument, so a static call such as BKeyword.ParentPaste
    /// runs against its own DKeyword instance.
    /// </summary>
    public class BKeyword : BGroupChild<DKeyword> { }

    public class BPhone : BGroupChild<DPhone> { }

    public class BWindows : BGroupChild<DWindows> { }

    public class BGuides : BGroupChild<DGuides> { }

    public class BLists : BGroupChild<DLists> { }

    public class BLinks : BGroupChild<DLinks> { }

    public class BPCShortSublinks : BGroupChild<DPCShortSublinks> { }

    public class BMobileShortSublinks : BGroupChild<DMobileShortSublinks> { }

    public class BShortGuides : BGroupChild<DShortGuides> { }

    /// <summary>
    /// 创意
    /// </summary>
    public class BIdea : BGroupChild<DIdea>
    {
        public static Pro.Common.Helper.CommonIdeaModel GetListByID(long aAccountID, long aIdeaID)
        {
            return GetByID<Pro.Common.Helper.CommonIdeaModel>(aAccountID, aIdeaID);
        }
    }

    /// <summary>
    /// 子链
    /// </summary>
    public class BSublink : BGroupChild<DSublink>
    {
        public static Pro.Common.Helper.CommonSublinkModel GetListByID(long aAccountID, long aSublinkID)
        {
            return GetByID<Pro.Common.Helper.CommonSublinkModel>(aAccountID, aSublinkID);
        }
    }
}
