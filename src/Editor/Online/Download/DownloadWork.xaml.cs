/*
 * Runs one account's download in a window. On load it creates a TaskCommand with only the key,
 * subscribes to its progress and completion, and starts BDownload.Run on a thread-pool task with
 * the user's choices. Progress and completion come back through the command's events and are
 * applied to the controls through InvokeHelper. The single button cancels while the task runs and
 * closes the window once it has completed. Closing the window early also sets the cancel flag.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using Editor.BLL.Online.Download;
using Editor.Domain.Common;
using Editor.Domain.Common.Download;
using Pro.Common;
using Pro.ExControls.Windows;

namespace Editor.Application.Online.Download
{
    /// <summary>
    /// 下载窗口：在后台任务上运行账户的下载，显示进度，可取消，完成后显示结果
    /// </summary>
    public partial class DownloadWork : PopupWindow
    {
        private DBKey mKey;
        private DownloadSelectInfo mSelectInfo;
        private TaskCommand mComm;

        public DownloadWork(DBKey aKey, DownloadSelectInfo aSelectInfo)
        {
            InitializeComponent();
            mKey = aKey;
            mSelectInfo = aSelectInfo;
            // The task starts on Loaded, not in the constructor, so it does not begin before the
            // window is shown.
            Loaded += DownloadWork_Loaded;
            Closing += DownloadWork_Closing;
        }

        #region 任务

        private void DownloadWork_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // No work delegate is given, so Start is never used; BDownload.Run receives the
                // command and drives its progress and completion.
                mComm = new TaskCommand(mKey);
                mComm.ProgressEvent += Comm_ProgressEvent;
                mComm.CompleteEvent += Comm_CompleteEvent;
                // The task is not awaited; the result arrives only through CompleteEvent.
                Task.Run(() => BDownload.Run(mComm, mSelectInfo));
            }
            catch (Exception ex)
            {
                PLogger.Print.Error("下载", ex);
            }
        }

        private void Comm_ProgressEvent(TaskCommand aComm, int aValue, int aTotal)
        {
            // ReportValue calls handlers on whatever thread calls it, here the download task's
            // thread, so control updates go through InvokeHelper with this window.
            InvokeHelper.InvokeOnCheck(this, () =>
            {
                // Maximum is at least 1, so a total of 0 still gives a valid range, showing value
                // 0 and "0/0".
                ProgressBar_Download.Maximum = Math.Max(aTotal, 1);
                ProgressBar_Download.Value = aValue;
                TextBlock_Status.Text = "正在下载… " + aValue + "/" + aTotal;
            }, DispatcherPriority.Normal);
        }

        private void Comm_CompleteEvent(TaskCommand aComm, bool? aSuccess, string aMessage, object aData)
        {
            InvokeHelper.InvokeOnCheck(this, () =>
            {
                if (aSuccess == true)
                {
                    ProgressBar_Download.Value = ProgressBar_Download.Maximum;
                    TextBlock_Status.Text = "下载完成";
                }
                else
                {
                    // A result that is not true is reported as cancelled if the flag was set,
                    // otherwise as failed; a download that still succeeds after a cancel request
                    // shows as complete.
                    TextBlock_Status.Text = (aComm.IsCancel ? "下载已取消" : "下载失败") + " " + aMessage;
                }
                // The same button now closes the window and is enabled again after being disabled
                // during a cancel.
                Button_Cancel.Content = "关闭";
                Button_Cancel.IsEnabled = true;
            }, DispatcherPriority.Normal);
        }

        #endregion

        #region 取消与关闭

        private void Button_Cancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // mComm is null before Loaded; in that case, or after completion, the button
                // closes the window.
                if (mComm != null && !mComm.IsComplate)
                {
                    mComm.Cancel();
                    TextBlock_Status.Text = "正在取消…";
                    // The button stays disabled until CompleteEvent enables it again as the close
                    // button.
                    Button_Cancel.IsEnabled = false;
                }
                else
                {
                    Close();
                }
            }
            catch (Exception ex)
            {
                PLogger.Print.Error("取消下载", ex);
            }
        }

        /// <summary>
        /// 关闭窗口时取消仍在运行的下载
        /// </summary>
        private void DownloadWork_Closing(object sender, CancelEventArgs e)
        {
            // Only the flag is set; the window closes without waiting, and the download ends when
            // BDownload checks IsCancel.
            if (mComm != null && !mComm.IsComplate)
            {
                mComm.Cancel();
            }
        }

        #endregion
    }
}
