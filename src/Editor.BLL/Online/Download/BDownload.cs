/*
 * Runs a download task. It can first fetch quality data for every plan ID in the local database
 * inside one transaction, and then download reports for the chosen date range. At the end the task
 * is completed, succeeding only when every selected part succeeded and the task was not cancelled.
 * Exceptions are logged and reported as failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.BLL.Online.Download.DownloadQuality;
using Editor.BLL.Report;
using Editor.Domain.Common;
using Editor.Domain.Common.Download;
using Editor.Domain.EditorDB;
using Pro.Common;

namespace Editor.BLL.Online.Download
{
    /// <summary>
    /// 下载任务：按选择下载账户的效果数据（本地库中全部计划）与报表，经任务报告进度并以结果完成任务；
    /// 效果数据在一个事务中写入，失败或取消时不保留
    /// </summary>
    public static class BDownload
    {
        public static void Run(TaskCommand aComm, DownloadSelectInfo aSelectInfo)
        {
            bool lResult = true;
            try
            {
                if (aSelectInfo.DownloadQuality)
                {
                    DBHelper db = new DBHelper(aComm.Key);
                    try
                    {
                        // Plan IDs are read before the transaction starts. The downloader gets
                        // them along with the progress callback, which narrows its counts to int.
                        List<long> lPlanIDs = DalFactory.EditorDB.Plan.GetList<MPlan>(db.Conn, null).Select(p => p.ID).ToList();
                        db.BeginTransaction();
                        lResult = new DownloadQualityFengWu(aComm, db.Conn, aSelectInfo, lPlanIDs,
                            (aDone, aTotal) => aComm.ReportValue((int)aDone, (int)aTotal)).Download();
                        // Without Commit, ReleaseWriter rolls back, so a failed or cancelled
                        // quality download leaves no partial data.
                        if (lResult && !aComm.IsCancel)
                        {
                            db.Commit();
                        }
                    }
                    finally
                    {
                        db.ReleaseWriter();
                    }
                }
                // lResult stays true when quality data was not selected, so the report can still
                // run on its own.
                if (lResult && aSelectInfo.DownloadReport && !aComm.IsCancel)
                {
                    new BEditorReport(aComm).Download(aSelectInfo.ReportStartDate, aSelectInfo.ReportEndDate);
                }
            }
            catch (Exception ex)
            {
                LogServiceFactory.Instance.Print.Error(ex);
                lResult = false;
            }
            aComm.Complate(lResult && !aComm.IsCancel, null, string.Empty);
        }
    }
}
