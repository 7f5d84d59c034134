/*
 * Copies each kind of child component from a group, one kind per method, by calling that kind's
 * ParentPaste in Copy mode with the group's UUID, the target plan's UUID and ID, and _newGuid. All
 * the methods share one success flag, bwz._TaskResult. A method does nothing once the flag is
 * false, and it clears the flag when its own paste returns false. After the first failure every
 * later call is skipped, whatever order the caller uses. Afterwards the flag shows whether every
 * paste that ran succeeded.
 */
using Editor.Domain.Common;
using Editor.Domain.EditorDB;

namespace Editor.BLL.EditorDB
{
    public partial class BGroup
    {
        /// <summary>
        /// 分组组件粘贴到"上屏策略"节点时,粘贴其所有子项(除策略外其他所有组件)
        /// </summary>
        private sealed partial class nq
        {
            /// <summary>
            /// Passes model.UUID as the parent whose keywords are copied. Every method here passes
            /// the same _newGuid and 0L, so each kind is pasted against identical values.
            /// </summary>
            internal void PasteKeywords()
            {
                // The && short-circuits, so once an earlier paste has failed, ParentPaste is not
                // called and no keyword paste is attempted.
                if (bwz._TaskResult && !BKeyword.ParentPaste(bwz.bwy.aComm, bwz.bwy.aConn, bwz.bwy.aKey, bwz.bwy.aGridAgent, bwz.bwy.aTreeStatus, CopyCutPasteType.Copy, model.UUID, bwz.bwy.aNewPlanUUID, bwz.bwy.aNewPlanID, _newGuid, 0L))
                {
                    // These methods only ever set the flag to false and never back to true, so one
                    // failure holds for the rest of the batch.
                    bwz._TaskResult = false;
                }
            }

            internal void PasteIdeas()
            {
                if (bwz._TaskResult && !BIdea.ParentPaste(bwz.bwy.aComm, bwz.bwy.aConn, bwz.bwy.aKey, bwz.bwy.aGridAgent, bwz.bwy.aTreeStatus, CopyCutPasteType.Copy, model.UUID, bwz.bwy.aNewPlanUUID, bwz.bwy.aNewPlanID, _newGuid, 0L))
                {
                    bwz._TaskResult = false;
                }
            }

            internal void PastePhones()
            {
                if (bwz._TaskResult && !BPhone.ParentPaste(bwz.bwy.aComm, bwz.bwy.aConn, bwz.bwy.aKey, bwz.bwy.aGridAgent, bwz.bwy.aTreeStatus, CopyCutPasteType.Copy, model.UUID, bwz.bwy.aNewPlanUUID, bwz.bwy.aNewPlanID, _newGuid, 0L))
                {
                    bwz._TaskResult = false;
                }
            }

            internal void PasteWindows()
            {
                // Windows get their own call and flag check, so a window failure stops only the
                // calls that come after it.
                if (bwz._TaskResult && !BWindows.ParentPaste(bwz.bwy.aComm, bwz.bwy.aConn, bwz.bwy.aKey, bwz.bwy.aGridAgent, bwz.bwy.aTreeStatus, CopyCutPasteType.Copy, model.UUID, bwz.bwy.aNewPlanUUID, bwz.bwy.aNewPlanID, _newGuid, 0L))
                {
                    bwz._TaskResult = false;
                }
            }

            internal void PasteGuides()
            {
                if (bwz._TaskResult && !BGuides.ParentPaste(bwz.bwy.aComm, bwz.bwy.aConn, bwz.bwy.aKey, bwz.bwy.aGridAgent, bwz.bwy.aTreeStatus, CopyCutPasteType.Copy, model.UUID, bwz.bwy.aNewPlanUUID, bwz.bwy.aNewPlanID, _newGuid, 0L))
                {
                    bwz._TaskResult = false;
                }
            }

            internal void PasteLists()
            {
                if (bwz._TaskResult && !BLists.ParentPaste(bwz.bwy.aComm, bwz.bwy.aConn, bwz.bwy.aKey, bwz.bwy.aGridAgent, bwz.bwy.aTreeStatus, CopyCutPasteType.Copy, model.UUID, bwz.bwy.aNewPlanUUID, bwz.bwy.aNewPlanID, _newGuid, 0L))
                {
                    bwz._TaskResult = false;
                }
            }

            internal void PasteLinks()
            {
                if (bwz._TaskResult && !BLinks.ParentPaste(bwz.bwy.aComm, bwz.bwy.aConn, bwz.bwy.aKey, bwz.bwy.aGridAgent, bwz.bwy.aTreeStatus, CopyCutPasteType.Copy, model.UUID, bwz.bwy.aNewPlanUUID, bwz.bwy.aNewPlanID, _newGuid, 0L))
                {
                    bwz._TaskResult = false;
                }
            }

            /// <summary>
            /// PC and mobile short sublinks are pasted by separate calls, so if the PC paste fails,
            /// the mobile paste is skipped when it runs later.
            /// </summary>
            internal void PastePCShortSublinks()
            {
                if (bwz._TaskResult && !BPCShortSublinks.ParentPaste(bwz.bwy.aComm, bwz.bwy.aConn, bwz.bwy.aKey, bwz.bwy.aGridAgent, bwz.bwy.aTreeStatus, CopyCutPasteType.Copy, model.UUID, bwz.bwy.aNewPlanUUID, bwz.bwy.aNewPlanID, _newGuid, 0L))
                {
                    bwz._TaskResult = false;
                }
            }

            internal void PasteMobileShortSublinks()
            {
                if (bwz._TaskResult && !BMobileShortSublinks.ParentPaste(bwz.bwy.aComm, bwz.bwy.aConn, bwz.bwy.aKey, bwz.bwy.aGridAgent, bwz.bwy.aTreeStatus, CopyCutPasteType.Copy, model.UUID, bwz.bwy.aNewPlanUUID, bwz.bwy.aNewPlanID, _newGuid, 0L))
                {
                    bwz._TaskResult = false;
                }
            }

            internal void PasteShortGuides()
            {
                if (bwz._TaskResult && !BShortGuides.ParentPaste(bwz.bwy.aComm, bwz.bwy.aConn, bwz.bwy.aKey, bwz.bwy.aGridAgent, bwz.bwy.aTreeStatus, CopyCutPasteType.Copy, model.UUID, bwz.bwy.aNewPlanUUID, bwz.bwy.aNewPlanID, _newGuid, 0L))
                {
                    bwz._TaskResult = false;
                }
            }

            /// <summary>
            /// Follows the same check-then-clear pattern as the other methods, and the code here
            /// does not fix where in the sequence it is called.
            /// </summary>
            internal void PasteSublinks()
            {
                if (bwz._TaskResult && !BSublink.ParentPaste(bwz.bwy.aComm, bwz.bwy.aConn, bwz.bwy.aKey, bwz.bwy.aGridAgent, bwz.bwy.aTreeStatus, CopyCutPasteType.Copy, model.UUID, bwz.bwy.aNewPlanUUID, bwz.bwy.aNewPlanID, _newGuid, 0L))
                {
                    bwz._TaskResult = false;
                }
            }
        }
    }
}
