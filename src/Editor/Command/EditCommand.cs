/*
 * Saves renamed tabs for one account's database by passing them straight to BTabs.Update.
 */
using System.Collections.Generic;
using Editor.BLL.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;

namespace Editor.Application.Command
{
    public class EditCommand
    {
        /// <summary>
        /// 保存改名后的 TAB
        /// </summary>
        internal static void Tabs_Edit(DBKey aKey, List<MTabs> aTabs)
        {
            BTabs.Update(aKey, aTabs);
        }
    }
}
