/*
 * Splits a list for parallel work in one of two ways: into a bounded number of groups dealt
 * round-robin, or into consecutive chunks of a fixed size. Both methods return new lists and leave
 * the input untouched.
 */
using System.Collections.Generic;

namespace Pro.Common
{
    /// <summary>
    /// 把集合拆分成多个子集合，供并行任务使用
    /// </summary>
    public static class TaskSplitHelper<T>
    {
        /// <summary>
        /// 拆成至多 aGroupCount 组，元素轮流分到各组
        /// </summary>
        public static List<List<T>> SplitCollectionsByGroup(List<T> aList, int aGroupCount)
        {
            List<List<T>> lGroups = new List<List<T>>();
            for (int i = 0; i < aList.Count; i++)
            {
                // Groups are created only as elements arrive, so fewer elements than aGroupCount
                // gives fewer groups. For example, 3 items into 5 groups gives [a],[b],[c], and 5
                // items into 2 groups gives [a,c,e],[b,d].
                if (i < aGroupCount)
                {
                    lGroups.Add(new List<T>());
                }
                lGroups[i % aGroupCount].Add(aList[i]);
            }
            return lGroups;
        }

        /// <summary>
        /// 按顺序每 aPer 个元素一组
        /// </summary>
        public static List<List<T>> SplitCollectionsByPer(List<T> aList, int aPer)
        {
            List<List<T>> lGroups = new List<List<T>>();
            // aPer must be positive for the index to advance.
            for (int i = 0; i < aList.Count; i += aPer)
            {
                // The last chunk takes whatever remains: 7 items with aPer 3 give chunk sizes 3, 3
                // and 1, and each chunk is a new list copied by GetRange.
                lGroups.Add(aList.GetRange(i, System.Math.Min(aPer, aList.Count - i)));
            }
            return lGroups;
        }
    }
}
