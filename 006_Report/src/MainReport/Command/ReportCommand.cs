/*
 * Runs the report client's long operations: searching stored report files, starting online and
 * base report downloads, exporting query results to CSV, and batch-downloading account summaries.
 * Each long operation is wrapped in a TaskCommand and handed to a
 * CustomProgressBar.TaskProgressBar. The arguments given to its ShowDialog arrive in the work
 * handler's param array by position. Work handlers report progress through ReportValue, check
 * IsCancel and IsComplate, and end the task by calling Complate. The CSV exports create the file,
 * write the title row, and then stream rows from a DbDataReader group by group, turning each model
 * row into a view row and then into cells.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using Jwsem.MainSDK.Models;
using Microsoft.Win32;
using Report.Bll.BLLManager;
using AccountManager = Report.Bll.BLLManager.AccountManager;
using Report.Bll.ReportDB;
using Report.Bll.PlanReport;
using Report.Bll.GroupReport;
using Report.Bll.IdeaReport;
using Report.Bll.FengwuReport;
using Report.Bll.KeywordReport;
using Report.Bll.SingleQuerywordReport;
using Report.Bll.InvalidClickReport;
using Report.Bll.RegionReport;
using Report.Bll.Export;
using Report.Bll.ReportDownload;
using Report.Bll.ReportDownload.Report;
using Report.Model.CommEnum;
using Report.Model.Common;
using Report.Model.ReportDB;
using Editor.Domain.Common;
using Editor.Domain.SQL.Model;
using Report.Bll.BReportFactory;
using Report.MainReport.Common;
using Report.MainReport.Config;
using Report.MainReport.Model;
using Report.MainReport.View.BaseReportControls;
using Report.MainReport.View.AccountRportControls;
using Report.ExControls.Windows;
using Report.MainReport.Log;
using Editor.Domain.CommEnum;
using Report.Model;
using Pro.Common;
using Pro.PlatformQH360;
using Report.Model.MReportClient;
using Report.Bll.BReportClient;

namespace Report.MainReport.Command
{
    /// <summary>
    /// A static command class with no fields of its own. Every method works only through its
    /// arguments, the TaskCommand it creates or receives, and static BLL, config and resource
    /// members.
    /// </summary>
    public class ReportCommand
    {
        /// <summary>
        /// 查询报表文件（表文件）
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SearchReport(DBKey aKey, Action<List<MReportFile>, ReportFileFilter> SearchCallBack, params object[] sParams)
        {
            // Reads the first optional parameter as the filter, queries BReportFile with the key,
            // and passes both the result list and the filter to SearchCallBack.
            try
            {
                // A null key returns before any query, and the callback is not invoked.
                if (aKey == null)
                {
                    return;
                }
                ReportFileFilter filter = new ReportFileFilter();
                // When sParams is non-empty, its first element goes through an as-cast, so a null
                // or a value of another type gives a null filter, the same as passing nothing. The
                // empty filter created above is replaced on both branches.
                if (sParams != null && sParams.Length != 0)
                {
                    filter = sParams[0] as ReportFileFilter;
                }
                else
                {
                    filter = null;
                }
                List<MReportFile> rptFileLst = BReportFile.GetReportFile(aKey, filter);
                // The callback receives the filter actually used, which may be null. Any exception
                // is logged and skips the callback.
                if (SearchCallBack != null)
                {
                    SearchCallBack.Invoke(rptFileLst, filter);
                }
            }
            catch (Exception ex)
            {
                ReportLog.Report.Print.Error("查询报表文件发生错误" + ex);
            }
        }

        #region 创意带日期的文件导出
        /// <summary>
        /// 下载在线报表
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool DownLoadOnlineReport(ReportFileFilter reportFileFilter, TaskCommand.CompleteEventHandler completeEvent, bool getBanner = true, bool getBody = true)
        {
            // Starts the combined online download. It checks the filter, builds a TaskCommand
            // keyed by the account's AccountRpt database, and hands the command to a progress bar.
            // A true result only means the task was handed over; the outcome reaches the caller
            // through completeEvent.
            try
            {
                // A null filter returns false without creating a task or showing a message.
                if (reportFileFilter == null)
                {
                    return false;
                }
                // The span is measured from StartDate to today, counting both days, not to
                // EndDate. Example: a start 89 days before today gives 89 + 1 = 90 and passes; a
                // start 90 days before today gives 91 and is refused with the message.
                if ((DateTime.Now.Date - reportFileFilter.StartDate.Date).Days + 1 > 90)
                {
                    MessageDialog.Show("一次导出的最长时间不能大于90天！", "提示");
                    return false;
                }
                // DownLoadOnlineReport_WorkEvent is the work handler; it receives the arguments
                // given to ShowDialog below as its param array.
                TaskCommand aComm = new TaskCommand(new DBKey { DBType = EDBType.AccountRpt, Key = reportFileFilter.AccountId.ToString() }, R.lang_dr_export, new TaskCommand.WorkEventHandler(DownLoadOnlineReport_WorkEvent), ETaskType.ReportCommand, true);
                // The handler is subscribed before ShowDialog, so it is attached before the work
                // can reach Complate.
                aComm.CompleteEvent += completeEvent;
                CustomProgressBar.TaskProgressBar _Proc = new CustomProgressBar.TaskProgressBar(aComm);
                // The order filter, getBanner, getBody must match the reads of param[0], param[1]
                // and param[2] in the work handler. The two flags are unboxed there with direct
                // casts, so they must stay bool.
                _Proc.ShowDialog(reportFileFilter, getBanner, getBody);
                return true;
            }
            catch (Exception ex)
            {
                // An exception while setting up the task is logged, and false is returned.
                ReportLog.Report.Print.Error("报表下载发生错误" + ex);
                return false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void DownLoadOnlineReport_WorkEvent(TaskCommand comm, params object[] param)
        {
            // The task's work: downloads the report body, builds the banner summary, or both, as
            // the flags say, and then completes the task on every path.
            try
            {
                var reportFileFilter = param[0] as ReportFileFilter;
                // A null first parameter, or one of another type, returns early; the finally block
                // still completes the task.
                if (reportFileFilter == null)
                {
                    return;
                }

                var getBanner = (bool)param[1];
                var getBody = (bool)param[2];

                // The body runs first and replaces the report rows; the banner then reads its
                // totals from them. An exception in either is caught below.
                if (getBody)
                {
                    DownLoadOnlineBody(comm, reportFileFilter);
                }
                if (getBanner)
                {
                    DownLoadOnlineBanner(comm, reportFileFilter);
                }
            }
            catch (Exception ex)
            {
                ReportLog.Report.Print.Error("DownLoadOnlineReport下载发生错误" + ex);
            }
            finally
            {
                // Completion is always reported as successful and passes comm.Data. That holds the
                // GaiLanReport only if DownLoadOnlineBanner assigned it; otherwise it is whatever
                // the command already held.
                comm.Complate(true, comm.Data, "");//执行报表下载的回调
            }

        }

        /// <summary>
        /// 准备刊例
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void DownLoadOnlineBanner(TaskCommand comm, ReportFileFilter reportFileFilter)
        {
            // Builds a GaiLanReport from two account summaries. R_Report covers the filter's
            // device type and date range, and L_Report comes from BAccountRpt.GetSevenDaysReport.
            // The report is stored in comm.Data for the completion callback.
            try
            {
                GaiLanReport gaiLan = new GaiLanReport();
                // GetAccount and GetLast7Date return null on any exception, so either part can be
                // null while the other is filled.
                gaiLan.R_Report = GetAccount(reportFileFilter.AccountId, reportFileFilter.DeviceType, reportFileFilter.StartDate, reportFileFilter.EndDate);
                gaiLan.L_Report = GetLast7Date(reportFileFilter.AccountId);
                comm.Data = gaiLan;
            }
            catch (Exception ex)
            {
                // An exception before the assignment leaves comm.Data as it was, and it is only
                // logged.
                ReportLog.Report.Print.Error("准备刊例发生错误" + ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static AccountSevenCost GetLast7Date(long accId)
        {
            // Builds the AccountRpt key from the account ID and returns what
            // BAccountRpt.GetSevenDaysReport gives. Any exception is discarded and becomes null.
            try
            {
                var dbKey = new DBKey() { DBType = EDBType.AccountRpt, Key = accId.ToString() };
                AccountSevenCost accountSevenCost = BAccountRpt.GetSevenDaysReport(dbKey);
                return accountSevenCost;
            }
            catch (Exception)
            {
                return null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static AccountSevenCost GetAccount(long accId, DeviceType type, DateTime start, DateTime end)
        {
            // Uses the same key as GetLast7Date but asks for the given device type and date range.
            // The exception is discarded and null is returned, so callers must allow for a missing
            // summary.
            try
            {
                DBKey aKey = new DBKey() { DBType = EDBType.AccountRpt, Key = accId.ToString() };
                AccountSevenCost accountSevenCost = BAccountRpt.GetAccountReportFromDateRange(aKey, type, start, end);
                return accountSevenCost;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// 执行报表下载
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void DownLoadOnlineBody(TaskCommand comm, ReportFileFilter reportFileFilter)
        {
            // Parallel.Invoke runs the account, plan, keyword and search-word managers at the same
            // time. They share one TaskCommand and one date range, and the call returns only when
            // all four have finished. If any throws, the others still run to the end and the
            // exceptions are rethrown together as an AggregateException. The work handler catches
            // that before the banner step, so no banner is built in that case.
            Parallel.Invoke(() =>
            {
                new AccountReportManager(comm).StartMission(reportFileFilter.StartDate, reportFileFilter.EndDate);//账户报表
            }, () =>
             {
                 new PlanReportManager(comm).StartMission(reportFileFilter.StartDate, reportFileFilter.EndDate);//计划报表
             }, () =>
              {
                  new KeywordReportManager(comm).StartMission(reportFileFilter.StartDate, reportFileFilter.EndDate);//关键词报表
              }, () =>
              {
                  new SingleQuerywordReportManager(comm).StartMission(reportFileFilter.StartDate, reportFileFilter.EndDate);//搜索词报表
              });
        }
        #endregion

        #region 基础报表导出excel
        /// <summary>
        /// 下载基础报表
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool DownLoadBaseReport(BaseReportFileFilter reportFileFilter, TaskCommand.CompleteEventHandler completeEvent)
        {
            // Same checks and task setup as DownLoadOnlineReport, but the work handler starts a
            // single manager, chosen from the filter's report kind and level.
            try
            {
                if (reportFileFilter == null)
                {
                    return false;
                }
                // The same inclusive 90-day span, from StartDate to today, as in
                // DownLoadOnlineReport.
                if ((DateTime.Now.Date - reportFileFilter.StartDate.Date).Days + 1 > 90)
                {
                    MessageDialog.Show("导出基础报表一次导出的最长时间不能大于90天！", "提示");
                    return false;
                }
                TaskCommand aComm = new TaskCommand(new DBKey { DBType = EDBType.AccountRpt, Key = reportFileFilter.AccountId.ToString() }, R.lang_dr_export, new TaskCommand.WorkEventHandler(DownLoadBaseReport_WorkEvent), ETaskType.ReportCommand, true);
                aComm.CompleteEvent += completeEvent;
                CustomProgressBar.TaskProgressBar _Proc = new CustomProgressBar.TaskProgressBar(aComm);
                // Only the filter is passed; DownLoadBaseReport_WorkEvent reads it back as
                // param[0].
                _Proc.ShowDialog(reportFileFilter);
                return true;
            }
            catch (Exception ex)
            {
                ReportLog.Report.Print.Error("导出基础报表发生错误" + ex);
                return false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void DownLoadBaseReport_WorkEvent(TaskCommand comm, params object[] param)
        {
            try
            {
                // The as-cast means a filter that is not a BaseReportFileFilter returns early, and
                // the task still completes in finally.
                var reportFileFilter = param[0] as BaseReportFileFilter;
                if (reportFileFilter == null)
                {
                    return;
                }
                DownLoadBaseReport_Work(comm, reportFileFilter);
            }
            catch (Exception ex)
            {
                ReportLog.Report.Print.Error("DownLoadBaseReport_WorkEvent下载发生错误" + ex);
            }
            finally
            {
                // The task completes as successful even when the download threw, because the catch
                // above only logs.
                comm.Complate(true, comm.Data, "");//执行报表下载的回调
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void DownLoadBaseReport_Work(TaskCommand comm, BaseReportFileFilter reportFileFilter)
        {
            // Chooses the download manager. For 业务报表 the ReportLevel decides; for the other kinds
            // the ReportMold alone decides. Both the 蜂窝级 level and the 蜂窝报表 kind use
            // FengwuReportDownload. A level or kind with no case, such as 账户无计划, starts nothing
            // and returns normally.
            switch (reportFileFilter.ReportMold)
            {
                case ReportMold.业务报表:
                    switch (reportFileFilter.ReportLevel)
                    {
                        case BaseReportLevel.账户级:
                            new AccountReportManager(comm).StartMission(reportFileFilter.StartDate, reportFileFilter.EndDate);
                            break;
                        case BaseReportLevel.计划级:
                            new PlanReportManager(comm).StartMission(reportFileFilter.StartDate, reportFileFilter.EndDate);
                            break;
                        case BaseReportLevel.组级:
                            new GroupReportDownload(comm).StartMission(reportFileFilter.StartDate, reportFileFilter.EndDate);
                            break;
                        case BaseReportLevel.关键词级:
                            new KeywordReportManager(comm).StartMission(reportFileFilter.StartDate, reportFileFilter.EndDate);
                            break;
                        case BaseReportLevel.创意级:
                            new CreativeReportManager(comm).StartMission(reportFileFilter.StartDate, reportFileFilter.EndDate);
                            break;
                        case BaseReportLevel.外链级:
                            new SublinkReportDownload(comm).StartMission(reportFileFilter.StartDate, reportFileFilter.EndDate);
                            break;

                        case BaseReportLevel.蜂窝级:
                            new FengwuReportDownload(comm).StartMission(reportFileFilter.StartDate, reportFileFilter.EndDate);
                            break;
                    }
                    break;
                case ReportMold.地域报表:
                    new RegionReportDownload(comm).StartMission(reportFileFilter.StartDate, reportFileFilter.EndDate);
                    break;
                case ReportMold.城市报表:
                    new CityReportManager(comm).StartMission(reportFileFilter.StartDate, reportFileFilter.EndDate);
                    break;
                case ReportMold.无效点击报表:
                    new InvalidClickReportDownload(comm).StartMission(reportFileFilter.StartDate, reportFileFilter.EndDate);
                    break;
                case ReportMold.关键词搜索词报表:
                    new SingleQuerywordReportManager(comm).StartMission(reportFileFilter.StartDate, reportFileFilter.EndDate);
                    break;
                case ReportMold.蜂窝报表:
                    new FengwuReportDownload(comm).StartMission(reportFileFilter.StartDate, reportFileFilter.EndDate);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 导出基础报表
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ExportCommand(DBKey aKey, List<string> aTitle, List<long> aIDs, BaseReportFileFilter fileFilter)
        {
            // Asks for a target path with a save dialog, then runs ExportCommand_WorkEvent under a
            // progress bar to write the CSV. It returns false when the dialog is dismissed or
            // anything throws; the exception is not logged here.
            try
            {
                SaveFileDialog sfd = new SaveFileDialog();
                // The dialog opens on the desktop with a name from ExportReportFileName.
                // RestoreDirectory makes it restore the process's current directory after it
                // closes.
                sfd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                sfd.FileName = ExportReportFileName(fileFilter);
                sfd.DefaultExt = ".csv";
                sfd.Filter = "Microsoft Excel 逗号分隔(*.csv)|*.csv";
                sfd.RestoreDirectory = true;
                // ShowDialog returns a nullable bool, so comparing it with true treats both false
                // and null as a cancel.
                if (sfd.ShowDialog() == true)
                {
                    CustomProgressBar.TaskProgressBar _Proc = new CustomProgressBar.TaskProgressBar(new TaskCommand(aKey, R.lang_dr_export, new TaskCommand.WorkEventHandler(ExportCommand_WorkEvent), ETaskType.ReportCommand, true)); ;
                    // The five arguments are read back by index in ExportCommand_WorkEvent. The
                    // path is the one the user confirmed; DefaultExt adds .csv when the typed name
                    // has no extension.
                    _Proc.ShowDialog(aKey, aTitle, sfd.FileName, aIDs, fileFilter);

                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// 下载进度条
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ExportCommand_WorkEvent(TaskCommand comm, params object[] param)
        {
            try
            {
                // Indexes follow the ShowDialog call in ExportCommand. A null fileFilter throws at
                // the switch, and that case is logged and completes the task as failed.
                var aKey = param[0] as DBKey;
                var aTitle = param[1] as List<string>;
                var filePath = param[2] as string;
                var aIDs = param[3] as List<long>;
                var fileFilter = param[4] as BaseReportFileFilter;

                #region 该去查询了
                // ret starts as true, so a ReportMold or ReportLevel with no case below runs no
                // writer and takes the success path.
                var ret = true;
                // The choice of writer follows DownLoadBaseReport_Work's dispatch. 蜂窝级 and 蜂窝报表
                // both go to Excel_FengwuRpt, which passes the kind on to CenterFengwuHelper.
                switch (fileFilter.ReportMold)
                {
                    case ReportMold.业务报表://不同等级的业务报表
                        switch (fileFilter.ReportLevel)
                        {
                            case BaseReportLevel.账户级:
                                ret = Excel_AccountRpt(aKey, comm, aTitle, aIDs, filePath, fileFilter);
                                break;
                            case BaseReportLevel.计划级:
                                ret = Excel_PlanRpt(aKey, comm, aTitle, aIDs, filePath, fileFilter);
                                break;
                            case BaseReportLevel.组级:
                                ret = Excel_GroupRpt(aKey, comm, aTitle, aIDs, filePath, fileFilter);
                                break;
                            case BaseReportLevel.关键词级:
                                ret = Excel_KeywordRpt(aKey, comm, aTitle, aIDs, filePath, fileFilter);
                                break;
                            case BaseReportLevel.创意级:
                                ret = Excel_IdeaRpt(aKey, comm, aTitle, aIDs, filePath, fileFilter);
                                break;
                            case BaseReportLevel.外链级:
                                ret = Excel_SublinkRpt(aKey, comm, aTitle, aIDs, filePath, fileFilter);
                                break;
                            case BaseReportLevel.蜂窝级:
                                ret = Excel_FengwuRpt(aKey, comm, aTitle, aIDs, filePath, fileFilter);
                                break;
                        }
                        break;
                    case ReportMold.无效点击报表:
                        ret = Excel_InvalidateReport(aKey, comm, aTitle, aIDs, filePath, fileFilter);
                        break;
                    case ReportMold.地域报表://地域下载暨省下载
                        ret = Excel_RegionRpt(aKey, comm, aTitle, aIDs, filePath, fileFilter);
                        break;
                    case ReportMold.城市报表://城市下载暨市下载
                        ret = Excel_CityRpt(aKey, comm, aTitle, aIDs, filePath, fileFilter);
                        break;
                    case ReportMold.关键词搜索词报表:
                        ret = Excel_Querword(aKey, comm, aTitle, aIDs, filePath, fileFilter);
                        break;
                    case ReportMold.蜂窝报表:
                        ret = Excel_FengwuRpt(aKey, comm, aTitle, aIDs, filePath, fileFilter);
                        break;
                }

                if (ret)
                {
                    // The task is completed before the prompt so the progress bar can close. The
                    // question is then shown on the UI thread through InvokeHelper, and Yes opens
                    // the file with its associated program through the shell.
                    comm.Complate(true, null, R.lang_file_export_finish);
                    InvokeHelper.Invoke(null, () =>
                    {
                        if (MessageDialog.Show(R.lang_file_translation_after_ask_as_open, R.lang_ts, MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                        {
                            Process.Start(new ProcessStartInfo(filePath) { UseShellExecute = true });
                        }
                    });
                }
                else
                {
                    // A false result covers a cancel as well as a failure, so a cancelled export
                    // also ends with the error message.
                    comm.Complate(false, null, R.lang_error);
                    InvokeHelper.Invoke(null, () =>
                    {
                        MessageDialog.Show(R.lang_trans_err);
                    });
                }
                #endregion
            }
            catch (Exception ex)
            {
                ReportLog.Report.Print.Error("DownLoadBaseReport_WorkEvent下载发生错误" + ex);
                // Completes the task, so the progress dialog closes.
                comm.Complate(false, null, R.lang_error);
            }
        }

        #region 导出excel

        /// <summary>
        /// 账户级
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool Excel_AccountRpt(DBKey aKey, TaskCommand taskCommand, List<string> aTitle, List<long> aIDs, string FilePath, BaseReportFileFilter filter)
        {
            // Progress counts written rows against the number of requested IDs. Both counters are
            // local to this call.
            int _TaskTotalCount = aIDs.Count;
            int _TaskCurrentCount = 0;

            // The connection is fetched outside the try, so a failure here goes up to
            // ExportCommand_WorkEvent, which logs it and completes the task as failed.
            var dbCon = BLLFactory.DBManager.DbCon.GetConn(aKey);

            try
            {
                // FileMode.Create makes a new file or truncates an existing one, so an export
                // cancelled before the header still leaves an empty file. FileShare.ReadWrite lets
                // other programs open the file while it is being written.
                using (FileStream _FileStream = new FileStream(FilePath, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite))
                {
                    // Encoding.GetEncoding(0), with the code-page provider registered at the client's
                    // start, writes in the machine's ANSI code page with no byte order mark.
                    using (StreamWriter _StreamWriter = new StreamWriter(_FileStream, Encoding.GetEncoding(0)))
                    {
                        // The nested usings dispose the CSV writer, then the stream writer, then
                        // the file stream. This flushes buffered rows even when a return leaves
                        // the block early.
                        using (var _CsvWriter = new CsvHelper.CsvWriter(_StreamWriter))
                        {
                            #region 表头
                            // A cancel seen here returns false before anything is written.
                            if (taskCommand.IsCancel)
                            {
                                return false;
                            }
                            // The title list is written as the first record. Its order has to
                            // match the cell order from CenterAccountHelper.GetContentData,
                            // because nothing in this method lines them up.
                            ExportReport.SaveDataToCSV(aTitle, _CsvWriter);
                            _CsvWriter.NextRecord();
                            #endregion

                            #region 行部分数据
                            // The IDs are queried in the groups returned by TaskSplitHelper, with
                            // one command and one reader per group. Rows from every group are
                            // appended to the same file in group order.
                            var IDs = TaskSplitHelper<long>.SplitCollectionsByPer(aIDs, ReportConfig.TaskCount);
                            foreach (var item in IDs)
                            {
                                DbCommand _WriteCommand = null;
                                // A single-day export queries each ID group with
                                // GetSelectSingleCommand. A range export uses GetSelectAllCommand
                                // with the same dates, device type and visible account-grid
                                // columns.
                                if (filter.IsSingleDay)
                                {
                                    _WriteCommand = BLLFactory.AccountRpt.GetSelectSingleCommand(dbCon, filter.StartDate, filter.EndDate, filter.DeviceType, item, null, null, null, DataGridConfig.Account.GridShowColumns.ToArray());
                                }
                                else
                                {
                                    _WriteCommand = BLLFactory.AccountRpt.GetSelectAllCommand(dbCon, filter.StartDate, filter.EndDate, filter.DeviceType, null, null, null, DataGridConfig.Account.GridShowColumns.ToArray());
                                }

                                // GetDataReader hands the open reader to this callback. The loop
                                // reads, converts and writes one row at a time, so the whole
                                // result is never held in memory.
                                BAccountRpt.GetDataReader(_WriteCommand, (_Reader) =>
                                {
                                    while (_Reader.Read())
                                    {
                                        // The return leaves only this batch's reader callback.
                                        // Each later batch stops at its first row, and the method
                                        // returns false with the rows already written.
                                        if (taskCommand.IsCancel)
                                        {
                                            return;
                                        }

                                        // Each row is read into a fresh MAccountRpt and copied
                                        // into a VAccountRpt with CopyNew. The view row then takes
                                        // the account name from the filter.
                                        MAccountRpt item2 = new MAccountRpt();
                                        BAccountRpt.ReaderToModel(_Reader, item2, null);
                                        VAccountRpt vitem = new VAccountRpt();
                                        vitem.CopyNew(item2);
                                        vitem.VAccountName = filter.AccountName;
                                        // A single-day export labels each row with its own RDate.
                                        // A range export gives every row the same text: StartDate
                                        // and EndDate in the short date format, joined by '~'.
                                        if (filter.IsSingleDay)
                                        {
                                            vitem.VDataRange = item2.RDate.ToShortDateString();
                                        }
                                        else
                                        {
                                            vitem.VDataRange = filter.StartDate.ToShortDateString() + "~" + filter.EndDate.ToShortDateString();
                                        }

                                        // GetContentData turns the view row into the list of cells
                                        // written as one CSV record.
                                        ExportReport.SaveDataToCSV(CenterAccountHelper.GetContentData(vitem), _CsvWriter);
                                        _CsvWriter.NextRecord();

                                        // The pre-increment reports the count including this row.
                                        // For example, the third row written reports 3 out of the
                                        // number of IDs.
                                        taskCommand.ReportValue(++_TaskCurrentCount, _TaskTotalCount);
                                    }
                                });
                            }
                            #endregion
                        }
                    }
                }

                // Reached both after a full export and after a mid-row cancel, which answers false.
                return !taskCommand.IsCancel;
            }
            catch (Exception e)
            {
                Report.Model.Log.MyLog.Log.Print.Error(e);
                // File and query exceptions are logged and become false, which
                // ExportCommand_WorkEvent shows as an export error. Rows written before the
                // exception stay in the file.
                return false;
            }
        }

        /// <summary>
        /// 计划级
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool Excel_PlanRpt(DBKey aKey, TaskCommand taskCommand, List<string> aTitle, List<long> aIDs, string FilePath, BaseReportFileFilter filter)
        {
            // Plan-level export with the same steps as Excel_AccountRpt: title row, then rows read
            // per ID group and written as VPlan cells.
            int _TaskTotalCount = aIDs.Count;
            int _TaskCurrentCount = 0;

            var dbCon = BLLFactory.DBManager.DbCon.GetConn(aKey);

            try
            {
                using (FileStream _FileStream = new FileStream(FilePath, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite))
                {
                    using (StreamWriter _StreamWriter = new StreamWriter(_FileStream, Encoding.GetEncoding(0)))
                    {
                        using (var _CsvWriter = new CsvHelper.CsvWriter(_StreamWriter))
                        {
                            #region 表头
                            if (taskCommand.IsCancel)
                            {
                                return false;
                            }
                            ExportReport.SaveDataToCSV(aTitle, _CsvWriter);
                            _CsvWriter.NextRecord();
                            #endregion

                            #region 行部分数据
                            var IDs = TaskSplitHelper<long>.SplitCollectionsByPer(aIDs, ReportConfig.TaskCount);
                            foreach (var item in IDs)
                            {
                                // Unlike the account export, this always uses the per-group
                                // command and passes the whole filter rather than separate dates
                                // and device type.
                                var _WriteCommand = BLLFactory.Plan.GetSelectSingleCommand(dbCon, filter, item, null, null, null, DataGridConfig.Plan.GridShowColumns.ToArray());

                                BPlan.GetDataReader(_WriteCommand, (_Reader) =>
                                {
                                    while (_Reader.Read())
                                    {
                                        if (taskCommand.IsCancel)
                                        {
                                            return;
                                        }

                                        MPlan item2 = new MPlan();
                                        BPlan.ReaderToModel(_Reader, item2, null);
                                        VPlan vitem = new VPlan();
                                        vitem.CopyNew(item2);
                                        vitem.VAccountName = filter.AccountName;
                                        if (filter.IsSingleDay)
                                        {
                                            vitem.VDataRange = item2.RDate.ToShortDateString();
                                        }
                                        else
                                        {
                                            vitem.VDataRange = filter.StartDate.ToShortDateString() + "~" + filter.EndDate.ToShortDateString();
                                        }

                                        ExportReport.SaveDataToCSV(CenterPlanHelper.GetContentData(vitem), _CsvWriter);
                                        _CsvWriter.NextRecord();

                                        taskCommand.ReportValue(++_TaskCurrentCount, _TaskTotalCount);
                                    }
                                });
                            }
                            #endregion
                        }
                    }
                }

                return !taskCommand.IsCancel;
            }
            catch (Exception e)
            {
                Report.Model.Log.MyLog.Log.Print.Error(e);
                return false;
            }
        }

        /// <summary>
        /// 组级
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool Excel_GroupRpt(DBKey aKey, TaskCommand taskCommand, List<string> aTitle, List<long> aIDs, string FilePath, BaseReportFileFilter filter)
        {
            // Group-level version of the same export loop, using BGroup, VGroup and
            // CenterGroupHelper.
            int _TaskTotalCount = aIDs.Count;
            int _TaskCurrentCount = 0;

            var dbCon = BLLFactory.DBManager.DbCon.GetConn(aKey);

            try
            {
                using (FileStream _FileStream = new FileStream(FilePath, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite))
                {
                    using (StreamWriter _StreamWriter = new StreamWriter(_FileStream, Encoding.GetEncoding(0)))
                    {
                        using (var _CsvWriter = new CsvHelper.CsvWriter(_StreamWriter))
                        {
                            #region 表头
                            if (taskCommand.IsCancel)
                            {
                                return false;
                            }
                            ExportReport.SaveDataToCSV(aTitle, _CsvWriter);
                            _CsvWriter.NextRecord();
                            #endregion

                            #region 行部分数据
                            var IDs = TaskSplitHelper<long>.SplitCollectionsByPer(aIDs, ReportConfig.TaskCount);
                            foreach (var item in IDs)
                            {
                                // The columns given to the query come from the group grid's
                                // GridShowColumns at the time of the export.
                                var _WriteCommand = BLLFactory.Group.GetSelectSingleCommand(dbCon, filter, item, null, null, null, DataGridConfig.Group.GridShowColumns.ToArray());
                                BGroup.GetDataReader(_WriteCommand, (_Reader) =>
                                {
                                    while (_Reader.Read())
                                    {
                                        if (taskCommand.IsCancel)
                                        {
                                            return;
                                        }

                                        MGroup item2 = new MGroup();
                                        BGroup.ReaderToModel(_Reader, item2, null);
                                        VGroup vitem = new VGroup();
                                        vitem.CopyNew(item2);
                                        vitem.VAccountName = filter.AccountName;
                                        if (filter.IsSingleDay)
                                        {
                                            vitem.VDataRange = item2.RDate.ToShortDateString();
                                        }
                                        else
                                        {
                                            vitem.VDataRange = filter.StartDate.ToShortDateString() + "~" + filter.EndDate.ToShortDateString();
                                        }

                                        ExportReport.SaveDataToCSV(CenterGroupHelper.GetContentData(vitem), _CsvWriter);
                                        _CsvWriter.NextRecord();

                                        taskCommand.ReportValue(++_TaskCurrentCount, _TaskTotalCount);
                                    }
                                });

                            }
                            #endregion
                        }
                    }
                }

                return !taskCommand.IsCancel;
            }
            catch (Exception e)
            {
                Report.Model.Log.MyLog.Log.Print.Error(e);
                return false;
            }
        }

        /// <summary>
        /// 外链级
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool Excel_SublinkRpt(DBKey aKey, TaskCommand taskCommand, List<string> aTitle, List<long> aIDs, string FilePath, BaseReportFileFilter filter)
        {
            // Sublink-level export. Cancelling mid-rows returns false.
            int _TaskTotalCount = aIDs.Count;
            int _TaskCurrentCount = 0;

            // Same connection, file and batching steps as the account export, using BSublink and
            // the sublink grid's columns.
            var dbCon = BLLFactory.DBManager.DbCon.GetConn(aKey);

            try
            {
                using (FileStream _FileStream = new FileStream(FilePath, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite))
                {
                    using (StreamWriter _StreamWriter = new StreamWriter(_FileStream, Encoding.GetEncoding(0)))
                    {
                        using (var _CsvWriter = new CsvHelper.CsvWriter(_StreamWriter))
                        {
                            #region 表头
                            if (taskCommand.IsCancel)
                            {
                                return false;
                            }
                            ExportReport.SaveDataToCSV(aTitle, _CsvWriter);
                            _CsvWriter.NextRecord();
                            #endregion

                            #region 行部分数据
                            var IDs = TaskSplitHelper<long>.SplitCollectionsByPer(aIDs, ReportConfig.TaskCount);
                            foreach (var item in IDs)
                            {
                                var _WriteCommand = BLLFactory.SublinkRpt.GetSelectSingleCommand(dbCon, filter, item, null, null, null, DataGridConfig.Sublink.GridShowColumns.ToArray());

                                BSublink.GetDataReader(_WriteCommand, (_Reader) =>
                                {
                                    while (_Reader.Read())
                                    {
                                        if (taskCommand.IsCancel)
                                        {
                                            return;
                                        }

                                        MSublinkRpt item2 = new MSublinkRpt();
                                        BSublink.ReaderToModel(_Reader, item2, null);
                                        VSublinkRpt vitem = new VSublinkRpt();
                                        vitem.CopyNew(item2);
                                        vitem.VAccountName = filter.AccountName;
                                        // VSublinkRpt names its range field VDateRange, while the
                                        // account, plan and group view rows use VDataRange.
                                        if (filter.IsSingleDay)
                                        {
                                            vitem.VDateRange = item2.RDate.ToShortDateString();
                                        }
                                        else
                                        {
                                            vitem.VDateRange = filter.StartDate.ToShortDateString() + "~" + filter.EndDate.ToShortDateString();
                                        }

                                        ExportReport.SaveDataToCSV(CenterSublinkHelper.GetContentData(vitem), _CsvWriter);
                                        _CsvWriter.NextRecord();

                                        taskCommand.ReportValue(++_TaskCurrentCount, _TaskTotalCount);
                                    }
                                });
                            }
                            #endregion
                        }
                    }
                }

                return !taskCommand.IsCancel;
            }
            catch (Exception e)
            {
                Report.Model.Log.MyLog.Log.Print.Error(e);
                return false;
            }
        }

        /// <summary>
        /// 创意级
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool Excel_IdeaRpt(DBKey aKey, TaskCommand taskCommand, List<string> aTitle, List<long> aIDs, string FilePath, BaseReportFileFilter filter)
        {
            // Creative-level export. MIdeaRpt rows become VCreative view rows and are written
            // through CenterCreativeHelper, with the columns from DataGridConfig.Creative.
            int _TaskTotalCount = aIDs.Count;
            int _TaskCurrentCount = 0;

            var dbCon = BLLFactory.DBManager.DbCon.GetConn(aKey);

            try
            {
                using (FileStream _FileStream = new FileStream(FilePath, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite))
                {
                    using (StreamWriter _StreamWriter = new StreamWriter(_FileStream, Encoding.GetEncoding(0)))
                    {
                        using (var _CsvWriter = new CsvHelper.CsvWriter(_StreamWriter))
                        {
                            #region 表头
                            if (taskCommand.IsCancel)
                            {
                                return false;
                            }
                            ExportReport.SaveDataToCSV(aTitle, _CsvWriter);
                            _CsvWriter.NextRecord();
                            #endregion

                            #region 行部分数据
                            var IDs = TaskSplitHelper<long>.SplitCollectionsByPer(aIDs, ReportConfig.TaskCount);
                            foreach (var item in IDs)
                            {
                                var _WriteCommand = BLLFactory.IdeaRpt.GetSelectSingleCommand(dbCon, filter, item, null, null, null, DataGridConfig.Creative.GridShowColumns.ToArray());

                                BIdeaRpt.GetDataReader(_WriteCommand, (_Reader) =>
                                {
                                    while (_Reader.Read())
                                    {
                                        if (taskCommand.IsCancel)
                                        {
                                            return;
                                        }

                                        MIdeaRpt item2 = new MIdeaRpt();
                                        BIdeaRpt.ReaderToModel(_Reader, item2, null);
                                        VCreative vitem = new VCreative();
                                        vitem.CopyNew(item2);
                                        vitem.VAccountName = filter.AccountName;
                                        if (filter.IsSingleDay)
                                        {
                                            vitem.VDateRange = item2.RDate.ToShortDateString();
                                        }
                                        else
                                        {
                                            vitem.VDateRange = filter.StartDate.ToShortDateString() + "~" + filter.EndDate.ToShortDateString();
                                        }

                                        ExportReport.SaveDataToCSV(CenterCreativeHelper.GetContentData(vitem), _CsvWriter);
                                        _CsvWriter.NextRecord();

                                        taskCommand.ReportValue(++_TaskCurrentCount, _TaskTotalCount);
                                    }
                                });
                            }
                            #endregion
                        }
                    }
                }

                return !taskCommand.IsCancel;
            }
            catch (Exception e)
            {
                Report.Model.Log.MyLog.Log.Print.Error(e);
                return false;
            }
        }

        /// <summary>
        /// 蜂窝级
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool Excel_FengwuRpt(DBKey aKey, TaskCommand taskCommand, List<string> aTitle, List<long> aIDs, string FilePath, BaseReportFileFilter filter)
        {
            // Serves both the 蜂窝级 business level and the 蜂窝报表 kind. The only step that depends on
            // the kind is the cell conversion below.
            int _TaskTotalCount = aIDs.Count;
            int _TaskCurrentCount = 0;

            var dbCon = BLLFactory.DBManager.DbCon.GetConn(aKey);

            try
            {
                using (FileStream _FileStream = new FileStream(FilePath, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite))
                {
                    using (StreamWriter _StreamWriter = new StreamWriter(_FileStream, Encoding.GetEncoding(0)))
                    {
                        using (var _CsvWriter = new CsvHelper.CsvWriter(_StreamWriter))
                        {
                            #region 表头
                            if (taskCommand.IsCancel)
                            {
                                return false;
                            }
                            ExportReport.SaveDataToCSV(aTitle, _CsvWriter);
                            _CsvWriter.NextRecord();
                            #endregion

                            #region 行部分数据
                            var IDs = TaskSplitHelper<long>.SplitCollectionsByPer(aIDs, ReportConfig.TaskCount);
                            foreach (var item in IDs)
                            {
                                var _WriteCommand = BLLFactory.FengwuRpt.GetSelectSingleCommand(dbCon, filter, item, null, null, null, DataGridConfig.Fengwu.GridShowColumns.ToArray());

                                BFengwuRpt.GetDataReader(_WriteCommand, (_Reader) =>
                                {
                                    while (_Reader.Read())
                                    {
                                        if (taskCommand.IsCancel)
                                        {
                                            return;
                                        }

                                        MFengwuRpt item2 = new MFengwuRpt();
                                        BFengwuRpt.ReaderToModel(_Reader, item2, null);
                                        VFengwuRpt vitem = new VFengwuRpt();
                                        vitem.CopyNew(item2);
                                        vitem.VAccountName = filter.AccountName;
                                        if (filter.IsSingleDay)
                                        {
                                            vitem.VDataRange = item2.RDate.ToShortDateString();
                                        }
                                        else
                                        {
                                            vitem.VDataRange = filter.StartDate.ToShortDateString() + "~" + filter.EndDate.ToShortDateString();
                                        }

                                        // Passing filter.ReportMold lets CenterFengwuHelper build
                                        // the row for whichever of the two kinds called this
                                        // export.
                                        ExportReport.SaveDataToCSV(CenterFengwuHelper.GetContentData(filter.ReportMold, vitem), _CsvWriter);
                                        _CsvWriter.NextRecord();

                                        taskCommand.ReportValue(++_TaskCurrentCount, _TaskTotalCount);
                                    }
                                });
                            }
                            #endregion
                        }
                    }
                }

                return !taskCommand.IsCancel;
            }
            catch (Exception e)
            {
                Report.Model.Log.MyLog.Log.Print.Error(e);
                return false;
            }
        }

        /// <summary>
        /// 关键词级
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool Excel_KeywordRpt(DBKey aKey, TaskCommand taskCommand, List<string> aTitle, List<long> aIDs, string FilePath, BaseReportFileFilter filter)
        {
            // Keyword-level export with the same loop, using BKeyword, VKeyword and
            // CenterKeywordHelper.
            int _TaskTotalCount = aIDs.Count;
            int _TaskCurrentCount = 0;

            var dbCon = BLLFactory.DBManager.DbCon.GetConn(aKey);

            try
            {
                using (FileStream _FileStream = new FileStream(FilePath, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite))
                {
                    using (StreamWriter _StreamWriter = new StreamWriter(_FileStream, Encoding.GetEncoding(0)))
                    {
                        using (var _CsvWriter = new CsvHelper.CsvWriter(_StreamWriter))
                        {
                            #region 表头
                            if (taskCommand.IsCancel)
                            {
                                return false;
                            }
                            ExportReport.SaveDataToCSV(aTitle, _CsvWriter);
                            _CsvWriter.NextRecord();
                            #endregion

                            #region 行部分数据
                            var IDs = TaskSplitHelper<long>.SplitCollectionsByPer(aIDs, ReportConfig.TaskCount);
                            foreach (var item in IDs)
                            {
                                // The filter passed here carries the device type chosen for the
                                // export. The default file name for this level also depends on
                                // that device type, in ExportReportFileName.
                                var _WriteCommand = BLLFactory.Keyword.GetSelectSingleCommand(dbCon, filter, item, null, null, null, DataGridConfig.Keyword.GridShowColumns.ToArray());
                                BKeyword.GetDataReader(_WriteCommand, (_Reader) =>
                                {
                                    while (_Reader.Read())
                                    {
                                        if (taskCommand.IsCancel)
                                        {
                                            return;
                                        }

                                        MKeyword item2 = new MKeyword();
                                        BKeyword.ReaderToModel(_Reader, item2, null);
                                        VKeyword vitem = new VKeyword();
                                        vitem.CopyNew(item2);
                                        vitem.VAccountName = filter.AccountName;
                                        if (filter.IsSingleDay)
                                        {
                                            vitem.VDateRange = item2.RDate.ToShortDateString();
                                        }
                                        else
                                        {
                                            vitem.VDateRange = filter.StartDate.ToShortDateString() + "~" + filter.EndDate.ToShortDateString();
                                        }

                                        ExportReport.SaveDataToCSV(CenterKeywordHelper.GetContentData(vitem), _CsvWriter);
                                        _CsvWriter.NextRecord();

                                        taskCommand.ReportValue(++_TaskCurrentCount, _TaskTotalCount);
                                    }
                                });
                            }
                            #endregion
                        }
                    }
                }

                return !taskCommand.IsCancel;
            }
            catch (Exception e)
            {
                Report.Model.Log.MyLog.Log.Print.Error(e);
                return false;
            }
        }

        /// <summary>
        /// 关键词搜索词
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool Excel_Querword(DBKey aKey, TaskCommand taskCommand, List<string> aTitle, List<long> aIDs, string FilePath, BaseReportFileFilter filter)
        {
            // Search-word export. The file and batching steps are the same, but rows come from
            // BSingleQueryword and are copied with CopySingleNew.
            int _TaskTotalCount = aIDs.Count;
            int _TaskCurrentCount = 0;

            var dbCon = BLLFactory.DBManager.DbCon.GetConn(aKey);

            try
            {
                using (FileStream _FileStream = new FileStream(FilePath, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite))
                {
                    using (StreamWriter _StreamWriter = new StreamWriter(_FileStream, Encoding.GetEncoding(0)))
                    {
                        using (var _CsvWriter = new CsvHelper.CsvWriter(_StreamWriter))
                        {
                            #region 表头
                            if (taskCommand.IsCancel)
                            {
                                return false;
                            }
                            ExportReport.SaveDataToCSV(aTitle, _CsvWriter);
                            _CsvWriter.NextRecord();
                            #endregion

                            #region 行部分数据
                            var headColumn = new List<SqlColumn>();
                            foreach (var item in aTitle)
                            {
                                headColumn.Add(new SqlColumn() { ColumnName = item });
                            }
                            var IDs = TaskSplitHelper<long>.SplitCollectionsByPer(aIDs, ReportConfig.TaskCount);
                            foreach (var item in IDs)
                            {
                                var _WriteCommand = BLLFactory.SingleQueryword.GetSelectSingleCommand(dbCon, filter, item, null, null, null, DataGridConfig.SingleQueryword.GridShowColumns.ToArray());
                                BSingleQueryword.GetDataReader(_WriteCommand, (_querywordReader) =>
                                {
                                    while (_querywordReader.Read())
                                    {
                                        if (taskCommand.IsCancel)
                                        {
                                            return;
                                        }

                                        VQueryword vQueryword = new VQueryword();
                                        MSingleQueryword mQueryword = new MSingleQueryword();
                                        BSingleQueryword.ReaderToModel(_querywordReader, mQueryword, null);
                                        vQueryword.CopySingleNew(mQueryword);
                                        vQueryword.VAccountName = filter.AccountName;
                                        // Every row gets the full range text, even when the filter
                                        // is single-day. The separator here is ' ~ ' with spaces,
                                        // unlike the '~' used by the other exports.
                                        vQueryword.VDateRange = filter.StartDate.ToShortDateString() + " ~ " + filter.EndDate.ToShortDateString();
                                        ExportReport.SaveDataToCSV(CenterQuerywordHelper.GetContentData(vQueryword), _CsvWriter);
                                        _CsvWriter.NextRecord();

                                        taskCommand.ReportValue(++_TaskCurrentCount, _TaskTotalCount);
                                    }
                                });
                            }

                            #endregion
                        }
                    }
                }
                return !taskCommand.IsCancel;
            }

            catch (Exception ex)
            {
                Report.Model.Log.MyLog.Log.Print.Error(ex);
                return false;

            }
        }

        /// <summary>
        /// 无效点击报表
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool Excel_InvalidateReport(DBKey aKey, TaskCommand taskCommand, List<string> aTitle, List<long> aIDs, string FilePath, BaseReportFileFilter filter)
        {
            // Invalid-click export. MInvalidClick rows become VInvalidateClick rows, and
            // CenterInvalidateHelper also receives the filter when it builds the cells.
            int _TaskTotalCount = aIDs.Count;
            int _TaskCurrentCount = 0;

            var dbCon = BLLFactory.DBManager.DbCon.GetConn(aKey);

            try
            {
                using (FileStream _FileStream = new FileStream(FilePath, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite))
                {
                    using (StreamWriter _StreamWriter = new StreamWriter(_FileStream, Encoding.GetEncoding(0)))
                    {
                        using (var _CsvWriter = new CsvHelper.CsvWriter(_StreamWriter))
                        {
                            #region 表头
                            if (taskCommand.IsCancel)
                            {
                                return false;
                            }
                            ExportReport.SaveDataToCSV(aTitle, _CsvWriter);
                            _CsvWriter.NextRecord();
                            #endregion

                            #region 行部分数据
                            var IDs = TaskSplitHelper<long>.SplitCollectionsByPer(aIDs, ReportConfig.TaskCount);
                            foreach (var item in IDs)
                            {
                                var _WriteCommand = BLLFactory.InvalidClick.GetSelectSingleCommand(dbCon, filter, item, null, null, null, DataGridConfig.InvalidateReport.GridShowColumns.ToArray());

                                BInvalidClick.GetDataReader(_WriteCommand, (_Reader) =>
                                {
                                    while (_Reader.Read())
                                    {
                                        if (taskCommand.IsCancel)
                                        {
                                            return;
                                        }

                                        MInvalidClick item2 = new MInvalidClick();
                                        BInvalidClick.ReaderToModel(_Reader, item2, null);
                                        VInvalidateClick vitem = new VInvalidateClick();
                                        vitem.CopyNew(item2);
                                        vitem.VAccountName = filter.AccountName;
                                        if (filter.IsSingleDay)
                                        {
                                            vitem.VDateRange = item2.RDate.ToShortDateString();
                                        }
                                        else
                                        {
                                            vitem.VDateRange = filter.StartDate.ToShortDateString() + "~" + filter.EndDate.ToShortDateString();
                                        }

                                        ExportReport.SaveDataToCSV(CenterInvalidateHelper.GetContentData(vitem, filter), _CsvWriter);
                                        _CsvWriter.NextRecord();

                                        taskCommand.ReportValue(++_TaskCurrentCount, _TaskTotalCount);
                                    }
                                });
                            }
                            #endregion
                        }
                    }
                }

                return !taskCommand.IsCancel;
            }
            catch (Exception e)
            {
                Report.Model.Log.MyLog.Log.Print.Error(e);
                return false;
            }
        }

        /// <summary>
        /// 地域
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool Excel_RegionRpt(DBKey aKey, TaskCommand taskCommand, List<string> aTitle, List<long> aIDs, string FilePath, BaseReportFileFilter filter)
        {
            // Province-level region export. Besides the common steps, it fills in the province
            // name from each row's region code.
            int _TaskTotalCount = aIDs.Count;
            int _TaskCurrentCount = 0;

            var dbCon = BLLFactory.DBManager.DbCon.GetConn(aKey);

            try
            {
                using (FileStream _FileStream = new FileStream(FilePath, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite))
                {
                    using (StreamWriter _StreamWriter = new StreamWriter(_FileStream, Encoding.GetEncoding(0)))
                    {
                        using (var _CsvWriter = new CsvHelper.CsvWriter(_StreamWriter))
                        {
                            #region 表头
                            if (taskCommand.IsCancel)
                            {
                                return false;
                            }
                            ExportReport.SaveDataToCSV(aTitle, _CsvWriter);
                            _CsvWriter.NextRecord();
                            #endregion

                            #region 行部分数据
                            var IDs = TaskSplitHelper<long>.SplitCollectionsByPer(aIDs, ReportConfig.TaskCount);
                            foreach (var item in IDs)
                            {
                                var _WriteCommand = BLLFactory.AccountRegion.GetSelectSingleCommand(dbCon, filter, item, null, null, null, DataGridConfig.AccountRegion.GridShowColumns.ToArray());

                                BAccountRegion.GetDataReader(_WriteCommand, (_Reader) =>
                                {
                                    while (_Reader.Read())
                                    {
                                        if (taskCommand.IsCancel)
                                        {
                                            return;
                                        }

                                        MAccountRegion item2 = new MAccountRegion();
                                        BAccountRegion.ReaderToModel(_Reader, item2, null);
                                        VRegion vitem = new VRegion();
                                        vitem.CopyNew(item2);
                                        vitem.VAccountName = filter.AccountName;
                                        if (filter.IsSingleDay)
                                        {
                                            vitem.VDateRange = item2.RDate.ToShortDateString();
                                        }
                                        else
                                        {
                                            vitem.VDateRange = filter.StartDate.ToShortDateString() + "~" + filter.EndDate.ToShortDateString();
                                        }

                                        // RegionFactory looks up the area by RegionID. When no
                                        // entry matches, VProvinceName keeps whatever CopyNew left
                                        // in it, and the row is still written.
                                        RegionItem region = RegionFactory.GetRegionByAreaCode(item2.RegionID);
                                        if (region != null)
                                        {
                                            vitem.VProvinceName = region.areaname;
                                        }

                                        ExportReport.SaveDataToCSV(CenterRegionHelper.GetContentData(vitem, filter), _CsvWriter);
                                        _CsvWriter.NextRecord();

                                        taskCommand.ReportValue(++_TaskCurrentCount, _TaskTotalCount);
                                    }
                                });
                            }
                            #endregion
                        }
                    }
                }

                return !taskCommand.IsCancel;
            }
            catch (Exception e)
            {
                Report.Model.Log.MyLog.Log.Print.Error(e);
                return false;
            }
        }

        /// <summary>
        /// 城市
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool Excel_CityRpt(DBKey aKey, TaskCommand taskCommand, List<string> aTitle, List<long> aIDs, string FilePath, BaseReportFileFilter filter)
        {
            // City export. It follows the region export without the name lookup, and
            // CenterCityHelper receives the filter along with the view row.
            int _TaskTotalCount = aIDs.Count;
            int _TaskCurrentCount = 0;

            var dbCon = BLLFactory.DBManager.DbCon.GetConn(aKey);

            try
            {
                using (FileStream _FileStream = new FileStream(FilePath, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite))
                {
                    using (StreamWriter _StreamWriter = new StreamWriter(_FileStream, Encoding.GetEncoding(0)))
                    {
                        using (var _CsvWriter = new CsvHelper.CsvWriter(_StreamWriter))
                        {
                            #region 表头
                            if (taskCommand.IsCancel)
                            {
                                return false;
                            }
                            ExportReport.SaveDataToCSV(aTitle, _CsvWriter);
                            _CsvWriter.NextRecord();
                            #endregion

                            #region 行部分数据
                            var IDs = TaskSplitHelper<long>.SplitCollectionsByPer(aIDs, ReportConfig.TaskCount);
                            foreach (var item in IDs)
                            {
                                var _WriteCommand = BLLFactory.CityReport.GetSelectSingleCommand(dbCon, filter, item, null, null, null, DataGridConfig.CityReport.GridShowColumns.ToArray());

                                BCityReport.GetDataReader(_WriteCommand, (_Reader) =>
                                {
                                    while (_Reader.Read())
                                    {
                                        if (taskCommand.IsCancel)
                                        {
                                            return;
                                        }

                                        MCityReport item2 = new MCityReport();
                                        BCityReport.ReaderToModel(_Reader, item2, null);
                                        VCity vitem = new VCity();
                                        vitem.CopyNew(item2);
                                        vitem.VAccountName = filter.AccountName;
                                        if (filter.IsSingleDay)
                                        {
                                            vitem.VDateRange = item2.RDate.ToShortDateString();
                                        }
                                        else
                                        {
                                            vitem.VDateRange = filter.StartDate.ToShortDateString() + "~" + filter.EndDate.ToShortDateString();
                                        }


                                        ExportReport.SaveDataToCSV(CenterCityHelper.GetContentData(vitem, filter), _CsvWriter);
                                        _CsvWriter.NextRecord();

                                        taskCommand.ReportValue(++_TaskCurrentCount, _TaskTotalCount);
                                    }
                                });
                            }
                            #endregion
                        }
                    }

                }

                return !taskCommand.IsCancel;
            }
            catch (Exception e)
            {
                Report.Model.Log.MyLog.Log.Print.Error(e);
                return false;
            }
        }
        #endregion

        /// <summary>
        /// 报表名称生成
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string ExportReportFileName(BaseReportFileFilter filter)
        {
            // Builds the default save name in this order: a prefix, today's date as yyyy-MM-dd,
            // '_', the account name, and a suffix. Most of the texts come from the R resources.
            // The prefix and suffix depend on ReportLevel and, for most levels, on ReportMold;
            // keyword-level names depend on DeviceType instead. Any combination without a case
            // returns an empty string.
            string FileName = string.Empty;
            switch (filter.ReportLevel)
            {
                // Example: 账户级 with 业务报表 gives R.lang_dr_file_prex_account, then the date, '_',
                // the account name and R.lang_dr_file_biz.
                case BaseReportLevel.账户级:
                    switch (filter.ReportMold)
                    {
                        case ReportMold.地域报表:
                            FileName = R.lang_reportLevel_account + DateTime.Now.ToString("yyyy-MM-dd") + "_" + filter.AccountName + R.lang_region_report;
                            break;
                        case ReportMold.城市报表:
                            FileName = "账户级城市报表_" + DateTime.Now.ToString("yyyy-MM-dd") + "_" + filter.AccountName + "城市报表";
                            break;
                        case ReportMold.业务报表:
                            FileName = R.lang_dr_file_prex_account + DateTime.Now.ToString("yyyy-MM-dd") + "_" + filter.AccountName + R.lang_dr_file_biz;
                            break;
                        case ReportMold.无效点击报表:
                            FileName = R.lang_dr_file_prex_account + DateTime.Now.ToString("yyyy-MM-dd") + "_" + filter.AccountName + R.lang_anticheat;
                            break;
                    }
                    break;
                case BaseReportLevel.计划级:
                    switch (filter.ReportMold)
                    {
                        case ReportMold.地域报表:
                            FileName = R.lang_reportLevel_account + DateTime.Now.ToString("yyyy-MM-dd") + "_" + filter.AccountName + R.lang_regionByAccountAndPlan;
                            break;
                        // At plan and group level, the city-report name reuses the account-level
                        // city text.
                        case ReportMold.城市报表:
                            FileName = "账户级城市报表_" + DateTime.Now.ToString("yyyy-MM-dd") + "_" + filter.AccountName + "城市报表";
                            break;
                        case ReportMold.业务报表:
                            FileName = R.lang_dr_file_prex_plan + DateTime.Now.ToString("yyyy-MM-dd") + "_" + filter.AccountName + R.lang_dr_file_biz;
                            break;
                        case ReportMold.无效点击报表:
                            FileName = R.lang_dr_file_prex_plan + DateTime.Now.ToString("yyyy-MM-dd") + "_" + filter.AccountName + R.lang_anticheat;
                            break;
                    }
                    break;
                case BaseReportLevel.组级:
                    switch (filter.ReportMold)
                    {
                        case ReportMold.地域报表:
                            FileName = R.lang_reportLevel_group + DateTime.Now.ToString("yyyy-MM-dd") + "_" + filter.AccountName + "地域报表";
                            break;
                        case ReportMold.城市报表:
                            FileName = "账户级城市报表_" + DateTime.Now.ToString("yyyy-MM-dd") + "_" + filter.AccountName + "城市报表";
                            break;
                        case ReportMold.业务报表:
                            FileName = R.lang_dr_file_prex_group + DateTime.Now.ToString("yyyy-MM-dd") + "_" + filter.AccountName + R.lang_dr_file_biz;
                            break;
                        case ReportMold.无效点击报表:
                            FileName = R.lang_dr_file_prex_group + DateTime.Now.ToString("yyyy-MM-dd") + "_" + filter.AccountName + R.lang_anticheat;
                            break;
                    }
                    break;
                case BaseReportLevel.关键词级:
                    // The keyword level ignores ReportMold. A DeviceType other than All, Mobile or
                    // PC leaves the name empty.
                    switch (filter.DeviceType)
                    {
                        case DeviceType.All:
                            FileName = R.lang_dr_file_prex_keyword + DateTime.Now.ToString("yyyy-MM-dd") + "_" + filter.AccountName + R.lang_dr_file_biz;
                            break;
                        case DeviceType.Mobile:
                            FileName = "关键词级移动设备报表_" + DateTime.Now.ToString("yyyy-MM-dd") + "_" + filter.AccountName + R.lang_dr_file_biz;
                            break;
                        case DeviceType.PC:
                            FileName = "关键词级计算机报表_" + DateTime.Now.ToString("yyyy-MM-dd") + "_" + filter.AccountName + R.lang_dr_file_biz;
                            break;
                    }
                    break;
                case BaseReportLevel.创意级:
                    FileName = R.lang_dr_file_prex_creative + DateTime.Now.ToString("yyyy-MM-dd") + "_" + filter.AccountName + R.lang_dr_file_biz;
                    break;
                case BaseReportLevel.外链级:
                    FileName = R.lang_reportLevel_sublink + DateTime.Now.ToString("yyyy-MM-dd") + "_" + filter.AccountName + R.lang_dr_file_biz;
                    break;
                // 账户无计划 uses the account prefix with the account-and-plan region suffix, the same
                // suffix as the plan-level region report.
                case BaseReportLevel.账户无计划:
                    FileName = R.lang_reportLevel_account + DateTime.Now.ToString("yyyy-MM-dd") + "_" + filter.AccountName + R.lang_regionByAccountAndPlan;
                    break;
                case BaseReportLevel.蜂窝级:
                    // At 蜂窝级, only 业务报表 and 蜂窝报表 produce a name.
                    switch (filter.ReportMold)
                    {
                        case ReportMold.业务报表:
                            FileName = R.lang_reportLevel_Fengwu + DateTime.Now.ToString("yyyy-MM-dd") + "_" + filter.AccountName + "蜂窝级";
                            break;
                        case ReportMold.蜂窝报表:
                            FileName = "蜂窝报表_" + DateTime.Now.ToString("yyyy-MM-dd") + "_" + filter.AccountName + "蜂窝报表";
                            break;
                    }
                    break;
            }
            return FileName;
        }

        /// <summary>
        /// 账户批量下载
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool DownloadAccountsReport(List<long> AccIDs, DateFilter aFilter, DeviceType aType, Action<List<ResGetAccList>> aRefreshAccount)
        {
            // Starts the batch download of account summaries for the given IDs under a progress
            // bar. aRefreshAccount later receives the accounts that were found.
            try
            {
                // A null or empty ID list, or a null filter, returns false without creating a
                // task.
                if (AccIDs == null || AccIDs.Count == 0 || aFilter == null)
                {
                    return false;
                }
                // The task's DBKey uses only the first ID; the work for each account happens in
                // DownloadAccountReport.
                CustomProgressBar.TaskProgressBar _Proc = new CustomProgressBar.TaskProgressBar(new TaskCommand(new DBKey { DBType = EDBType.AccountRpt, Key = AccIDs[0].ToString() }, R.lang_download_account_report, new TaskCommand.WorkEventHandler(DownloadAccountsReport_WorkEvent), ETaskType.ReportCommand, true));
                // The arguments arrive in the work handler as param[0] to param[3]. aType is
                // unboxed there with a direct cast, so it must be a DeviceType.
                _Proc.ShowDialog(AccIDs, aFilter, aType, aRefreshAccount);
                return true;
            }
            catch (Exception ex)
            {
                Report.Model.Log.MyLog.Log.Print.Error("批量下载报表错误", ex);
                return false;
            }

        }

        /// <summary>
        /// 账户批量下载事件处理
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void DownloadAccountsReport_WorkEvent(TaskCommand aComm, object[] param)
        {
            // These reads happen before the try, so an exception from them is not handled by the
            // catch or the finally below.
            List<long> _AccIDs = param[0] as List<long>;
            DateFilter _Filter = param[1] as DateFilter;
            DeviceType _Type = (DeviceType)param[2];
            Action<List<ResGetAccList>> _CallBack = param[3] as Action<List<ResGetAccList>>;
            // Keyed by AccID, so an account appears once even if its ID repeats in the list. The
            // concurrent dictionary accepts writes from the parallel workers.
            ConcurrentDictionary<long, ResGetAccList> _NeedRefreshAccs = new ConcurrentDictionary<long, ResGetAccList>();
            try
            {
                // The account list is fetched once and searched by every worker.
                var _AccList = AccountManager.D_GetAccountList.Invoke();
                int _count = 0;
                int _Total = _AccIDs.Count;
                // Per-account work, run in parallel. It checks for cancel or completion before and
                // after the download, and it records the account for the callback before
                // downloading. A return after the download skips the count for that ID.
                Action<long> action = (AccID) =>
                {
                    try
                    {
                        if (aComm.IsCancel || aComm.IsComplate)
                        {
                            return;
                        }
                        Thread.Sleep(1);
                        // Find scans the account list for each ID. An ID with no matching account
                        // skips the download but is still counted, so it does not hold up the wait
                        // loop.
                        ResGetAccList Accs = _AccList.Find(acc => { return acc.AccID == AccID; });
                        if (Accs != null)
                        {
                            _NeedRefreshAccs[Accs.AccID] = Accs;
                            DownloadAccountReport(aComm, Accs, _Filter, _Type);
                        }
                        if (aComm.IsCancel || aComm.IsComplate)
                        {
                            return;
                        }

                        // Several workers update the counter through MyTools.CountIncrement, which
                        // takes it by reference. The value read just after the call is reported as
                        // progress.
                        MyTools.CountIncrement(ref _count);

                        aComm.ReportValue(_count, _Total);
                        Thread.Sleep(1);
                    }
                    catch (Exception ex)
                    {
                        Report.Model.Log.MyLog.Log.Print.Error(ex);
                    }
                };
                // Parallel.ForEach blocks until every ID is processed, so it runs on a pool thread
                // while this handler polls.
                Action work = () =>
                {
                    try
                    {
                        Parallel.ForEach(_AccIDs, action);
                    }
                    catch (Exception ex)
                    {
                        Report.Model.Log.MyLog.Log.Print.Error(ex);
                    }
                };

                ThreadPool.QueueUserWorkItem((state) =>
                {
                    work.Invoke();
                });
                // Polls once a second until every ID has been counted, or returns early on cancel
                // or completion. For example, with 10 IDs the loop ends after the tenth increment.
                // A return here still runs the finally block.
                while (_count < _Total)
                {
                    Thread.Sleep(1000);
                    if (aComm.IsCancel || aComm.IsComplate)
                    {
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                Report.Model.Log.MyLog.Log.Print.Error("批量下载报表错误", ex);
            }
            finally
            {
                // Every path that reaches finally completes the task as successful. The callback
                // then gets every account recorded, including those whose download stopped early.
                aComm.Complate(true);
                if (_CallBack != null)
                {
                    _CallBack(_NeedRefreshAccs.Values.ToList());
                }
            }
        }

        /// <summary>
        /// 下载单个账户报表
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void DownloadAccountReport(TaskCommand aCommand, ResGetAccList Accs, DateFilter aFilter, DeviceType aType)
        {
            // Downloads one account's current and comparison ranges on a pool thread. If that work
            // finishes before the command completes, the result is stored in
            // Accs.QH360Data.ReportData.
            try
            {
                AccountReportData _AccountReportData = new AccountReportData();
                // The pool thread sets this flag in its finally block, and this thread polls it.
                bool _Complate = false;
                ThreadPool.QueueUserWorkItem((state) =>
                {
                    try
                    {
                        if (aCommand.IsCancel || aCommand.IsComplate)
                        {
                            return;
                        }
                        // A login result other than Success or AlreadyLogin still produces a
                        // report object with both ranges set and empty row lists, so the account
                        // gets an empty report rather than none.
                        CheckLoginResult aLogins = AccountManager.CheckClientLoginStatus.Invoke(Accs.AccID, false);
                        if (aLogins.ResultType != LoginResultType.Success && aLogins.ResultType != LoginResultType.AlreadyLogin)
                        {
                            _AccountReportData.SelectRange = aFilter.CurrentDate;
                            _AccountReportData.SelectReport = new List<MAccountRpt>();
                            _AccountReportData.ComparedRange = aFilter.RefDate;
                            _AccountReportData.ComparedReport = new List<MAccountRpt>();
                        }
                        else
                        {
                            _AccountReportData.SelectRange = aFilter.CurrentDate;
                            // Both ranges are fetched with the same device type. A cancel between
                            // the two fetches leaves ComparedRange and ComparedReport unset.
                            _AccountReportData.SelectReport = DownloadAccsReport.GetAccountReport(Accs, aFilter.CurrentDate.StartDate, aFilter.CurrentDate.EndDate, aType);

                            if (aCommand.IsCancel || aCommand.IsComplate)
                            {
                                return;
                            }
                            _AccountReportData.ComparedRange = aFilter.RefDate;
                            _AccountReportData.ComparedReport = DownloadAccsReport.GetAccountReport(Accs, aFilter.RefDate.StartDate, aFilter.RefDate.EndDate, aType);
                        }
                        return;
                    }
                    catch (Exception ex)
                    {
                        Report.Model.Log.MyLog.Log.Print.Error(ex);
                    }
                    finally
                    {
                        // Set on every exit, including an early return or an exception, so the
                        // polling loop can stop.
                        _Complate = true;
                    }
                });
                // Polls every millisecond. If the command completes first, the loop ends without
                // assigning ReportData, and the pool thread may still be running.
                while (!aCommand.IsComplate)
                {
                    Thread.Sleep(1);
                    if (_Complate)
                    {
                        // The result is assigned on this thread once the flag is seen, so after an
                        // early return a partly filled object is stored.
                        Accs.QH360Data.ReportData = _AccountReportData;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                Report.Model.Log.MyLog.Log.Print.Error("下载单个账户报表错误", ex);
            }
        }

        /// <summary>
        /// 导出对比账户报表;
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ExportCompareAccountReport(List<VCompareAccounts> aComRpts, List<string> aTitle)
        {
            // Saves comparison rows that are already in memory to a CSV file chosen through a save
            // dialog; no database query is involved.
            try
            {
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                // The default name is a fixed text followed by today's date in yyyy-MM-dd form.
                sfd.FileName = "账户级汇总报表_" + DateTime.Now.ToString("yyyy-MM-dd");
                sfd.DefaultExt = ".csv";
                sfd.Filter = "Microsoft Excel 逗号分隔(*.csv)|*.csv";
                sfd.RestoreDirectory = true;
                if (sfd.ShowDialog() == true)
                {
                    // The DBKey uses the first row's AccountID, so an empty or null list throws
                    // here, and the method logs the error and returns false.
                    CustomProgressBar.TaskProgressBar _Proc = new CustomProgressBar.TaskProgressBar(new TaskCommand(new DBKey { Key = aComRpts[0].AccountID.ToString(), DBType = EDBType.AccountRpt }, R.lang_dr_export, new TaskCommand.WorkEventHandler(ExportCompareAccountReport_WorkEvent), ETaskType.ReportCommand, true));
                    // The argument order matches the reads of param[0], param[1] and param[2] in
                    // ExportCompareAccountReport_WorkEvent.
                    _Proc.ShowDialog(aComRpts, aTitle, sfd.FileName);
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                Report.Model.Log.MyLog.Log.Print.Error("导出对比账户报表错误", ex);
                return false;
            }
        }

        /// <summary>
        /// 下载进度条
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ExportCompareAccountReport_WorkEvent(TaskCommand comm, object[] param)
        {
            try
            {
                // Reads the rows, titles and path by position and writes the file. It then
                // completes the task and asks on the UI thread whether to open the file; a failure
                // completes the task with the error text and shows a message.
                var aComRpts = param[0] as List<VCompareAccounts>;
                var aTitle = param[1] as List<string>;
                string _FilePath = param[2] as string;

                if (ExportCompareRptExcel(comm, aComRpts, aTitle, _FilePath))
                {
                    comm.Complate(true, null, R.lang_file_export_finish);
                    InvokeHelper.Invoke(null, () =>
                    {
                        if (MessageDialog.Show(R.lang_file_translation_after_ask_as_open, R.lang_ts, MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                        {
                            Process.Start(new ProcessStartInfo(_FilePath) { UseShellExecute = true });
                        }
                    });
                }
                else
                {
                    comm.Complate(false, null, R.lang_error);
                    InvokeHelper.Invoke(null, () =>
                    {
                        MessageDialog.Show(R.lang_trans_err);
                    });
                }
            }
            catch (Exception ex)
            {
                Report.Model.Log.MyLog.Log.Print.Error("对比账户excel导出错误", ex);
            }
        }

        /// <summary>
        /// 导出对比账户报表excel
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool ExportCompareRptExcel(TaskCommand taskCommand, List<VCompareAccounts> comRpts, List<string> aTitle, string FilePath)
        {
            // Progress counts written rows against the number of comparison rows, so the last row
            // reports the total out of the total.
            int _TaskTotalCount = comRpts.Count;
            int _TaskCurrentCount = 0;
            try
            {
                using (FileStream _FileStream = new FileStream(FilePath, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite))
                {
                    using (StreamWriter _StreamWriter = new StreamWriter(_FileStream, Encoding.GetEncoding(0)))
                    {
                        using (var _CsvWriter = new CsvHelper.CsvWriter(_StreamWriter))
                        {
                            #region 表头
                            // Cancellation is checked only here. Once the header is written, every
                            // row is written and true is returned.
                            if (taskCommand.IsCancel)
                            {
                                return false;
                            }
                            ExportReport.SaveDataToCSV(aTitle, _CsvWriter);
                            _CsvWriter.NextRecord();
                            #endregion

                            #region 行部分数据
                            foreach (VCompareAccounts item in comRpts)
                            {
                                // AccountReports.GetContentData turns one comparison row into the
                                // cells of one record, in the order of the caller's titles.
                                ExportReport.SaveDataToCSV(AccountReports.GetContentData(item), _CsvWriter);
                                _CsvWriter.NextRecord();

                                taskCommand.ReportValue(++_TaskCurrentCount, _TaskTotalCount);
                            }
                            #endregion
                        }
                    }
                }

                return true;
            }
            catch (Exception e)
            {
                Report.Model.Log.MyLog.Log.Print.Error(e);
                return false;
            }
        }


        #endregion
    }
}
