/*
 * Shows a modal progress window for a TaskCommand and runs the command on a background thread.
 * ShowDialog starts the thread only once the window has loaded, then blocks until the window
 * closes. The command's progress events update the bar and text, and either its complete event or
 * the end of the thread closes the window. The cancel button only calls Cancel on the command;
 * stopping is left to the task.
 */
using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using Editor.Domain.Common;
using Pro.Common;
using Report.MainReport.Log;

namespace Report.MainReport.CustomProgressBar
{
    /// <summary>
    /// 任务进度窗口：在后台线程以给定参数启动任务，显示进度，可取消，任务完成后关闭
    /// </summary>
    public class TaskProgressBar : Window
    {
        #region 成员

        private readonly TaskCommand mCommand;
        private readonly ProgressBar mProgress = new ProgressBar { Height = 16, Minimum = 0, Maximum = 100, Margin = new Thickness(10) };
        private readonly TextBlock mText = new TextBlock { Margin = new Thickness(10, 0, 10, 0) };

        #endregion

        public TaskProgressBar(TaskCommand aCommand)
        {
            mCommand = aCommand;
            Title = aCommand.Name;
            Width = 360;
            SizeToContent = SizeToContent.Height;
            ResizeMode = ResizeMode.NoResize;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            ShowInTaskbar = false;
            // The main window becomes the owner, so this window opens centred over it, unless this
            // is the main window itself, since a window cannot own itself.
            if (System.Windows.Application.Current != null && System.Windows.Application.Current.MainWindow != this)
            {
                Owner = System.Windows.Application.Current.MainWindow;
            }
            StackPanel lPanel = new StackPanel();
            lPanel.Children.Add(mProgress);
            lPanel.Children.Add(mText);
            // The button is disabled when the command cannot be cancelled.
            Button lCancel = new Button { Content = "取消", Width = 80, Margin = new Thickness(10), HorizontalAlignment = HorizontalAlignment.Right, IsEnabled = aCommand.CanCancel };
            lCancel.Click += (s, e) => mCommand.Cancel();
            lPanel.Children.Add(lCancel);
            Content = lPanel;
            mCommand.ProgressEvent += Command_ProgressEvent;
            mCommand.CompleteEvent += Command_CompleteEvent;
        }

        /// <summary>
        /// 以 aValues 在后台线程启动任务（任务按位置读取参数），并显示窗口直到任务完成
        /// </summary>
        public bool? ShowDialog(params object[] aValues)
        {
            Thread lThread = new Thread(() =>
            {
                try
                {
                    // The arguments go to the task in the same order they were given to
                    // ShowDialog.
                    mCommand.Start(aValues);
                }
                catch (Exception ex)
                {
                    ReportLog.Report.Print.Error("任务执行异常：" + ex);
                }
                finally
                {
                    // 任务的工作已结束：未调用 Complate 的出错路径也不让窗口一直开着
                    CloseOnUI();
                }
            });
            // A background thread does not keep the process running if the app exits while the
            // task is still going.
            lThread.IsBackground = true;
            // Starting on Loaded means the window already exists when the first progress or close
            // call arrives.
            Loaded += (s, e) => lThread.Start();
            return base.ShowDialog();
        }

        #region 任务事件

        private void Command_ProgressEvent(TaskCommand aComm, int aValue, int aTotal)
        {
            try
            {
                InvokeHelper.Invoke(this, () =>
                {
                    // Shows the percent done, capped at 100, and a zero total shows 0; e.g. 3 of 8
                    // shows 37.5.
                    mProgress.Value = aTotal > 0 ? Math.Min(100.0, aValue * 100.0 / aTotal) : 0;
                    mText.Text = aValue + "/" + aTotal;
                });
            }
            catch (Exception ex)
            {
                ReportLog.Report.Print.Error(ex);
            }
        }

        private void Command_CompleteEvent(TaskCommand aComm, bool? aSuccess, string aMessage, object aData)
        {
            CloseOnUI();
        }

        private void CloseOnUI()
        {
            try
            {
                InvokeHelper.Invoke(this, () =>
                {
                    // Both the complete event and the thread's finally block call this, so the
                    // visibility check turns the second call into a no-op.
                    if (IsVisible)
                    {
                        Close();
                    }
                });
            }
            catch (Exception ex)
            {
                ReportLog.Report.Print.Error(ex);
            }
        }

        #endregion
    }
}
