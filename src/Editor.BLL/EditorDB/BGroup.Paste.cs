/*
 * Copies or moves every group of one plan into another plan. Each source group is written again
 * under a fresh UUID with the new plan's ID and UUID, and then its child tables are pasted in a
 * fixed sequence of steps. One PasteState is shared by the step objects of all groups, so a single
 * flag governs the whole run, and the loop checks it after each group. Group reads and writes go
 * through the DGroup instance held by BGroupChild<DGroup>, which GetModelByID also uses.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using Editor.DalInterface.Basic;
using Editor.DalSQLite.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using Pro.Common.Helper;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 推广组：粘贴到新计划、按ID读取
    /// </summary>
    public partial class BGroup
    {
        /// <summary>
        /// Static fields of a generic class exist once per closed type, so this is the same object
        /// as BGroupChild&lt;DGroup&gt;.Dal, not a second instance.
        /// </summary>
        private static readonly DGroup mDal = BGroupChild<DGroup>.Dal;

        /// <summary>
        /// 粘贴的参数
        /// </summary>
        private sealed class PasteArgs
        {
            /// <summary>
            /// Copies of the ParentPaste arguments, gathered in one object so that every group's
            /// steps read the same values.
            /// </summary>
            internal TaskCommand aComm;
            internal DbConnection aConn;
            internal DBKey aKey;
            internal IGridAgent aGridAgent;
            internal ETreeStatus aTreeStatus;
            internal string aNewPlanUUID;
            internal long aNewPlanID;
        }

        /// <summary>
        /// 粘贴的结果，任一步失败即为 false
        /// </summary>
        private sealed class PasteState
        {
            internal PasteArgs bwy;
            /// <summary>
            /// Starts true. The catch below sets it to false, and the loop stops at the first group
            /// after which it reads false.
            /// </summary>
            internal bool _TaskResult;
        }

        private sealed partial class nq
        {
            /// <summary>
            /// Every group's instance points at the one state built in ParentPaste, so a result
            /// cleared while pasting one group is what the loop sees.
            /// </summary>
            internal PasteState bwz;

            /// <summary>
            /// 被粘贴的源推广组
            /// </summary>
            internal MGroup model;

            /// <summary>
            /// 粘贴出的新推广组的 UUID
            /// </summary>
            internal string _newGuid;
        }

        /// <summary>
        /// 把源计划下的每个推广组以新 UUID 粘贴到新计划下，再依次粘贴其全部子项；任一步失败则其后各步跳过并返回 false。
        /// Cut 时粘贴成功后删除源推广组及其子项。
        /// </summary>
        public static bool ParentPaste(TaskCommand aComm, DbConnection aConn, DBKey aKey, IGridAgent aGridAgent, ETreeStatus aTreeStatus,
            CopyCutPasteType aType, string aOldPlanUUID, string aNewPlanUUID, long aNewPlanID)
        {
            PasteState lState = new PasteState
            {
                bwy = new PasteArgs { aComm = aComm, aConn = aConn, aKey = aKey, aGridAgent = aGridAgent, aTreeStatus = aTreeStatus, aNewPlanUUID = aNewPlanUUID, aNewPlanID = aNewPlanID },
                _TaskResult = true
            };
            try
            {
                // Only groups whose PlanUUID equals the source plan's UUID are selected. An empty
                // result pastes nothing and returns true.
                List<SqlWhere> lWheres = new List<SqlWhere> { mDal.GetWhereEqual(ESqlConnectionSign.AND, MGroup.cPlanUUID, aOldPlanUUID) };
                foreach (MGroup lGroup in mDal.GetList<MGroup>(aConn, lWheres))
                {
                    nq lSteps = new nq { bwz = lState, model = lGroup, _newGuid = Guid.NewGuid().ToString() };
                    // The REPLACE command has a @column placeholder for every column of the group
                    // table. The model binds all of them first, and the next four lines then
                    // overwrite UUID, ID, PlanUUID and PlanID, so this order must be kept or the
                    // source values would be written.
                    DbCommand cmd = mDal.GetReplaceCommand(aConn);
                    mDal.SetParameter(cmd, lGroup);
                    mDal.SetParameter(cmd, MGroup.cUUID, lSteps._newGuid);
                    mDal.SetParameter(cmd, "ID", 0L);
                    mDal.SetParameter(cmd, MGroup.cPlanUUID, aNewPlanUUID);
                    mDal.SetParameter(cmd, "PlanID", aNewPlanID);
                    mDal.ExecuteNonQuery(cmd);

                    lSteps.PasteKeywords();
                    lSteps.PasteIdeas();
                    lSteps.PastePhones();
                    lSteps.PasteWindows();
                    lSteps.PasteGuides();
                    lSteps.PasteLists();
                    lSteps.PasteLinks();
                    lSteps.PastePCShortSublinks();
                    lSteps.PasteMobileShortSublinks();
                    lSteps.PasteShortGuides();
                    lSteps.PasteSublinks();
                    // Checked before the Cut delete, so a group whose paste failed keeps its
                    // source rows, and no later group is pasted.
                    if (!lState._TaskResult)
                    {
                        break;
                    }
                    if (aType == CopyCutPasteType.Cut)
                    {
                        DeleteWithChildren(aConn, lGroup.UUID);
                    }
                }
            }
            catch (Exception ex)
            {
                LogServiceFactory.Instance.Print.Error(ex);
                lState._TaskResult = false;
            }
            return lState._TaskResult;
        }

        /// <summary>
        /// 删除推广组及其全部子项
        /// </summary>
        private static void DeleteWithChildren(DbConnection aConn, string aGroupUUID)
        {
            IBasic[] lChildren = { BKeyword.Dal, BIdea.Dal, BPhone.Dal, BWindows.Dal, BGuides.Dal, BLists.Dal, BLinks.Dal,
                BPCShortSublinks.Dal, BMobileShortSublinks.Dal, BShortGuides.Dal, BSublink.Dal };
            foreach (IBasic lChild in lChildren)
            {
                // Each child table is filtered by its GroupUUID column. The group row itself is
                // deleted last, by its own UUID.
                lChild.ExecuteNonQuery(lChild.GetDeleteCommand(aConn, new List<SqlWhere> { lChild.GetWhereEqual(ESqlConnectionSign.AND, "GroupUUID", aGroupUUID) }));
            }
            mDal.ExecuteNonQuery(mDal.GetDeleteCommand(aConn, new List<SqlWhere> { mDal.GetWhereEqual(ESqlConnectionSign.AND, MGroup.cUUID, aGroupUUID) }));
        }

        /// <summary>
        /// 从账户的编辑器库按线上ID读取推广组，没有时返回 null
        /// </summary>
        public static CommonGroupModel GetModelByID(long aAccountID, long aGroupID)
        {
            return BGroupChild<DGroup>.GetByID<CommonGroupModel>(aAccountID, aGroupID);
        }
    }
}
