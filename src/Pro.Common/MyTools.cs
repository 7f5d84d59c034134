/*
 * Atomically increments a counter shared between threads; the caller passes the field by ref so
 * all threads update the same storage.
 */
using System.Threading;

namespace Pro.Common
{
    /// <summary>
    /// 公共工具
    /// </summary>
    public static class MyTools
    {
        /// <summary>
        /// 线程安全地加一，返回加一后的值
        /// </summary>
        public static int CountIncrement(ref int aCount)
        {
            return Interlocked.Increment(ref aCount);
        }
    }
}
