/*
 * Runs delegates on the WPF dispatcher thread that owns a given object, or on the application's
 * dispatcher when no object is given. Invoke always marshals and blocks the caller until the
 * action finishes. InvokeOnCheck first asks the dispatcher whether the caller is already on its
 * thread, and if so skips the queue.
 */
using System;
using System.Windows.Threading;

namespace Pro.Common
{
    /// <summary>
    /// 在指定对象的调度线程上执行
    /// </summary>
    public static class InvokeHelper
    {
        /// <summary>
        /// 经 aObject 的调度器按优先级同步执行；aObject 为 null 时用应用程序的调度器
        /// </summary>
        public static void Invoke(DispatcherObject aObject, Action aAction, DispatcherPriority aPriority = DispatcherPriority.Normal)
        {
            GetDispatcher(aObject).Invoke(aAction, aPriority);
        }

        /// <summary>
        /// 已在 aObject 的线程上时直接执行，否则经其调度器执行
        /// </summary>
        public static void InvokeOnCheck(DispatcherObject aObject, Action aAction, DispatcherPriority aPriority)
        {
            // Running inline ignores aPriority, so the action runs ahead of any work already
            // queued at that dispatcher.
            if (GetDispatcher(aObject).CheckAccess())
            {
                aAction();
            }
            else
            {
                Invoke(aObject, aAction, aPriority);
            }
        }

        private static Dispatcher GetDispatcher(DispatcherObject aObject)
        {
            // Application.Current is null outside a running WPF application, so a null aObject
            // needs one.
            return aObject != null ? aObject.Dispatcher : System.Windows.Application.Current.Dispatcher;
        }
    }
}
