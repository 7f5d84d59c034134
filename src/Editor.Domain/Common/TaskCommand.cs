/*
 * Represents one background job on an account's database. Start stores its arguments and calls the
 * work delegate on the calling thread. While running, the work reports progress through
 * ReportValue and ends through Complate, which records the result and raises CompleteEvent once.
 * Cancel only raises a flag, so the work must check IsCancel itself. DownloadWork builds the
 * object with only a key and hands it to the download code instead of calling Start.
 */
using System;

namespace Editor.Domain.Common
{
    /// <summary>
    /// 一个账户上的后台任务：传递账户、取消与完成状态、进度和结果
    /// </summary>
    public class TaskCommand
    {
        /// <summary>
        /// 完成回调
        /// </summary>
        public delegate void CompleteEventHandler(TaskCommand aComm, bool? aSuccess, string aMessage, object aData);

        /// <summary>
        /// 任务的工作：参数按启动时的位置传入
        /// </summary>
        public delegate void WorkEventHandler(TaskCommand aComm, params object[] aParams);

        /// <summary>
        /// 进度回调
        /// </summary>
        public delegate void ProgressEventHandler(TaskCommand aComm, int aValue, int aTotal);

        /// <summary>
        /// With only a key, Name and WorkEvent stay unset and Start does nothing unless a WorkEvent
        /// handler is added; the download window uses this form.
        /// </summary>
        public TaskCommand(DBKey aKey)
        {
            Key = aKey;
        }

        public TaskCommand(DBKey aKey, string aName, WorkEventHandler aWork, ETaskType aTaskType, bool aCanCancel)
            : this(aKey)
        {
            Name = aName;
            WorkEvent = aWork;
            TaskType = aTaskType;
            CanCancel = aCanCancel;
        }

        /// <summary>
        /// 任务名称（进度窗口的标题）
        /// </summary>
        public string Name { get; private set; }

        public ETaskType TaskType { get; private set; }

        public bool CanCancel { get; private set; }

        /// <summary>
        /// 启动任务时传入的参数
        /// </summary>
        public object[] Params { get; private set; }

        public event WorkEventHandler WorkEvent;

        /// <summary>
        /// 账户数据库
        /// </summary>
        public DBKey Key { get; private set; }

        public bool IsCancel { get; private set; }

        public bool IsComplate { get; private set; }

        /// <summary>
        /// 完成时的结果
        /// </summary>
        public bool Success { get; private set; }

        public object Data { get; set; }

        public string Message { get; private set; }

        public event CompleteEventHandler CompleteEvent;

        public event ProgressEventHandler ProgressEvent;

        /// <summary>
        /// 取消任务
        /// </summary>
        public void Cancel()
        {
            // Nothing is interrupted here: the running work must read IsCancel, stop, and then
            // call Complate itself.
            IsCancel = true;
        }

        /// <summary>
        /// 报告进度
        /// </summary>
        public void ReportValue(int aValue, int aTotal)
        {
            // The event is copied to a local first, so a handler removed between the null check
            // and the call still leaves a non-null delegate to invoke.
            ProgressEventHandler lHandler = ProgressEvent;
            if (lHandler != null)
            {
                lHandler(this, aValue, aTotal);
            }
        }

        /// <summary>
        /// 在当前线程上运行任务的工作，并保存参数
        /// </summary>
        public void Start(params object[] aParams)
        {
            // Params is stored before the handler runs, so the work can read it back through
            // aComm; Start returns only when the work delegate returns.
            Params = aParams;
            WorkEventHandler lHandler = WorkEvent;
            if (lHandler != null)
            {
                lHandler(this, aParams);
            }
        }

        /// <summary>
        /// 完成任务，结果数据保持不变
        /// </summary>
        public void Complate(bool aSuccess)
        {
            // Passes the current Data back in, so data the work stored along the way is kept; the
            // message is empty.
            Complate(aSuccess, Data, string.Empty);
        }

        /// <summary>
        /// 完成任务，只生效一次
        /// </summary>
        public void Complate(bool aSuccess, object aData, string aMessage)
        {
            // Later calls return here, so the first result, data and message stay and
            // CompleteEvent fires once, for example when both a cancel path and a normal end call
            // Complate.
            if (IsComplate)
            {
                return;
            }
            // The state is set before the handler runs, so a handler reading aComm already sees
            // IsComplate true and the final Success, Data and Message.
            IsComplate = true;
            Success = aSuccess;
            Data = aData;
            Message = aMessage;
            CompleteEventHandler lHandler = CompleteEvent;
            if (lHandler != null)
            {
                lHandler(this, aSuccess, aMessage, aData);
            }
        }
    }
}
