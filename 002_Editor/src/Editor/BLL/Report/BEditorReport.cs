/*
 * Downloads click, view and cost figures at keyword, creative, group, campaign and sublink level,
 * for PC and mobile, from the report service into local report tables. Download splits the
 * requested range around today. GetUpdateRegion cuts that range down to runs of days missing from
 * the fetch log. BeginReport opens one transaction, clears today's rows and runs the per-kind
 * download methods in parallel. Each of those asks for a page count, fetches the pages and passes
 * each page to an Insert method, which maps items through a Get…RptModel builder. The shared db
 * transaction, the insertfailed flag and the cancel checks decide between commit and rollback.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Data.Common;
using System.Threading.Tasks;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.Domain;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using Pro.QH360API.Common;
using Pro.QH360API.Model.Request;
using Pro.QH360API.Model.Response;
using Pro.QH360API.Services;
using static Pro.QH360API.Model.Request.ReportRequest;

namespace Editor.BLL.Report
{

    /// <summary>
    /// One instance carries a whole batch: the command, its API header, the open transaction and
    /// the progress counters. The parallel download actions started by BeginReport all read and
    /// write these fields. Two batches run at once on one instance would share db, insertfailed and
    /// the counters.
    /// </summary>
    public class BEditorReport
    {
        /// <summary>
        /// Supplies the cancel and complete flags polled before every request and every stored row,
        /// the Key that selects both the auth header and the database, and the ReportValue progress
        /// sink.
        /// </summary>
        private TaskCommand oComm;
        /// <summary>
        /// Looked up once from the command key. When the lookup yields null, every download method
        /// returns before building a ReportService, so no request is sent for that batch.
        /// </summary>
        private APIAuthHeader oAuthHeader;

        /// <summary>
        /// Every ReportService that the download methods create later is built from the header
        /// resolved here, so all requests in a batch use the same credentials.
        /// </summary>
        public BEditorReport(TaskCommand aComm)
        {
            oComm = aComm;
            oAuthHeader = AuthHeaderFactory.GetAuthHeaderByID(aComm.Key.Key);
        }

        #region  ===========事务下载管理===========

        /// <summary>
        /// Helper created by BeginReport and released in its finally block. Every Insert and Delete
        /// method writes through db.Conn, so the public per-kind download methods depend on
        /// BeginReport having set this field up before they store anything.
        /// </summary>
        private DBHelper db;
        /// <summary>
        /// Progress denominator. BeginReport sets it to 10, one step for each of the ten dated PC
        /// or mobile download methods, each of which adds one to nowstep in its finally block.
        /// </summary>
        private int totalstep;
        /// <summary>
        /// Number of finished download methods. It is reset to 0 when a batch starts and is passed
        /// by reference to MyTools.CountIncrement from the parallel actions, then reported with
        /// totalstep.
        /// </summary>
        private int nowstep;
        /// <summary>
        /// Set when a page could not be stored; the batch is then rolled back.
        /// </summary>
        private bool insertfailed;

        /// <summary>
        /// Runs one whole download batch inside a single database transaction on db. First it
        /// deletes today's rows when the batch fetches today again. Then, for each date range, it downloads the five report kinds for
        /// PC and mobile in parallel and marks every date in the range but today as fetched. It commits
        /// only if the command was neither cancelled nor completed meanwhile and every page was stored. Otherwise, or on any
        /// exception, it rolls back, so the report rows and the log entries persist together or not
        /// at all.
        /// </summary>
        private void BeginReport(Dictionary<DateTime, DateTime> c)
        {

            // A command that is already cancelled or completed gets no transaction, no downloads
            // and no fetch-log rows.
            if (oComm.IsCancel || oComm.IsComplate)
            {
                return;
            }

            // A null or empty set of ranges also returns before the database is touched, so no
            // transaction is opened and nothing needs releasing.
            if (c == null || c.Count == 0)
            {
                return;
            }

            // Each batch builds its own helper from the command key and starts the transaction
            // that every delete, insert and fetch-log write below joins through db.Conn.
            db = new DBHelper(oComm.Key);
            db.BeginTransaction();

            try
            {


                // The counters and the failure flag are reset after the transaction opens, so a
                // failure or progress count from an earlier batch on this instance cannot decide
                // this batch's commit.
                totalstep = 10;
                nowstep = 0;
                insertfailed = false;

                // Today's rows are stored under the ConstPool.C_SQLCD_SYSDATE marker date. When
                // this batch fetches today again, they are deleted first so the fresh download
                // replaces them instead of mixing with older figures; otherwise they stay.
                if (c.Any(p => p.Key.Date == DateTime.Now.Date && p.Value.Date == DateTime.Now.Date))
                {
                    DeleteNowReport();
                }

                // Each pair is one run of consecutive dates, with the first day as key and the
                // last day as value, as built by GetUpdateRegion or Download. Ranges are handled
                // one after another; only the report kinds within a range run at the same time.
                foreach (KeyValuePair<DateTime, DateTime> item in c)
                {

                    #region  ==========下载审计列表==========
                    // A range is treated as today only when both of its ends fall on today's
                    // calendar date. It then goes through the Now methods, which take no dates. A
                    // range that merely ends today, or spans today, goes through the dated methods
                    // with its own start and end.
                    if ((item.Key.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
                        && (item.Value.ToShortDateString().Equals(DateTime.Now.ToShortDateString())))
                    {
                        // Parallel.Invoke returns only after all ten actions finish. Each action
                        // catches its own exceptions, so one failing report kind does not stop the
                        // others or reach the catch below.
                        Parallel.Invoke(
                                  new Action(this.DownloadKeywordNow_PC)
                                  , new Action(this.DownloadKeywordNow_Mobile)

                                  , new Action(this.DownloadIdeaNow_PC)
                                  , new Action(this.DownloadIdeaNow_Mobile)

                                  , new Action(this.DownloadGroupNow_PC)
                                  , new Action(this.DownloadGroupNow_Mobile)

                                  , new Action(this.DownloadPlanNow_PC)
                                  , new Action(this.DownloadPlanNow_Mobile)

                                  , new Action(this.DownloadSublinkNow_PC)
                                  , new Action(this.DownloadSublinkNow_Mobile)
                                  );
                    }
                    else
                    {
                        // Each lambda captures item, which is fixed for this iteration, so all ten
                        // actions send the same start and end dates. All ten advance nowstep in
                        // their finally blocks, so one full range brings progress to 10 of
                        // totalstep.
                        Parallel.Invoke(
                               new Action(() => this.DownloadKeyword_PC(item.Key, item.Value))
                               , new Action(() => this.DownloadKeyword_Mobile(item.Key, item.Value))

                               , new Action(() => this.DownloadIdea_PC(item.Key, item.Value))
                               , new Action(() => this.DownloadIdea_Mobile(item.Key, item.Value))


                              , new Action(() => this.DownloadSublink_PC(item.Key, item.Value))
                              , new Action(() => this.DownloadSublink_Mobile(item.Key, item.Value))

                              , new Action(() => this.DownloadGroup_PC(item.Key, item.Value))
                              , new Action(() => this.DownloadGroup_Mobile(item.Key, item.Value))

                              , new Action(() => this.DownloadPlan_PC(item.Key, item.Value))
                              , new Action(() => this.DownloadPlan_Mobile(item.Key, item.Value))

                              );
                    }
                    #endregion

                    #region  ==========更新审计列表==========
                    // Every date in the range but today is logged with Status 1 once the downloads
                    // return, even if a report kind logged an error. GetUpdateRegion will skip
                    // those dates next time unless forceDownload is set. Today's rows stand under
                    // the marker date, so today stays unlogged and is fetched again next time.
                    List<MLogRpt> v_lst_LogRpt = new List<MLogRpt>();

                    // Steps through the range one day at a time on dates only. A range from the
                    // 1st to the 3rd yields log rows for the 1st, 2nd and 3rd, and a key that
                    // carries a time of day still starts at midnight.
                    for (DateTime xnew = item.Key.Date;
                        xnew.Date <= item.Value.Date;
                        xnew = xnew.AddDays(1).Date)
                    {
                        if (xnew.Date == DateTime.Now.Date) continue;
                        MLogRpt xmodle_LogRpt = new MLogRpt();
                        xmodle_LogRpt.ReportDate = xnew.Date;
                        xmodle_LogRpt.Status = 1;
                        v_lst_LogRpt.Add(xmodle_LogRpt);
                    }

                    // Replace is called once per range with all of that range's days. For a range
                    // that is today alone the list is empty, because the loop skips today.
                    BLogRpt.Replace(db.Conn, v_lst_LogRpt);

                    #endregion
                }

                // A cancel during download, or a page that could not be stored, leaves partly
                // filled tables, so the whole batch is discarded rather than committed.
                if (oComm.IsCancel || oComm.IsComplate || insertfailed)
                {
                    db.Rollback();
                }
                else
                {
                    // Commit is reached only after every range in c has been downloaded and logged
                    // and the final check above has passed.
                    db.Commit();
                }

            }
            catch (Exception ex)
            {
                // Exceptions thrown outside the per-kind methods, such as from BLogRpt.Replace or
                // the transaction calls, discard the whole batch here and are logged rather than
                // rethrown.
                db.Rollback();
                LogServiceFactory.Instance.Print.Error(ex);
            }
            finally
            {
                // ReleaseWriter runs after a commit, a rollback or an exception alike; it is the
                // only release of the helper created at the start of the batch.
                db.ReleaseWriter();
            }
        }



        /// <summary>
        /// 下载数据
        /// </summary>
        /// <param name="aStartdate">开始时间</param>
        /// <param name="aEnddate">结束时间</param>
        /// <param name="forceDownload">强制下载</param>
        public void Download(DateTime aStartdate, DateTime aEnddate, bool forceDownload = false)
        {
            try
            {
                #region ==========同步处理系统日期==========
                // The branches below compare the requested dates with today's date. With today the
                // 10th, a request for the 1st to the 8th takes the first branch, the 10th to the
                // 10th the second, and the 5th to the 10th the third.
                DateTime fOrDay = DateTime.Now;
                // When the range does not end today, the whole range is checked against the fetch
                // log in one call, and today gets no special treatment even if it lies inside the
                // range.
                if (aEnddate.Date != fOrDay.Date)
                {
                    // Download passes 0 as aIntervaldays in every call, so only the fetch log
                    // decides which days are dropped, unless forceDownload makes GetUpdateRegion
                    // return the whole range as a single pair.
                    Dictionary<DateTime, DateTime> dics = GetUpdateRegion(aStartdate, aEnddate, 0, forceDownload);
                    #region ==========判断下载条件==========
                    // A null result means GetUpdateRegion failed and logged the error. An empty
                    // result means every day in the range is already logged. In both cases no
                    // batch is started.
                    if (dics != null && dics.Count > 0)
                    {
                        BeginReport(dics);
                    }
                    #endregion
                }
                else if (aStartdate.Date == fOrDay.Date)
                {
                    Dictionary<DateTime, DateTime> dics = GetUpdateRegion(aStartdate, aEnddate, 0, forceDownload);
                    #region ==========判断下载条件==========
                    if (dics != null && dics.Count > 0)
                    {
                        BeginReport(dics);
                    }
                    #endregion
                }
                else
                {

                    // For a range that starts earlier and ends today, the past days up to
                    // yesterday are reduced to their unlogged runs. With the 5th to the 10th and
                    // only the 7th logged, this gives {5th: 6th, 8th: 9th}.
                    Dictionary<DateTime, DateTime> dics = GetUpdateRegion(aStartdate, aEnddate.AddDays(-1), 0, forceDownload);

                    // Today is checked on its own so that it can be added as a separate one-day
                    // range, which is the only form BeginReport downloads through the Now methods.
                    Dictionary<DateTime, DateTime> dics2 = GetUpdateRegion(aEnddate, aEnddate, 0, forceDownload);

                    if (dics2 != null && dics2.Count > 0)
                    {
                        // Adding today under the key aEndDate keeps it apart from the past runs.
                        // Continuing the example, the batch becomes {5th: 6th, 8th: 9th, 10th:
                        // 10th}, and all three ranges are handled inside one transaction.
                        dics[aEnddate] = aEnddate;
                    }


                    #region ==========判断下载条件==========
                    if (dics != null && dics.Count > 0)
                    {
                        BeginReport(dics);
                    }
                    #endregion
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Any exception is logged and swallowed here, so Download reports no failure to
                // its caller.
                LogServiceFactory.Instance.Print.Error(ex);
            }
        }

        #endregion


        #region  ===========关键词===========

        /// <summary>
        /// PC数据下载
        /// </summary>
        /// <param name="aStartDate"></param>
        /// <param name="aEndDate"></param>
        public void DownloadKeyword_PC(DateTime aStartDate, DateTime aEndDate)
        {
            try
            {

                // Both guards return inside the try block, so the finally block still counts this
                // method as one finished step of the batch.
                if (oAuthHeader == null)
                {
                    return;
                }

                if (oComm.IsCancel || oComm.IsComplate)
                {
                    return;
                }

                ReportService _ReportService = new ReportService(oAuthHeader);

                #region ==========统计请求次数==========
                // The count request covers the whole range at account level. Its totalPage decides
                // whether anything is fetched, and its totalNumber decides which fetch path is
                // used.
                KeywordCountType kct = new KeywordCountType();
                kct.startDate = aStartDate.ToString(ConstPool.C_SQLCD_DATEFORMAT);
                kct.endDate = aEndDate.ToString(ConstPool.C_SQLCD_DATEFORMAT);
                kct.type = ReportDeviceType.PC.ToString();
                kct.level = ReportLevel.account.ToString();

                ReportResponse.ReportCountType rct = new ReportResponse.ReportCountType();
                OperationResult oprt1 = _ReportService.keywordCount(kct, out rct);
                #endregion

                #region 
                // A failed count or zero pages means no keyword rows are fetched for this range
                // and device. insertfailed is not set, so the batch can still commit and the
                // range's days are still logged.
                if (oprt1.Status == ResultStatus.OK && rct.totalPage > 0)
                {
                    // Under 10,000 rows, DownloadKeyword pages the whole range in parallel. At
                    // 10,000 or more, DownloadKeyword_ByDate counts and pages each day in turn.
                    // For example, 4,000 rows take the first path and 25,000 rows the second.
                    if (rct.totalNumber < 10000)
                    {
                        DownloadKeyword(aStartDate, aEndDate, EDeviceType.PC);
                    }
                    else
                    {
                        // The large path still receives the whole range; it splits the range into
                        // single days itself.
                        DownloadKeyword_ByDate(aStartDate, aEndDate, EDeviceType.PC);
                    }
                }
                #endregion

            }
            catch (Exception ex)
            {
                // Errors are logged here and the method returns normally, so the other actions of
                // the Parallel.Invoke keep running.
                LogServiceFactory.Instance.Print.Error(ex);
            }
            finally
            {
                // nowstep is passed by reference so that CountIncrement can update the shared
                // field that all ten parallel actions advance. ReportValue then passes the new
                // count and totalstep to the command.
                MyTools.CountIncrement(ref nowstep);
                oComm.ReportValue(nowstep, totalstep);
            }
        }

        /// <summary>
        /// Mobile数据下载
        /// </summary>
        /// <param name="aStartDate"></param>
        /// <param name="aEndDate"></param>
        public void DownloadKeyword_Mobile(DateTime aStartDate, DateTime aEndDate)
        {
            try
            {

                if (oAuthHeader == null)
                {
                    return;
                }

                // The cancel and complete flags are checked before any request, so a batch
                // cancelled while the other kinds run skips this one entirely, apart from counting
                // the step.
                if (oComm.IsCancel || oComm.IsComplate)
                {
                    return;
                }

                ReportService _ReportService = new ReportService(oAuthHeader);

                #region ==========统计请求次数==========
                KeywordCountType kct = new KeywordCountType();
                kct.startDate = aStartDate.ToString(ConstPool.C_SQLCD_DATEFORMAT);
                kct.endDate = aEndDate.ToString(ConstPool.C_SQLCD_DATEFORMAT);
                // This method matches the PC method except for the mobile device type here and the
                // EDeviceType passed on below, which becomes the DeviceType of every stored row.
                kct.type = ReportDeviceType.MOBILE.ToString();
                kct.level = ReportLevel.account.ToString();

                ReportResponse.ReportCountType rct = new ReportResponse.ReportCountType();
                OperationResult oprt1 = _ReportService.keywordCount(kct, out rct);
                #endregion

                #region 
                if (oprt1.Status == ResultStatus.OK && rct.totalPage > 0)
                {
                    // The same 10,000-row threshold as the PC path applies, checked against the
                    // mobile count, so PC and mobile can take different paths for the same range.
                    if (rct.totalNumber < 10000)
                    {
                        DownloadKeyword(aStartDate, aEndDate, EDeviceType.Mobile);
                    }
                    else
                    {
                        DownloadKeyword_ByDate(aStartDate, aEndDate, EDeviceType.Mobile);
                    }
                }
                #endregion

            }
            catch (Exception ex)
            {
                LogServiceFactory.Instance.Print.Error(ex);
            }
            finally
            {
                // Mobile counts as its own step, so the PC and mobile keyword methods together
                // make two of the ten steps.
                MyTools.CountIncrement(ref nowstep);
                oComm.ReportValue(nowstep, totalstep);
            }
        }

        /// <summary>
        /// 即时下载
        /// </summary>
        public void DownloadKeywordNow_PC()
        {
            try
            {
                if (oAuthHeader == null)
                {
                    return;
                }

                if (oComm.IsCancel || oComm.IsComplate)
                {
                    return;
                }


                ReportService _ReportService = new ReportService(oAuthHeader);

                #region ==========统计请求次数==========

                List<DateTime> lstdt = new List<DateTime>();


                // The current-day count carries only device type and level, with no dates.
                // BeginReport calls this method only for a range that is today alone.
                KeywordNowCountType knct = new KeywordNowCountType();
                knct.type = ReportDeviceType.PC.ToString();
                knct.level = ReportLevel.account.ToString();

                ReportResponse.ReportCountType rct = new ReportResponse.ReportCountType();
                OperationResult oprt1 = _ReportService.keywordNowCount(knct, out rct);
                #endregion

                #region 

                // A failed count or a count of zero pages ends the method without any page
                // request.
                if (oprt1.Status == ResultStatus.OK && rct.totalPage > 0)
                {
                    List<int> lpage = new List<int>();
                    // Pages are numbered from 1 to totalPage, so a totalPage of 3 gives the list
                    // 1, 2, 3, and each page is fetched by its own parallel iteration.
                    for (int p = 1; p <= rct.totalPage; p++)
                    {
                        lpage.Add(p);
                    }

                    // Each page request is independent. A failure on one page is logged inside the
                    // loop, and the other pages still run.
                    Parallel.ForEach(lpage, _page =>
                    {
                        try
                        {
                            KeywordNowType knt = new KeywordNowType();
                            knt.type = ReportDeviceType.PC.ToString();
                            knt.level = ReportLevel.account.ToString();
                            knt.page = _page;

                            ReportResponse.KeywordType rt = new ReportResponse.KeywordType();
                            var result = _ReportService.keywordNow(knt, out rt);

                            // An empty or missing keyword list is skipped without error; only a
                            // failing write inside InsertKeyword sets insertfailed.
                            if (result.Status == ResultStatus.OK && rt != null
                                && rt.keywordList != null && rt.keywordList.Count > 0)
                            {
                                InsertKeyword(EDeviceType.PC, rt.keywordList);
                            }
                        }
                        catch (Exception ex)
                        {
                            LogServiceFactory.Instance.Print.Error(ex);
                        }
                    });

                }
                #endregion
            }
            catch (Exception ex)
            {
                // Unlike the dated methods, the Now methods have no finally block, so they neither
                // advance nowstep nor report progress.
                LogServiceFactory.Instance.Print.Error("按天数据下载错误", ex);
            }

        }

        /// <summary>
        /// 即时下载
        /// </summary>
        public void DownloadKeywordNow_Mobile()
        {
            try
            {
                if (oAuthHeader == null)
                {
                    return;
                }

                if (oComm.IsCancel || oComm.IsComplate)
                {
                    return;
                }


                ReportService _ReportService = new ReportService(oAuthHeader);

                #region ==========统计请求次数==========

                List<DateTime> lstdt = new List<DateTime>();


                KeywordNowCountType knct = new KeywordNowCountType();
                // This method mirrors DownloadKeywordNow_PC, with the mobile device type in both
                // the count request and the page requests.
                knct.type = ReportDeviceType.MOBILE.ToString();
                knct.level = ReportLevel.account.ToString();

                ReportResponse.ReportCountType rct = new ReportResponse.ReportCountType();
                OperationResult oprt1 = _ReportService.keywordNowCount(knct, out rct);
                #endregion

                #region 

                // totalPage from the mobile count alone sets the page list, independently of the
                // PC run going on at the same time.
                if (oprt1.Status == ResultStatus.OK && rct.totalPage > 0)
                {
                    List<int> lpage = new List<int>();
                    for (int p = 1; p <= rct.totalPage; p++)
                    {
                        lpage.Add(p);
                    }

                    Parallel.ForEach(lpage, _page =>
                    {
                        try
                        {
                            KeywordNowType knt = new KeywordNowType();
                            knt.type = ReportDeviceType.MOBILE.ToString();
                            knt.level = ReportLevel.account.ToString();
                            knt.page = _page;

                            ReportResponse.KeywordType rt = new ReportResponse.KeywordType();
                            var result = _ReportService.keywordNow(knt, out rt);

                            if (result.Status == ResultStatus.OK && rt != null
                                && rt.keywordList != null && rt.keywordList.Count > 0)
                            {
                                // Rows are tagged Mobile here. Items dated today receive the
                                // marker date in GetKeywordRptModel, so the next batch that
                                // fetches today deletes them first.
                                InsertKeyword(EDeviceType.Mobile, rt.keywordList);
                            }
                        }
                        catch (Exception ex)
                        {
                            LogServiceFactory.Instance.Print.Error(ex);


                        }

                    });

                }
                #endregion
            }
            catch (Exception ex)
            {
                // Errors in the count step are logged under the same message as the PC method, and
                // the method returns normally.
                LogServiceFactory.Instance.Print.Error("按天数据下载错误", ex);
            }

        }

        /// <summary>
        /// 数据下载
        /// </summary>
        /// <param name="aStartDate"></param>
        /// <param name="aEndDate"></param>
        /// <param name="aDeviceType"></param>
        private void DownloadKeyword(DateTime aStartDate, DateTime aEndDate, EDeviceType aDeviceType)
        {
            try
            {

                if (oAuthHeader == null)
                {
                    return;
                }

                // Reached from DownloadKeyword_PC or _Mobile, which have already checked these
                // flags, but a cancel can arrive between their count and this one.
                if (oComm.IsCancel || oComm.IsComplate)
                {
                    return;
                }


                // PC is the default. An EDeviceType other than PC or Mobile is therefore requested
                // from the service as PC, while the rows still carry the value passed in.
                ReportDeviceType _ReportDeviceType = ReportDeviceType.PC;

                switch (aDeviceType)
                {
                    case EDeviceType.PC:
                        _ReportDeviceType = ReportDeviceType.PC;
                        break;

                    case EDeviceType.Mobile:
                        _ReportDeviceType = ReportDeviceType.MOBILE;
                        break;
                }

                #region ==========统计请求次数==========
                // The range is counted again here, separately from the caller's count, so the page
                // loop below uses totalPage from this request.
                KeywordCountType kct = new KeywordCountType();
                kct.startDate = aStartDate.ToString(ConstPool.C_SQLCD_DATEFORMAT);
                kct.endDate = aEndDate.ToString(ConstPool.C_SQLCD_DATEFORMAT);
                kct.type = _ReportDeviceType.ToString();
                kct.level = ReportLevel.account.ToString();

                ReportService _ReportService = new ReportService(oAuthHeader);
                ReportResponse.ReportCountType rct = new ReportResponse.ReportCountType();
                OperationResult oprt1 = _ReportService.keywordCount(kct, out rct);
                #endregion

                #region ==========通过统计次数来获准备下载次数==========


                // Reaching this method means the caller saw fewer than 10,000 rows, so the whole
                // range is fetched in one parallel page loop.
                if (oprt1.Status == ResultStatus.OK && rct.totalPage > 0)
                {

                    List<int> lpage = new List<int>();
                    for (int p = 1; p <= rct.totalPage; p++)
                    {
                        lpage.Add(p);
                    }

                    // All pages run at the same time, and each one calls InsertKeyword, which
                    // writes on the shared transaction connection db.Conn.
                    Parallel.ForEach(lpage, _page =>
                    {
                        try
                        {
                            ReportResponse.KeywordType rt = new ReportResponse.KeywordType();
                            KeywordType kt = new KeywordType();

                            kt.startDate = aStartDate.ToString(ConstPool.C_SQLCD_DATEFORMAT);
                            kt.endDate = aEndDate.ToString(ConstPool.C_SQLCD_DATEFORMAT);
                            kt.type = _ReportDeviceType.ToString();
                            kt.level = ReportLevel.account.ToString();
                            kt.page = _page;


                            var result = _ReportService.keyword(kt, out rt);

                            // A page whose request failed or returned no items is skipped; it sets
                            // no flag, so the batch can still commit without it.
                            if (result.Status == ResultStatus.OK && rt != null
                                && rt.keywordList != null && rt.keywordList.Count > 0)
                            {
                                InsertKeyword(aDeviceType, rt.keywordList);
                            }
                        }
                        catch (Exception ex)
                        {
                            LogServiceFactory.Instance.Print.Error(ex);


                        }

                    });

                }

                #endregion

            }
            catch (Exception ex)
            {
                LogServiceFactory.Instance.Print.Error(ex);
            }
            finally
            {

                // There is no CountIncrement here, because the calling method counts the step in
                // its own finally block. This call only repeats the current progress value.
                oComm.ReportValue(nowstep, totalstep);
            }
        }


        /// <summary>
        /// 按天数据下载
        /// </summary>
        /// <param name="aStartDate"></param>
        /// <param name="aEndDate"></param>
        /// <param name="aDeviceType"></param>
        private void DownloadKeyword_ByDate(DateTime aStartDate, DateTime aEndDate, EDeviceType aDeviceType)
        {
            try
            {
                if (oAuthHeader == null)
                {
                    return;
                }

                if (oComm.IsCancel || oComm.IsComplate)
                {
                    return;
                }

                // Maps the internal device type to the service's device type, with the same PC
                // default as DownloadKeyword.
                ReportDeviceType _ReportDeviceType = ReportDeviceType.PC;

                switch (aDeviceType)
                {
                    case EDeviceType.PC:
                        _ReportDeviceType = ReportDeviceType.PC;
                        break;

                    case EDeviceType.Mobile:
                        _ReportDeviceType = ReportDeviceType.MOBILE;
                        break;

                }

                // Builds one entry per calendar day. The 5th to the 7th gives the 5th, 6th and
                // 7th; an end before the start gives an empty list, and then no requests are sent.
                List<DateTime> lstdt = new List<DateTime>();

                for (DateTime fDate = aStartDate.Date; fDate <= aEndDate.Date; fDate = fDate.AddDays(1))
                {
                    lstdt.Add(fDate.Date);
                }

                // Days are processed one after another, and within a day the pages are fetched in
                // order, so this path sends its requests one at a time rather than in parallel.
                foreach (DateTime item in lstdt)
                {
                    #region ==========统计请求次数==========
                    KeywordCountType kct = new KeywordCountType();
                    kct.startDate = item.ToString(ConstPool.C_SQLCD_DATEFORMAT);
                    kct.endDate = item.ToString(ConstPool.C_SQLCD_DATEFORMAT);
                    kct.type = _ReportDeviceType.ToString();
                    kct.level = ReportLevel.account.ToString();


                    ReportService _ReportService = new ReportService(oAuthHeader);



                    ReportResponse.ReportCountType rct = new ReportResponse.ReportCountType();
                    // Each day gets its own count, so a day with no data (totalPage 0) is skipped
                    // without any page request.
                    OperationResult rulet = _ReportService.keywordCount(kct, out rct);
                    #endregion

                    #region 
                    if (rulet.Status == ResultStatus.OK && rct.totalPage > 0)
                    {
                        for (int p = 1; p <= rct.totalPage; p++)
                        {
                            // The try block sits inside the page loop, so a failing page is
                            // logged, and the next page and the following days still run.
                            try
                            {
                                ReportResponse.KeywordType rt = new ReportResponse.KeywordType();
                                KeywordType kt = new KeywordType();

                                kt.startDate = item.ToString(ConstPool.C_SQLCD_DATEFORMAT);
                                kt.endDate = item.ToString(ConstPool.C_SQLCD_DATEFORMAT);
                                kt.type = _ReportDeviceType.ToString();
                                kt.level = ReportLevel.account.ToString();
                                kt.page = p;


                                var result = _ReportService.keyword(kt, out rt);

                                if (result.Status == ResultStatus.OK && rt != null
                                    && rt.keywordList != null && rt.keywordList.Count > 0)
                                {
                                    // Pages of each day are stored as they arrive, through the
                                    // same InsertKeyword used by the parallel path.
                                    InsertKeyword(aDeviceType, rt.keywordList);
                                }
                            }
                            catch (Exception ex)
                            {
                                LogServiceFactory.Instance.Print.Error(ex);
                            }
                        }
                    }
                    #endregion
                }

            }
            catch (Exception ex)
            {
                LogServiceFactory.Instance.Print.Error(ex);
            }
            finally
            {
                // As in DownloadKeyword, progress is reported here but not advanced; the caller's
                // finally block does the increment.
                oComm.ReportValue(nowstep, totalstep);
            }
        }



        /// <summary>
        /// 增加关键词
        /// </summary>
        /// <param name="aKeywordlst"></param>
        private void InsertKeyword(
            EDeviceType aDeviceType
            , List<ReportResponse.KeywordItem> aKeywordlst)
        {

            try
            {
                // A batch that is already cancelled or completed stores nothing more from this
                // page, and BeginReport rolls back the rows already written.
                if (oComm.IsCancel || oComm.IsComplate)
                {
                    return;
                }



                // One replace command is built per page on the batch connection and reused for
                // every row, with SetParameter rebinding its values before each execution.
                DbCommand xcmd = DalFactory.EditorDB.KeywordRpt.GetReplaceCommand(db.Conn);

                foreach (ReportResponse.KeywordItem item in aKeywordlst)
                {

                    // The flags are checked again before every row, so a cancel can stop a page
                    // partway through; BeginReport's rollback then discards the rows written so
                    // far.
                    if (oComm.IsCancel || oComm.IsComplate)
                    {
                        return;
                    }


                    MKeywordRpt wKeywordRpt_Rpt = GetKeywordRptModel(aDeviceType, item);

                    // A null model means GetKeywordRptModel hit an exception. That item is skipped
                    // and, unlike a failed write, does not set insertfailed.
                    if (wKeywordRpt_Rpt != null)
                    {
                        DalFactory.EditorDB.KeywordRpt.SetParameter(xcmd, wKeywordRpt_Rpt);
                        DalFactory.EditorDB.KeywordRpt.ExecuteNonQuery(xcmd);
                    }


                }

            }
            catch (Exception ex)
            {
                // Any failure while building, binding or executing the command abandons the rest
                // of this page and marks the whole batch for rollback.
                insertfailed = true;
                LogServiceFactory.Instance.Print.Error(ex);
            }

        }


        /// <summary>
        /// 构造关键词对象模型信息
        /// </summary>
        /// <param name="aDeviceType"></param>
        /// <param name="aKeywordItem"></param>
        /// <returns></returns>
        private MKeywordRpt GetKeywordRptModel(EDeviceType aDeviceType, ReportResponse.KeywordItem aKeywordItem)
        {
            try
            {
                // Click, cost and view counts are copied as delivered; the two ratios below are
                // derived from them.
                MKeywordRpt wKeywordRpt_Rpt = new MKeywordRpt();
                wKeywordRpt_Rpt.Click = aKeywordItem.clicks;
                wKeywordRpt_Rpt.Cost = aKeywordItem.totalCost;
                wKeywordRpt_Rpt.Impression = aKeywordItem.views;

                // Cpc is cost per click: a totalCost of 30 over 6 clicks gives 5. Zero clicks
                // would mean dividing by zero, and zero cost gives 0 in any case, so either case
                // stores 0.
                if (aKeywordItem.clicks == 0 || aKeywordItem.totalCost == 0)
                    wKeywordRpt_Rpt.Cpc = 0;
                else
                    wKeywordRpt_Rpt.Cpc = aKeywordItem.totalCost / aKeywordItem.clicks;

                // Ctr is clicks per view. The cast to double keeps the fraction, so 3 clicks over
                // 200 views gives 0.015. Zero views would mean dividing by zero, so Ctr is stored
                // as 0.
                if (aKeywordItem.clicks == 0 || aKeywordItem.views == 0)
                    wKeywordRpt_Rpt.Ctr = 0;
                else
                    wKeywordRpt_Rpt.Ctr = (double)aKeywordItem.clicks / aKeywordItem.views;

                // Both position values go through the ToInt extension before they are stored.
                wKeywordRpt_Rpt.AvgPosition = aKeywordItem.avgPosition.ToInt();
                wKeywordRpt_Rpt.MobileAvgPosition = aKeywordItem.mavgPosition.ToInt();

                // DeviceType comes from the caller, not from the item, so the PC and mobile runs
                // store rows for the same keyword and date that differ in this field.
                wKeywordRpt_Rpt.DeviceType = aDeviceType;
                wKeywordRpt_Rpt.ID = aKeywordItem.keywordId;
                wKeywordRpt_Rpt.ReportDate = aKeywordItem.date;


                // Comparing ToShortDateString values matches any time on today's calendar date.
                // Such rows take the marker date that DeleteKeywordRptByDate later clears, while
                // rows for other days keep their own date.
                if (wKeywordRpt_Rpt.ReportDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
                {
                    wKeywordRpt_Rpt.ReportDate = MyConvert.ToDateTime(ConstPool.C_SQLCD_SYSDATE);
                }

                // Stamped with the local time at mapping, once per row.
                wKeywordRpt_Rpt.LastUpdateTime = DateTime.Now;

                return wKeywordRpt_Rpt;
            }
            catch (Exception ex)
            {
                // Any exception while mapping is logged and turned into null, so InsertKeyword
                // skips the item instead of failing the page.
                LogServiceFactory.Instance.Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 删除关键词报表
        /// </summary>
        /// <returns></returns>
        private void DeleteKeywordRptByDate()
        {
            try
            {
                List<SqlWhere> sqlwhere = new List<SqlWhere>();
                // One equality condition on ReportDate against the marker date, so only rows
                // stored for today are deleted, for both device types at once.
                SqlWhere swhere = DalFactory.EditorDB.KeywordRpt.GetWhereEqual(ESqlConnectionSign.AND, JW_KeywordRpt.ReportDate, MyConvert.ToDateTime(ConstPool.C_SQLCD_SYSDATE));
                sqlwhere.Add(swhere);
                DbCommand cmd = DalFactory.EditorDB.KeywordRpt.GetDeleteCommand(db.Conn, sqlwhere);
                // The delete runs on the batch connection, so if BeginReport rolls back later, the
                // deleted rows come back.
                DalFactory.EditorDB.KeywordRpt.ExecuteNonQuery(cmd);

            }
            catch (Exception ex)
            {
                // A failed delete is only logged and does not set insertfailed, so the batch can
                // still commit without the delete having taken place.
                LogServiceFactory.Instance.Print.Error("事务删除关键词报表异常：", ex);
            }
        }

        #endregion

        #region  ===========创意===========


        /// <summary>
        /// PC数据下载
        /// </summary>
        /// <param name="aStartDate"></param>
        /// <param name="aEndDate"></param>
        public void DownloadIdea_PC(DateTime aStartDate, DateTime aEndDate)
        {
            try
            {

                if (oAuthHeader == null)
                {
                    return;
                }

                if (oComm.IsCancel || oComm.IsComplate)
                {
                    return;
                }

                // Splits the range when it ends yesterday. With today the 10th, the 5th to the 9th
                // becomes {5th: 8th, 9th: 9th}; the 9th to the 9th stays one pair; the 5th to the
                // 8th, which ends before yesterday, stays whole.
                Dictionary<DateTime, DateTime> fOroChro = new Dictionary<DateTime, DateTime>();
                if (aEndDate.Date != DateTime.Now.AddDays(-1).Date)
                {
                    fOroChro[aStartDate] = aEndDate;
                }
                else
                {
                    // A one-day range on yesterday is kept as a single pair, because cutting it
                    // would leave an empty first part.
                    if (aStartDate.Date == aEndDate.Date)
                        fOroChro[aStartDate] = aEndDate;
                    else
                    {
                        fOroChro[aStartDate] = aEndDate.AddDays(-1);
                        fOroChro[aEndDate] = aEndDate;
                    }
                }
                ReportService _ReportService = new ReportService(oAuthHeader);

                // The pairs are processed in sequence. Each gets its own count and its own
                // parallel page loop, and the same start and end go into both the count request
                // and the page requests.
                foreach (KeyValuePair<DateTime, DateTime> item in fOroChro)
                {
                    #region ==========统计请求次数==========
                    CreativeCountType creativeCountType = new CreativeCountType();
                    creativeCountType.startDate = item.Key.ToString(ConstPool.C_SQLCD_DATEFORMAT);
                    creativeCountType.endDate = item.Value.ToString(ConstPool.C_SQLCD_DATEFORMAT);
                    creativeCountType.type = ReportDeviceType.PC.ToString();
                    creativeCountType.level = ReportLevel.account.ToString();

                    ReportResponse.ReportCountType rct = new ReportResponse.ReportCountType();
                    OperationResult oprt = _ReportService.creativeCount(creativeCountType, out rct);

                    #endregion

                    #region ==========通过统计次数来获准备下载次数==========
                    // A failed count or zero pages skips this pair without setting a flag.
                    // Creatives have no row threshold, so every pair is paged in parallel in one
                    // go.
                    if (oprt.Status == ResultStatus.OK && rct.totalPage > 0)
                    {
                        List<int> lpage = new List<int>();
                        for (int p = 1; p <= rct.totalPage; p++)
                        {
                            lpage.Add(p);
                        }

                        // Pages of one pair run at the same time; the next pair starts only after
                        // all of them finish.
                        Parallel.ForEach(lpage, _page =>
                        {
                            try
                            {
                                ReportResponse.CreativeType ct = new ReportResponse.CreativeType();
                                CreativeType creativeType = new CreativeType();
                                creativeType.startDate = item.Key.ToString(ConstPool.C_SQLCD_DATEFORMAT);
                                creativeType.endDate = item.Value.ToString(ConstPool.C_SQLCD_DATEFORMAT);
                                creativeType.type = ReportDeviceType.PC.ToString();
                                creativeType.level = ReportLevel.account.ToString();
                                creativeType.page = _page;


                                var result = _ReportService.creative(creativeType, out ct);

                                if (result.Status == ResultStatus.OK && ct != null
                                    && ct.creativeList != null && ct.creativeList.Count > 0)
                                {
                                    // Creative items go to InsertIdea, which stores them in the
                                    // idea report table tagged with the PC device type.
                                    InsertIdea(EDeviceType.PC, ct.creativeList);
                                }

                            }
                            catch (Exception ex)
                            {
                                LogServiceFactory.Instance.Print.Error(ex);
                            }
                        });

                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                // Errors are logged here and the method returns normally, so the other parallel
                // actions keep running.
                LogServiceFactory.Instance.Print.Error(ex);
            }
            finally
            {
                // This finally block covers every exit, including the early returns above, so the
                // creative PC step is always counted.
                MyTools.CountIncrement(ref nowstep);
                oComm.ReportValue(nowstep, totalstep);
            }
        }

        /// <summary>
        /// Mobile数据下载
        /// </summary>
        /// <param name="aStartDate"></param>
        /// <param name="aEndDate"></param>
        public void DownloadIdea_Mobile(DateTime aStartDate, DateTime aEndDate)
        {
            try
            {

                if (oAuthHeader == null)
                {
                    return;
                }

                if (oComm.IsCancel || oComm.IsComplate)
                {
                    return;
                }

                // Uses the same split as DownloadIdea_PC: a range that ends yesterday is cut into
                // the days before yesterday and yesterday alone.
                Dictionary<DateTime, DateTime> fOroChro = new Dictionary<DateTime, DateTime>();
                if (aEndDate.Date != DateTime.Now.AddDays(-1).Date)
                {
                    fOroChro[aStartDate] = aEndDate;
                }
                else
                {
                    if (aStartDate.Date == aEndDate.Date)
                        fOroChro[aStartDate] = aEndDate;
                    else
                    {
                        fOroChro[aStartDate] = aEndDate.AddDays(-1);
                        fOroChro[aEndDate] = aEndDate;
                    }
                }
                ReportService _ReportService = new ReportService(oAuthHeader);

                foreach (KeyValuePair<DateTime, DateTime> item in fOroChro)
                {
                    #region ==========统计请求次数==========
                    CreativeCountType cct = new CreativeCountType();
                    cct.startDate = item.Key.ToString(ConstPool.C_SQLCD_DATEFORMAT);
                    cct.endDate = item.Value.ToString(ConstPool.C_SQLCD_DATEFORMAT);
                    // The mobile device type is used for the count, and the page requests below
                    // use it too, so both agree on totalPage.
                    cct.type = ReportDeviceType.MOBILE.ToString();
                    cct.level = ReportLevel.account.ToString();

                    ReportResponse.ReportCountType rct = new ReportResponse.ReportCountType();
                    OperationResult oprt = _ReportService.creativeCount(cct, out rct);

                    #endregion

                    #region ==========通过统计次数来获准备下载次数==========
                    if (oprt.Status == ResultStatus.OK && rct.totalPage > 0)
                    {
                        List<int> lpage = new List<int>();
                        for (int p = 1; p <= rct.totalPage; p++)
                        {
                            lpage.Add(p);
                        }

                        // Each page iteration builds its own request object, so the parallel
                        // iterations share only the service instance and the batch fields.
                        Parallel.ForEach(lpage, _page =>
                        {

                            try
                            {

                                ReportResponse.CreativeType ct = new ReportResponse.CreativeType();
                                CreativeType creativeType = new CreativeType();

                                creativeType.startDate = item.Key.ToString(ConstPool.C_SQLCD_DATEFORMAT);
                                creativeType.endDate = item.Value.ToString(ConstPool.C_SQLCD_DATEFORMAT);
                                creativeType.type = ReportDeviceType.MOBILE.ToString();
                                creativeType.level = ReportLevel.account.ToString();
                                creativeType.page = _page;


                                var result = _ReportService.creative(creativeType, out ct);

                                if (result.Status == ResultStatus.OK && ct != null
                                    && ct.creativeList != null && ct.creativeList.Count > 0)
                                {
                                    // Items are tagged Mobile, so the mobile rows sit beside the
                                    // PC rows for the same creatives and dates.
                                    InsertIdea(EDeviceType.Mobile, ct.creativeList);
                                }

                            }
                            catch (Exception ex)
                            {
                                LogServiceFactory.Instance.Print.Error(ex);
                            }

                        });

                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                LogServiceFactory.Instance.Print.Error(ex);
            }
            finally
            {
                // Counted as its own step of totalstep, like the other dated methods.
                MyTools.CountIncrement(ref nowstep);
                oComm.ReportValue(nowstep, totalstep);
            }
        }

        /// <summary>
        /// PC数据下载
        /// </summary>
        public void DownloadIdeaNow_PC()
        {
            try
            {

                if (oAuthHeader == null)
                {
                    return;
                }

                if (oComm.IsCancel || oComm.IsComplate)
                {
                    return;
                }

                ReportService _ReportService = new ReportService(oAuthHeader);

                #region ==========统计请求次数==========

                List<DateTime> lstdt = new List<DateTime>();


                // The current-day creative count sends device type and level only. BeginReport
                // calls this method when the range is today alone.
                CreativeNowCountType cnct = new CreativeNowCountType();
                cnct.type = ReportDeviceType.PC.ToString();
                cnct.level = ReportLevel.account.ToString();

                ReportResponse.ReportCountType rct = new ReportResponse.ReportCountType();
                OperationResult rulet = _ReportService.creativeNowCount(cnct, out rct);
                #endregion

                #region 
                // Nothing is fetched when the count fails or reports no pages.
                if (rulet.Status == ResultStatus.OK && rct.totalPage > 0)
                {

                    List<int> lpage = new List<int>();
                    for (int p = 1; p <= rct.totalPage; p++)
                    {
                        lpage.Add(p);
                    }

                    // Pages 1 to totalPage are fetched in parallel, and each failure is logged
                    // inside its own iteration.
                    Parallel.ForEach(lpage, _page =>
                    {
                        try
                        {
                            CreativeNowType cnt = new CreativeNowType();
                            cnt.type = ReportDeviceType.PC.ToString();
                            cnt.level = ReportLevel.account.ToString();
                            cnt.page = _page;

                            ReportResponse.CreativeType rt = new ReportResponse.CreativeType();
                            OperationResult oprt1 = _ReportService.creativeNow(cnt, out rt);

                            if (oprt1.Status == ResultStatus.OK && rt != null
                                && rt.creativeList != null && rt.creativeList.Count > 0)
                            {
                                // Today's creative items are stored under the marker date set in
                                // GetIdeaRptModel.
                                InsertIdea(EDeviceType.PC, rt.creativeList);
                            }
                        }
                        catch (Exception ex)
                        {
                            LogServiceFactory.Instance.Print.Error(ex);
                        }

                    });

                }
                #endregion
            }
            catch (Exception ex)
            {
                LogServiceFactory.Instance.Print.Error("DownloadIdeaRptNow_Mobile", ex);
            }

        }

        /// <summary>
        /// Mobile数据下载
        /// </summary>
        public void DownloadIdeaNow_Mobile()
        {
            try
            {

                if (oAuthHeader == null)
                {
                    return;
                }

                if (oComm.IsCancel || oComm.IsComplate)
                {
                    return;
                }

                ReportService _ReportService = new ReportService(oAuthHeader);

                #region ==========统计请求次数==========

                List<DateTime> lstdt = new List<DateTime>();


                // This method mirrors DownloadIdeaNow_PC, with the mobile device type in the count
                // request and the page requests.
                CreativeNowCountType cnct = new CreativeNowCountType();
                cnct.type = ReportDeviceType.MOBILE.ToString();
                cnct.level = ReportLevel.account.ToString();

                ReportResponse.ReportCountType rct = new ReportResponse.ReportCountType();
                OperationResult rulet = _ReportService.creativeNowCount(cnct, out rct);
                #endregion

                #region 
                if (rulet.Status == ResultStatus.OK && rct.totalPage > 0)
                {

                    List<int> lpage = new List<int>();
                    for (int p = 1; p <= rct.totalPage; p++)
                    {
                        lpage.Add(p);
                    }

                    // As in the PC method, the pages run in parallel, and each page's failure
                    // stays inside its own iteration.
                    Parallel.ForEach(lpage, _page =>
                    {
                        try
                        {
                            CreativeNowType cnt = new CreativeNowType();
                            cnt.type = ReportDeviceType.MOBILE.ToString();
                            cnt.level = ReportLevel.account.ToString();
                            cnt.page = _page;

                            ReportResponse.CreativeType rt = new ReportResponse.CreativeType();
                            OperationResult oprt1 = _ReportService.creativeNow(cnt, out rt);

                            if (oprt1.Status == ResultStatus.OK && rt != null
                                && rt.creativeList != null && rt.creativeList.Count > 0)
                            {
                                // Rows are tagged Mobile; like the other Now methods, this one
                                // does not advance the progress counter.
                                InsertIdea(EDeviceType.Mobile, rt.creativeList);
                            }
                        }
                        catch (Exception ex)
                        {
                            LogServiceFactory.Instance.Print.Error(ex);
                        }

                    });

                }
                #endregion
            }
            catch (Exception ex)
            {
                LogServiceFactory.Instance.Print.Error("DownloadIdeaRptNow_Mobile", ex);
            }

        }

        /// <summary>
        /// 增加创意
        /// </summary>
        /// <param name="aCreativelst"></param>
        private void InsertIdea(
            EDeviceType aDeviceType
            , List<ReportResponse.CreativeItem> aCreativelst)
        {
            try
            {
                // Nothing is stored once the command is cancelled or completed, so BeginReport's
                // rollback only has to undo what came before.
                if (oComm.IsCancel || oComm.IsComplate)
                {
                    return;
                }



                // The replace command for the idea report table is built once per page on db.Conn
                // and rebound for each row.
                DbCommand xcmd = DalFactory.EditorDB.IdeaRpt.GetReplaceCommand(db.Conn);

                foreach (ReportResponse.CreativeItem item in aCreativelst)
                {

                    // The row-level check lets a cancel stop a large page partway through instead
                    // of after the whole page.
                    if (oComm.IsCancel || oComm.IsComplate)
                    {
                        return;
                    }


                    MIdeaRpt wIdeaRpt_Rpt = GetIdeaRptModel(aDeviceType, item);

                    // A creative item whose mapping failed is skipped here; the rest of the page
                    // is still stored.
                    if (wIdeaRpt_Rpt != null)
                    {
                        DalFactory.EditorDB.IdeaRpt.SetParameter(xcmd, wIdeaRpt_Rpt);
                        DalFactory.EditorDB.IdeaRpt.ExecuteNonQuery(xcmd);
                    }


                }

            }
            catch (Exception ex)
            {
                // A failure while writing a row ends this page and marks the batch for rollback.
                insertfailed = true;
                LogServiceFactory.Instance.Print.Error(ex);
            }

        }

        /// <summary>
        /// 构造创意对象模型信息
        /// </summary>
        /// <param name="aDeviceType"></param>
        /// <param name="aCreativeItem"></param>
        /// <returns></returns>
        private MIdeaRpt GetIdeaRptModel(EDeviceType aDeviceType, ReportResponse.CreativeItem aCreativeItem)
        {
            try
            {
                MIdeaRpt wIdeaRpt_Rpt = new MIdeaRpt();
                wIdeaRpt_Rpt.Click = aCreativeItem.clicks;
                wIdeaRpt_Rpt.Cost = aCreativeItem.totalCost;
                wIdeaRpt_Rpt.Impression = aCreativeItem.views;

                // Cpc is derived the same way as for keywords: totalCost 20 over 4 clicks gives 5,
                // and zero clicks or zero cost stores 0.
                if (aCreativeItem.clicks == 0 || aCreativeItem.totalCost == 0)
                    wIdeaRpt_Rpt.Cpc = 0;
                else
                    wIdeaRpt_Rpt.Cpc = aCreativeItem.totalCost / aCreativeItem.clicks;

                // Ctr is clicks over views as a double, so 1 click over 50 views gives 0.02; zero
                // clicks or zero views stores 0.
                if (aCreativeItem.clicks == 0 || aCreativeItem.views == 0)
                    wIdeaRpt_Rpt.Ctr = 0
                        ;
                else
                    wIdeaRpt_Rpt.Ctr = (double)aCreativeItem.clicks / aCreativeItem.views;

                // The creative model has no position fields; only the device type, ID and dates
                // are set after the metrics.
                wIdeaRpt_Rpt.DeviceType = aDeviceType;
                wIdeaRpt_Rpt.ID = aCreativeItem.creativeId;
                wIdeaRpt_Rpt.ReportDate = aCreativeItem.date;


                // Creative rows dated today take the marker date, which DeleteIdeaRptByDate later
                // matches; rows for other dates keep their own date.
                if (wIdeaRpt_Rpt.ReportDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
                {
                    wIdeaRpt_Rpt.ReportDate = MyConvert.ToDateTime(ConstPool.C_SQLCD_SYSDATE);
                }

                wIdeaRpt_Rpt.LastUpdateTime = DateTime.Now;

                return wIdeaRpt_Rpt;
            }
            catch (Exception ex)
            {
                // A mapping failure is logged and returns null, which InsertIdea treats as an item
                // to skip.
                LogServiceFactory.Instance.Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 删除创意报表
        /// </summary>
        /// <returns></returns>
        private void DeleteIdeaRptByDate()
        {
            try
            {
                List<SqlWhere> sqlwhere = new List<SqlWhere>();
                // Matches only rows stored under the marker date, so earlier days' creative rows
                // are kept.
                SqlWhere swhere = DalFactory.EditorDB.IdeaRpt.GetWhereEqual(ESqlConnectionSign.AND, JW_IdeaRpt.ReportDate, MyConvert.ToDateTime(ConstPool.C_SQLCD_SYSDATE));
                sqlwhere.Add(swhere);
                DbCommand cmd = DalFactory.EditorDB.IdeaRpt.GetDeleteCommand(db.Conn, sqlwhere);
                // Executed on the batch connection, so the delete belongs to the same transaction
                // as the new rows.
                DalFactory.EditorDB.IdeaRpt.ExecuteNonQuery(cmd);

            }
            catch (Exception ex)
            {
                // Only logged, with no effect on insertfailed, so the batch can still commit.
                LogServiceFactory.Instance.Print.Error("事务删除创意报表异常：", ex);
            }
        }


        #endregion


        #region  ===========推广组===========

        /// <summary>
        ///  PC数据下载
        /// </summary>
        /// <param name="aStartDate"></param>
        /// <param name="aEndDate"></param>
        public void DownloadGroup_PC(DateTime aStartDate, DateTime aEndDate)
        {
            try
            {
                if (oAuthHeader == null)
                {
                    return;
                }

                if (oComm.IsCancel || oComm.IsComplate)
                {
                    return;
                }

                ReportService _ReportService = new ReportService(oAuthHeader);

                #region ==========通过统计次数来获准备下载次数==========

                // The group count sends dates and device type but no level, unlike the keyword and
                // creative counts.
                GroupCountType wct = new GroupCountType();
                wct.startDate = aStartDate.ToString(ConstPool.C_SQLCD_DATEFORMAT);
                wct.endDate = aEndDate.ToString(ConstPool.C_SQLCD_DATEFORMAT);
                wct.type = ReportDeviceType.PC.ToString();


                ReportResponse.ReportCountType rct = new ReportResponse.ReportCountType();
                OperationResult oprt = _ReportService.groupCount(wct, out rct);
                #endregion

                // A failed count or zero pages skips the group download for this device and range
                // without setting a flag.
                if (oprt.Status == ResultStatus.OK && rct.totalPage > 0)
                {
                    List<int> lpage = new List<int>();
                    for (int p = 1; p <= rct.totalPage; p++)
                    {
                        lpage.Add(p);
                    }

                    // All group pages for the range run in parallel and write through InsertGroup
                    // on the shared connection.
                    Parallel.ForEach(lpage, _page =>
                    {
                        try
                        {
                            ReportResponse.GroupType ct = new ReportResponse.GroupType();
                            GroupType Type = new GroupType();
                            Type.startDate = aStartDate.ToString(ConstPool.C_SQLCD_DATEFORMAT);
                            Type.endDate = aEndDate.ToString(ConstPool.C_SQLCD_DATEFORMAT);
                            Type.type = ReportDeviceType.PC.ToString();
                            Type.page = _page;


                            var result = _ReportService.group(Type, out ct);

                            if (result.Status == ResultStatus.OK && ct != null
                                && ct.groupList != null && ct.groupList.Count > 0)
                            {
                                // Items are tagged PC; groups have no row threshold, so no per-day
                                // path exists for them.
                                InsertGroup(EDeviceType.PC, ct.groupList);
                            }
                        }
                        catch (Exception ex)
                        {
                            LogServiceFactory.Instance.Print.Error(ex);
                        }

                    });

                }



            }
            catch (Exception ex)
            {
                LogServiceFactory.Instance.Print.Error(ex);
            }
            finally
            {
                // Counts the group PC step whether the method stored rows, returned early or
                // failed.
                MyTools.CountIncrement(ref nowstep);
                oComm.ReportValue(nowstep, totalstep);
            }
        }

        /// <summary>
        ///  Mobile数据下载
        /// </summary>
        /// <param name="aStartDate"></param>
        /// <param name="aEndDate"></param>
        public void DownloadGroup_Mobile(DateTime aStartDate, DateTime aEndDate)
        {
            try
            {
                if (oAuthHeader == null)
                {
                    return;
                }

                if (oComm.IsCancel || oComm.IsComplate)
                {
                    return;
                }

                ReportService _ReportService = new ReportService(oAuthHeader);

                #region ==========通过统计次数来获准备下载次数==========

                GroupCountType wct = new GroupCountType();
                wct.startDate = aStartDate.ToString(ConstPool.C_SQLCD_DATEFORMAT);
                wct.endDate = aEndDate.ToString(ConstPool.C_SQLCD_DATEFORMAT);
                // This method is identical to DownloadGroup_PC apart from the mobile device type
                // in the count request and the page requests.
                wct.type = ReportDeviceType.MOBILE.ToString();


                ReportResponse.ReportCountType rct = new ReportResponse.ReportCountType();
                OperationResult oprt = _ReportService.groupCount(wct, out rct);
                #endregion

                if (oprt.Status == ResultStatus.OK && rct.totalPage > 0)
                {
                    List<int> lpage = new List<int>();
                    for (int p = 1; p <= rct.totalPage; p++)
                    {
                        lpage.Add(p);
                    }

                    // As in the PC method, each page request is independent, and a failed page is
                    // logged and skipped.
                    Parallel.ForEach(lpage, _page =>
                    {
                        try
                        {
                            ReportResponse.GroupType ct = new ReportResponse.GroupType();
                            GroupType Type = new GroupType();
                            Type.startDate = aStartDate.ToString(ConstPool.C_SQLCD_DATEFORMAT);
                            Type.endDate = aEndDate.ToString(ConstPool.C_SQLCD_DATEFORMAT);
                            Type.type = ReportDeviceType.MOBILE.ToString();
                            Type.page = _page;


                            var result = _ReportService.group(Type, out ct);

                            if (result.Status == ResultStatus.OK && ct != null
                                && ct.groupList != null && ct.groupList.Count > 0)
                            {
                                // Mobile group rows go through the same insert and model builder
                                // as PC rows; only DeviceType differs.
                                InsertGroup(EDeviceType.Mobile, ct.groupList);
                            }
                        }
                        catch (Exception ex)
                        {
                            LogServiceFactory.Instance.Print.Error(ex);
                        }
                    });

                }



            }
            catch (Exception ex)
            {
                LogServiceFactory.Instance.Print.Error(ex);
            }
            finally
            {
                // Counted as one of the ten steps of totalstep.
                MyTools.CountIncrement(ref nowstep);
                oComm.ReportValue(nowstep, totalstep);
            }
        }

        /// <summary>
        /// PC数据下载
        /// </summary>
        public void DownloadGroupNow_PC()
        {
            try
            {
                if (oAuthHeader == null)
                {
                    return;
                }

                if (oComm.IsCancel || oComm.IsComplate)
                {
                    return;
                }

                ReportService _ReportService = new ReportService(oAuthHeader);

                #region ==========获取推广组准备下载次数==========

                List<DateTime> lstdt = new List<DateTime>();


                // Current-day group requests carry only the device type and, per page, the page
                // number.
                GroupNowCountType gnct = new GroupNowCountType();
                gnct.type = ReportDeviceType.PC.ToString();

                ReportResponse.ReportCountType rct = new ReportResponse.ReportCountType();
                OperationResult rulet = _ReportService.groupNowCount(gnct, out rct);
                #endregion

                #region 推广组即时信息
                // No pages, or a failed count, ends the method without any page request.
                if (rulet.Status == ResultStatus.OK && rct.totalPage > 0)
                {
                    List<int> lpage = new List<int>();
                    for (int p = 1; p <= rct.totalPage; p++)
                    {
                        lpage.Add(p);
                    }

                    // Pages run in parallel and store through InsertGroup; this method does not
                    // update the progress counter.
                    Parallel.ForEach(lpage, _page =>
                    {
                        try
                        {
                            GroupNowType gnt = new GroupNowType();
                            gnt.type = ReportDeviceType.PC.ToString();
                            gnt.page = _page;

                            ReportResponse.GroupType rt = new ReportResponse.GroupType();
                            OperationResult oprt1 = _ReportService.groupNow(gnt, out rt);

                            if (oprt1.Status == ResultStatus.OK && rt != null
                                && rt.groupList != null && rt.groupList.Count > 0)
                            {
                                // Today's group items are re-dated to the marker date inside
                                // GetGroupRptModel.
                                InsertGroup(EDeviceType.PC, rt.groupList);
                            }
                        }
                        catch (Exception ex)
                        {
                            LogServiceFactory.Instance.Print.Error(ex);
                        }

                    });

                }
                #endregion
            }
            catch (Exception ex)
            {
                LogServiceFactory.Instance.Print.Error("DownloadGroupRptNow_PC", ex);
            }

        }

        /// <summary>
        /// Mobile数据下载
        /// </summary>
        public void DownloadGroupNow_Mobile()
        {
            try
            {
                if (oAuthHeader == null)
                {
                    return;
                }

                if (oComm.IsCancel || oComm.IsComplate)
                {
                    return;
                }

                ReportService _ReportService = new ReportService(oAuthHeader);

                #region ==========获取推广组准备下载次数==========

                List<DateTime> lstdt = new List<DateTime>();


                GroupNowCountType gnct = new GroupNowCountType();
                // The mobile variant of the current-day group count; otherwise it is identical to
                // DownloadGroupNow_PC.
                gnct.type = ReportDeviceType.MOBILE.ToString();

                ReportResponse.ReportCountType rct = new ReportResponse.ReportCountType();
                OperationResult rulet = _ReportService.groupNowCount(gnct, out rct);
                #endregion

                #region 推广组即时信息
                if (rulet.Status == ResultStatus.OK && rct.totalPage > 0)
                {
                    List<int> lpage = new List<int>();
                    for (int p = 1; p <= rct.totalPage; p++)
                    {
                        lpage.Add(p);
                    }

                    // Each page's failure is caught inside its own iteration, so the remaining
                    // pages still run.
                    Parallel.ForEach(lpage, _page =>
                    {
                        try
                        {
                            GroupNowType gnt = new GroupNowType();
                            gnt.type = ReportDeviceType.MOBILE.ToString();
                            gnt.page = _page;

                            ReportResponse.GroupType rt = new ReportResponse.GroupType();
                            OperationResult oprt1 = _ReportService.groupNow(gnt, out rt);

                            if (oprt1.Status == ResultStatus.OK && rt != null
                                && rt.groupList != null && rt.groupList.Count > 0)
                            {
                                // Rows are tagged Mobile.
                                InsertGroup(EDeviceType.Mobile, rt.groupList);
                            }
                        }
                        catch (Exception ex)
                        {
                            LogServiceFactory.Instance.Print.Error(ex);
                        }

                    });

                }
                #endregion
            }
            catch (Exception ex)
            {
                LogServiceFactory.Instance.Print.Error("DownloadGroupRptNow_Mobile", ex);
            }

        }

        /// <summary>
        /// 增加推广组
        /// </summary>
        /// <param name="aGrouplst"></param>
        private void InsertGroup(
            EDeviceType aDeviceType
            , List<ReportResponse.GroupItem> aGrouplst)
        {

            try
            {
                // A cancelled or completed command makes this page a no-op.
                if (oComm.IsCancel || oComm.IsComplate)
                {
                    return;
                }



                // The replace command for the group report table is built once per page and
                // rebound for each row.
                DbCommand xcmd = DalFactory.EditorDB.GroupRpt.GetReplaceCommand(db.Conn);
                foreach (ReportResponse.GroupItem item in aGrouplst)
                {

                    // Checked per row, so a cancel stops this page at the next item.
                    if (oComm.IsCancel || oComm.IsComplate)
                    {
                        return;
                    }


                    MGroupRpt wGroupRpt_Rpt = GetGroupRptModel(aDeviceType, item);

                    // A null model, from a failed mapping, skips that group item without marking
                    // the batch.
                    if (wGroupRpt_Rpt != null)
                    {
                        DalFactory.EditorDB.GroupRpt.SetParameter(xcmd, wGroupRpt_Rpt);
                        DalFactory.EditorDB.GroupRpt.ExecuteNonQuery(xcmd);
                    }


                }
            }
            catch (Exception ex)
            {
                // A write failure abandons the rest of this page and forces BeginReport to roll
                // back.
                insertfailed = true;
                LogServiceFactory.Instance.Print.Error(ex);
            }

        }

        /// <summary>
        /// 构造组报表对象
        /// </summary>
        /// <param name="aDeviceType"></param>
        /// <param name="aGroupItem"></param>
        /// <returns></returns>
        private MGroupRpt GetGroupRptModel(EDeviceType aDeviceType, ReportResponse.GroupItem aGroupItem)
        {
            try
            {
                MGroupRpt wGroupRpt_Rpt = new MGroupRpt();
                // Views, clicks and cost are copied before the ratios are derived from them.
                wGroupRpt_Rpt.Impression = aGroupItem.views;
                wGroupRpt_Rpt.Click = aGroupItem.clicks;
                wGroupRpt_Rpt.Cost = aGroupItem.totalCost;

                // With totalCost 45 and 9 clicks, Cpc is 5; zero clicks or zero cost stores 0 and
                // avoids dividing by zero.
                if (aGroupItem.clicks == 0 || aGroupItem.totalCost == 0)
                    wGroupRpt_Rpt.Cpc = 0;
                else
                    wGroupRpt_Rpt.Cpc = aGroupItem.totalCost / aGroupItem.clicks;

                // With 9 clicks over 300 views, Ctr is 0.03 thanks to the double cast; zero clicks
                // or zero views stores 0.
                if (aGroupItem.clicks == 0 || aGroupItem.views == 0)
                    wGroupRpt_Rpt.Ctr = 0;
                else
                    wGroupRpt_Rpt.Ctr = (double)aGroupItem.clicks / aGroupItem.views;

                wGroupRpt_Rpt.DeviceType = aDeviceType;
                wGroupRpt_Rpt.ID = aGroupItem.groupId;
                // Here LastUpdateTime is set before the date check; the order does not affect
                // either value.
                wGroupRpt_Rpt.LastUpdateTime = DateTime.Now;
                wGroupRpt_Rpt.ReportDate = aGroupItem.date;

                // Group rows dated today are moved to the marker date that DeleteGroupRptByDate
                // clears.
                if (wGroupRpt_Rpt.ReportDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
                {
                    wGroupRpt_Rpt.ReportDate = MyConvert.ToDateTime(ConstPool.C_SQLCD_SYSDATE);
                }

                return wGroupRpt_Rpt;
            }
            catch (Exception ex)
            {
                // Returns null on failure so that InsertGroup skips the item.
                LogServiceFactory.Instance.Print.Error(ex);
                return null;
            }
        }


        /// <summary>
        /// 删除推广组报表
        /// </summary>
        /// <returns></returns>
        private void DeleteGroupRptByDate()
        {
            try
            {
                List<SqlWhere> sqlwhere = new List<SqlWhere>();
                // A single equality filter on the marker date limits the delete to today's group
                // rows.
                SqlWhere swhere = DalFactory.EditorDB.GroupRpt.GetWhereEqual(ESqlConnectionSign.AND, JW_GroupRpt.ReportDate, MyConvert.ToDateTime(ConstPool.C_SQLCD_SYSDATE));
                sqlwhere.Add(swhere);
                DbCommand cmd = DalFactory.EditorDB.GroupRpt.GetDeleteCommand(db.Conn, sqlwhere);
                DalFactory.EditorDB.GroupRpt.ExecuteNonQuery(cmd);

            }
            catch (Exception ex)
            {
                // Logged only; a failed delete does not prevent the batch from committing.
                LogServiceFactory.Instance.Print.Error("事务删除推广组报表异常：", ex);
            }
        }

        #endregion



        #region  ===========推广计划===========

        /// <summary>
        ///  PC数据下载
        /// </summary>
        /// <param name="aStartDate"></param>
        /// <param name="aEndDate"></param>
        public void DownloadPlan_PC(DateTime aStartDate, DateTime aEndDate)
        {
            try
            {
                if (oAuthHeader == null)
                {
                    return;
                }

                if (oComm.IsCancel || oComm.IsComplate)
                {
                    return;
                }

                ReportService _ReportService = new ReportService(oAuthHeader);

                #region ==========通过统计次数来获准备下载次数==========

                // Like the group count, the campaign count sends dates and device type but no
                // level.
                CampaignCountType wct = new CampaignCountType();
                wct.startDate = aStartDate.ToString(ConstPool.C_SQLCD_DATEFORMAT);
                wct.endDate = aEndDate.ToString(ConstPool.C_SQLCD_DATEFORMAT);
                wct.type = ReportDeviceType.PC.ToString();


                ReportResponse.ReportCountType rct = new ReportResponse.ReportCountType();
                OperationResult oprt = _ReportService.campaignCount(wct, out rct);
                #endregion

                // A failed count or zero pages means no campaign rows for this device and range,
                // and no flag is set.
                if (oprt.Status == ResultStatus.OK && rct.totalPage > 0)
                {
                    List<int> lpage = new List<int>();
                    for (int p = 1; p <= rct.totalPage; p++)
                    {
                        lpage.Add(p);
                    }

                    // Campaign pages run in parallel, and each stores its items through
                    // InsertPlan.
                    Parallel.ForEach(lpage, _page =>
                    {
                        try
                        {
                            ReportResponse.CampaignType ct = new ReportResponse.CampaignType();
                            CampaignType Type = new CampaignType();
                            Type.startDate = aStartDate.ToString(ConstPool.C_SQLCD_DATEFORMAT);
                            Type.endDate = aEndDate.ToString(ConstPool.C_SQLCD_DATEFORMAT);
                            Type.type = ReportDeviceType.PC.ToString();
                            Type.page = _page;


                            var result = _ReportService.campaign(Type, out ct);

                            if (result.Status == ResultStatus.OK && ct != null
                                && ct.campaignList != null && ct.campaignList.Count > 0)
                            {
                                // Campaign items are tagged PC and stored in the plan report
                                // table.
                                InsertPlan(EDeviceType.PC, ct.campaignList);
                            }
                        }
                        catch (Exception ex)
                        {
                            LogServiceFactory.Instance.Print.Error(ex);
                        }

                    });

                }



            }
            catch (Exception ex)
            {
                LogServiceFactory.Instance.Print.Error(ex);
            }
            finally
            {
                // This finally block counts the campaign PC step on every exit path.
                MyTools.CountIncrement(ref nowstep);
                oComm.ReportValue(nowstep, totalstep);
            }
        }

        /// <summary>
        ///  Mobile数据下载
        /// </summary>
        /// <param name="aStartDate"></param>
        /// <param name="aEndDate"></param>
        public void DownloadPlan_Mobile(DateTime aStartDate, DateTime aEndDate)
        {
            try
            {
                if (oAuthHeader == null)
                {
                    return;
                }

                if (oComm.IsCancel || oComm.IsComplate)
                {
                    return;
                }

                ReportService _ReportService = new ReportService(oAuthHeader);

                #region ==========通过统计次数来获准备下载次数==========

                CampaignCountType wct = new CampaignCountType();
                wct.startDate = aStartDate.ToString(ConstPool.C_SQLCD_DATEFORMAT);
                wct.endDate = aEndDate.ToString(ConstPool.C_SQLCD_DATEFORMAT);
                // The mobile device type here and in the page requests below is the only
                // difference from DownloadPlan_PC.
                wct.type = ReportDeviceType.MOBILE.ToString();


                ReportResponse.ReportCountType rct = new ReportResponse.ReportCountType();
                OperationResult oprt = _ReportService.campaignCount(wct, out rct);
                #endregion

                if (oprt.Status == ResultStatus.OK && rct.totalPage > 0)
                {
                    List<int> lpage = new List<int>();
                    for (int p = 1; p <= rct.totalPage; p++)
                    {
                        lpage.Add(p);
                    }

                    // A failure on one page is logged inside its own iteration, and the other
                    // pages continue.
                    Parallel.ForEach(lpage, _page =>
                    {
                        try
                        {
                            ReportResponse.CampaignType ct = new ReportResponse.CampaignType();
                            CampaignType Type = new CampaignType();
                            Type.startDate = aStartDate.ToString(ConstPool.C_SQLCD_DATEFORMAT);
                            Type.endDate = aEndDate.ToString(ConstPool.C_SQLCD_DATEFORMAT);
                            Type.type = ReportDeviceType.MOBILE.ToString();
                            Type.page = _page;


                            var result = _ReportService.campaign(Type, out ct);

                            if (result.Status == ResultStatus.OK && ct != null
                                && ct.campaignList != null && ct.campaignList.Count > 0)
                            {
                                // Rows are tagged Mobile.
                                InsertPlan(EDeviceType.Mobile, ct.campaignList);
                            }
                        }
                        catch (Exception ex)
                        {
                            LogServiceFactory.Instance.Print.Error(ex);
                        }
                    });

                }



            }
            catch (Exception ex)
            {
                LogServiceFactory.Instance.Print.Error(ex);
            }
            finally
            {
                MyTools.CountIncrement(ref nowstep);
                oComm.ReportValue(nowstep, totalstep);
            }
        }

        /// <summary>
        /// PC数据下载
        /// </summary>
        public void DownloadPlanNow_PC()
        {
            try
            {
                if (oAuthHeader == null)
                {
                    return;
                }

                if (oComm.IsCancel || oComm.IsComplate)
                {
                    return;
                }

                ReportService _ReportService = new ReportService(oAuthHeader);

                #region ==========获取推广计划准备下载次数==========

                List<DateTime> lstdt = new List<DateTime>();


                // The current-day campaign count sends only the device type.
                CampaignNowCountType cnct = new CampaignNowCountType();
                cnct.type = ReportDeviceType.PC.ToString();

                ReportResponse.ReportCountType rct = new ReportResponse.ReportCountType();
                OperationResult rulet = _ReportService.campaignNowCount(cnct, out rct);
                #endregion

                #region 推广计划即时信息
                // Nothing is fetched when the count fails or reports zero pages.
                if (rulet.Status == ResultStatus.OK && rct.totalPage > 0)
                {
                    List<int> lpage = new List<int>();
                    for (int p = 1; p <= rct.totalPage; p++)
                    {
                        lpage.Add(p);
                    }

                    // Pages 1 to totalPage are fetched in parallel; this method does not advance
                    // progress.
                    Parallel.ForEach(lpage, _page =>
                    {
                        try
                        {
                            CampaignNowType cnt = new CampaignNowType();
                            cnt.type = ReportDeviceType.PC.ToString();
                            cnt.page = _page;

                            ReportResponse.CampaignType rt = new ReportResponse.CampaignType();
                            OperationResult oprt1 = _ReportService.campaignNow(cnt, out rt);

                            if (oprt1.Status == ResultStatus.OK && rt != null
                                && rt.campaignList != null && rt.campaignList.Count > 0)
                            {
                                // Today's campaign items receive the marker date inside
                                // GetCampaignRptModel.
                                InsertPlan(EDeviceType.PC, rt.campaignList);
                            }
                        }
                        catch (Exception ex)
                        {
                            LogServiceFactory.Instance.Print.Error(ex);
                        }

                    });

                }
                #endregion
            }
            catch (Exception ex)
            {
                LogServiceFactory.Instance.Print.Error("DownloadPlanRptNow_PC", ex);
            }

        }

        /// <summary>
        /// Mobile数据下载
        /// </summary>
        public void DownloadPlanNow_Mobile()
        {
            try
            {
                if (oAuthHeader == null)
                {
                    return;
                }

                if (oComm.IsCancel || oComm.IsComplate)
                {
                    return;
                }

                ReportService _ReportService = new ReportService(oAuthHeader);

                #region ==========获取推广计划准备下载次数==========

                List<DateTime> lstdt = new List<DateTime>();


                CampaignNowCountType cnct = new CampaignNowCountType();
                // The mobile variant of the current-day campaign count, matching
                // DownloadPlanNow_PC in every other respect.
                cnct.type = ReportDeviceType.MOBILE.ToString();

                ReportResponse.ReportCountType rct = new ReportResponse.ReportCountType();
                OperationResult rulet = _ReportService.campaignNowCount(cnct, out rct);
                #endregion

                #region 推广计划即时信息
                if (rulet.Status == ResultStatus.OK && rct.totalPage > 0)
                {
                    List<int> lpage = new List<int>();
                    for (int p = 1; p <= rct.totalPage; p++)
                    {
                        lpage.Add(p);
                    }

                    // Each page runs in its own iteration and catches its own errors.
                    Parallel.ForEach(lpage, _page =>
                    {
                        try
                        {
                            CampaignNowType cnt = new CampaignNowType();
                            cnt.type = ReportDeviceType.MOBILE.ToString();
                            cnt.page = _page;

                            ReportResponse.CampaignType rt = new ReportResponse.CampaignType();
                            OperationResult oprt1 = _ReportService.campaignNow(cnt, out rt);

                            if (oprt1.Status == ResultStatus.OK && rt != null
                                && rt.campaignList != null && rt.campaignList.Count > 0)
                            {
                                // Rows are tagged Mobile.
                                InsertPlan(EDeviceType.Mobile, rt.campaignList);
                            }
                        }
                        catch (Exception ex)
                        {
                            LogServiceFactory.Instance.Print.Error(ex);
                        }

                    });

                }
                #endregion
            }
            catch (Exception ex)
            {
                LogServiceFactory.Instance.Print.Error("DownloadPlanRptNow_PC", ex);
            }

        }

        /// <summary>
        /// 增加计划
        /// </summary>
        /// <param name="aCampaignlst"></param>
        private void InsertPlan(
            EDeviceType aDeviceType
            , List<ReportResponse.CampaignItem> aCampaignlst)
        {

            try
            {
                // Stops before building a command when the command is cancelled or completed.
                if (oComm.IsCancel || oComm.IsComplate)
                {
                    return;
                }



                // The replace command for the plan report table is built once per page and rebound
                // for each row.
                DbCommand xcmd = DalFactory.EditorDB.PlanRpt.GetReplaceCommand(db.Conn);

                foreach (ReportResponse.CampaignItem item in aCampaignlst)
                {

                    // The per-row check lets a cancel end the page early; BeginReport then rolls
                    // back the batch.
                    if (oComm.IsCancel || oComm.IsComplate)
                    {
                        return;
                    }


                    // Campaign items are mapped into plan report models by GetCampaignRptModel.
                    MPlanRpt wPlanRpt_Rpt = GetCampaignRptModel(aDeviceType, item);

                    // Items whose mapping failed are skipped without marking the batch.
                    if (wPlanRpt_Rpt != null)
                    {
                        DalFactory.EditorDB.PlanRpt.SetParameter(xcmd, wPlanRpt_Rpt);
                        DalFactory.EditorDB.PlanRpt.ExecuteNonQuery(xcmd);
                    }


                }
            }
            catch (Exception ex)
            {
                // A write failure ends the page and sets the flag that makes BeginReport roll
                // back.
                insertfailed = true;
                LogServiceFactory.Instance.Print.Error(ex);
            }

        }

        /// <summary>
        /// 构造计划报表对象
        /// </summary>
        /// <param name="aDeviceType"></param>
        /// <param name="aCampaignItem"></param>
        /// <returns></returns>
        private MPlanRpt GetCampaignRptModel(EDeviceType aDeviceType, ReportResponse.CampaignItem aCampaignItem)
        {
            try
            {
                MPlanRpt wPlanRpt_Rpt = new MPlanRpt();
                wPlanRpt_Rpt.Impression = aCampaignItem.views;
                wPlanRpt_Rpt.Click = aCampaignItem.clicks;
                wPlanRpt_Rpt.Cost = aCampaignItem.totalCost;

                // With totalCost 60 over 12 clicks, Cpc is 5; zero clicks or zero cost stores 0.
                if (aCampaignItem.clicks == 0 || aCampaignItem.totalCost == 0)
                    wPlanRpt_Rpt.Cpc = 0;
                else
                    wPlanRpt_Rpt.Cpc = aCampaignItem.totalCost / aCampaignItem.clicks;

                // With 12 clicks over 400 views, Ctr is 0.03; zero clicks or zero views stores 0
                // and avoids dividing by zero.
                if (aCampaignItem.clicks == 0 || aCampaignItem.views == 0)
                    wPlanRpt_Rpt.Ctr = 0;
                else
                    wPlanRpt_Rpt.Ctr = (double)aCampaignItem.clicks / aCampaignItem.views;

                // DeviceType and ID come from the caller and the item respectively; the stored
                // rows carry both.
                wPlanRpt_Rpt.DeviceType = aDeviceType;
                wPlanRpt_Rpt.ID = aCampaignItem.campaignId;
                wPlanRpt_Rpt.LastUpdateTime = DateTime.Now;
                wPlanRpt_Rpt.ReportDate = aCampaignItem.date;

                // Campaign rows for today take the marker date, which DeletePlanRptByDate removes
                // in the next batch that fetches today.
                if (wPlanRpt_Rpt.ReportDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
                {
                    wPlanRpt_Rpt.ReportDate = MyConvert.ToDateTime(ConstPool.C_SQLCD_SYSDATE);
                }

                return wPlanRpt_Rpt;
            }
            catch (Exception ex)
            {
                // A failure is logged and turned into null for InsertPlan to skip.
                LogServiceFactory.Instance.Print.Error(ex);
                return null;
            }
        }


        /// <summary>
        /// 删除推广计划报表
        /// </summary>
        /// <returns></returns>
        private void DeletePlanRptByDate()
        {
            try
            {
                List<SqlWhere> sqlwhere = new List<SqlWhere>();
                // The equality filter on the marker date leaves every earlier day's plan rows
                // untouched.
                SqlWhere swhere = DalFactory.EditorDB.PlanRpt.GetWhereEqual(ESqlConnectionSign.AND, JW_PlanRpt.ReportDate, MyConvert.ToDateTime(ConstPool.C_SQLCD_SYSDATE));
                sqlwhere.Add(swhere);
                DbCommand cmd = DalFactory.EditorDB.PlanRpt.GetDeleteCommand(db.Conn, sqlwhere);
                DalFactory.EditorDB.PlanRpt.ExecuteNonQuery(cmd);
            }
            catch (Exception ex)
            {
                // Logged only; insertfailed stays as it was.
                LogServiceFactory.Instance.Print.Error("事务删除推广计划报表异常：", ex);
            }
        }

        #endregion


        #region  ===========蹊径===========



        /// <summary>
        ///  PC数据下载
        /// </summary>
        /// <param name="aStartDate"></param>
        /// <param name="aEndDate"></param>
        public void DownloadSublink_PC(DateTime aStartDate, DateTime aEndDate)
        {
            try
            {
                if (oAuthHeader == null)
                {
                    return;
                }

                if (oComm.IsCancel || oComm.IsComplate)
                {
                    return;
                }

                ReportService _ReportService = new ReportService(oAuthHeader);

                #region ==========通过统计次数来获准备下载次数==========

                // The sublink count sends dates and level; the device type is set only on the page
                // requests below.
                SublinkCountType wct = new SublinkCountType();
                wct.startDate = aStartDate.ToString(ConstPool.C_SQLCD_DATEFORMAT);
                wct.endDate = aEndDate.ToString(ConstPool.C_SQLCD_DATEFORMAT);
                wct.level = ReportLevel.account.ToString();


                ReportResponse.ReportCountType rct = new ReportResponse.ReportCountType();
                OperationResult oprt = _ReportService.sublinkCount(wct, out rct);
                #endregion

                // A failed count or zero pages skips the sublink download with no flag set.
                if (oprt.Status == ResultStatus.OK && rct.totalPage > 0)
                {
                    List<int> lpage = new List<int>();
                    for (int p = 1; p <= rct.totalPage; p++)
                    {
                        lpage.Add(p);
                    }

                    // Sublink pages run in parallel and store through InsertSublink on the shared
                    // connection.
                    Parallel.ForEach(lpage, _page =>
                    {
                        try
                        {
                            ReportResponse.SublinkType ct = new ReportResponse.SublinkType();
                            SublinkType Type = new SublinkType();
                            Type.startDate = aStartDate.ToString(ConstPool.C_SQLCD_DATEFORMAT);
                            Type.endDate = aEndDate.ToString(ConstPool.C_SQLCD_DATEFORMAT);
                            // Each page request carries the PC device type along with dates, level
                            // and page number.
                            Type.type = ReportDeviceType.PC.ToString();
                            Type.level = ReportLevel.account.ToString();
                            Type.page = _page;


                            var result = _ReportService.sublink(Type, out ct);

                            if (result.Status == ResultStatus.OK && ct != null
                                && ct.sublinkList != null && ct.sublinkList.Count > 0)
                            {
                                // Items are tagged PC in the sublink report table.
                                InsertSublink(EDeviceType.PC, ct.sublinkList);
                            }
                        }
                        catch (Exception ex)
                        {
                            LogServiceFactory.Instance.Print.Error(ex);
                        }
                    });

                }



            }
            catch (Exception ex)
            {
                LogServiceFactory.Instance.Print.Error(ex);
            }
            finally
            {
                // Counts the sublink PC step; together with the other nine dated methods, this
                // brings a full range to 10.
                MyTools.CountIncrement(ref nowstep);
                oComm.ReportValue(nowstep, totalstep);
            }
        }

        /// <summary>
        ///  Mobile数据下载
        /// </summary>
        /// <param name="aStartDate"></param>
        /// <param name="aEndDate"></param>
        public void DownloadSublink_Mobile(DateTime aStartDate, DateTime aEndDate)
        {
            try
            {
                if (oAuthHeader == null)
                {
                    return;
                }

                if (oComm.IsCancel || oComm.IsComplate)
                {
                    return;
                }

                ReportService _ReportService = new ReportService(oAuthHeader);

                #region ==========通过统计次数来获准备下载次数==========

                SublinkCountType wct = new SublinkCountType();
                wct.startDate = aStartDate.ToString(ConstPool.C_SQLCD_DATEFORMAT);
                wct.endDate = aEndDate.ToString(ConstPool.C_SQLCD_DATEFORMAT);
                // This count request matches the one in DownloadSublink_PC; the device type
                // differs only in the page requests below.
                wct.level = ReportLevel.account.ToString();


                ReportResponse.ReportCountType rct = new ReportResponse.ReportCountType();
                OperationResult oprt = _ReportService.sublinkCount(wct, out rct);
                #endregion

                if (oprt.Status == ResultStatus.OK && rct.totalPage > 0)
                {
                    List<int> lpage = new List<int>();
                    for (int p = 1; p <= rct.totalPage; p++)
                    {
                        lpage.Add(p);
                    }

                    Parallel.ForEach(lpage, _page =>
                    {
                        try
                        {
                            ReportResponse.SublinkType ct = new ReportResponse.SublinkType();
                            SublinkType Type = new SublinkType();
                            Type.startDate = aStartDate.ToString(ConstPool.C_SQLCD_DATEFORMAT);
                            Type.endDate = aEndDate.ToString(ConstPool.C_SQLCD_DATEFORMAT);
                            // The mobile device type on each page request is the only difference
                            // from the PC method.
                            Type.type = ReportDeviceType.MOBILE.ToString();
                            Type.level = ReportLevel.account.ToString();
                            Type.page = _page;


                            var result = _ReportService.sublink(Type, out ct);

                            if (result.Status == ResultStatus.OK && ct != null
                                && ct.sublinkList != null && ct.sublinkList.Count > 0)
                            {
                                // Rows are tagged Mobile.
                                InsertSublink(EDeviceType.Mobile, ct.sublinkList);
                            }
                        }
                        catch (Exception ex)
                        {
                            LogServiceFactory.Instance.Print.Error(ex);
                        }
                    });

                }



            }
            catch (Exception ex)
            {
                LogServiceFactory.Instance.Print.Error(ex);
            }
            finally
            {
                // This finally block counts the sublink mobile step on every exit path.
                MyTools.CountIncrement(ref nowstep);
                oComm.ReportValue(nowstep, totalstep);
            }
        }

        /// <summary>
        /// PC数据下载
        /// </summary>
        public void DownloadSublinkNow_PC()
        {
            try
            {
                if (oAuthHeader == null)
                {
                    return;
                }

                if (oComm.IsCancel || oComm.IsComplate)
                {
                    return;
                }

                ReportService _ReportService = new ReportService(oAuthHeader);

                #region ==========获取蹊径准备下载次数==========

                List<DateTime> lstdt = new List<DateTime>();


                // The current-day sublink count sends both device type and level.
                SublinkNowCountType cnct = new SublinkNowCountType();
                cnct.type = ReportDeviceType.PC.ToString();
                cnct.level = ReportLevel.account.ToString();


                ReportResponse.ReportCountType rct = new ReportResponse.ReportCountType();
                OperationResult rulet = _ReportService.sublinkNowCount(cnct, out rct);
                #endregion

                #region 蹊径即时信息
                // Nothing is fetched unless the count succeeds with at least one page.
                if (rulet.Status == ResultStatus.OK && rct.totalPage > 0)
                {
                    List<int> lpage = new List<int>();
                    for (int p = 1; p <= rct.totalPage; p++)
                    {
                        lpage.Add(p);
                    }

                    // Pages run in parallel; this method does not touch the progress counter.
                    Parallel.ForEach(lpage, _page =>
                    {
                        try
                        {
                            SublinkNowType cnt = new SublinkNowType();
                            // Each page request repeats the level and device type used in the
                            // count.
                            cnt.level = ReportLevel.account.ToString();
                            cnt.type = ReportDeviceType.PC.ToString();
                            cnt.page = _page;

                            ReportResponse.SublinkType rt = new ReportResponse.SublinkType();
                            OperationResult oprt1 = _ReportService.sublinkNow(cnt, out rt);

                            if (oprt1.Status == ResultStatus.OK && rt != null
                                && rt.sublinkList != null && rt.sublinkList.Count > 0)
                            {
                                // Today's sublink items receive the marker date in
                                // GetSublinkRptModel.
                                InsertSublink(EDeviceType.PC, rt.sublinkList);
                            }
                        }
                        catch (Exception ex)
                        {
                            LogServiceFactory.Instance.Print.Error(ex);
                        }
                    });

                }
                #endregion
            }
            catch (Exception ex)
            {
                LogServiceFactory.Instance.Print.Error("DownloadSublinkRptNow_PC", ex);
            }

        }

        /// <summary>
        /// Mobile数据下载
        /// </summary>
        public void DownloadSublinkNow_Mobile()
        {
            try
            {
                if (oAuthHeader == null)
                {
                    return;
                }

                if (oComm.IsCancel || oComm.IsComplate)
                {
                    return;
                }

                ReportService _ReportService = new ReportService(oAuthHeader);

                #region ==========获取蹊径准备下载次数==========

                List<DateTime> lstdt = new List<DateTime>();


                // The mobile variant of the current-day sublink count, matching the PC method in
                // every other respect.
                SublinkNowCountType cnct = new SublinkNowCountType();
                cnct.type = ReportDeviceType.MOBILE.ToString();
                cnct.level = ReportLevel.account.ToString();


                ReportResponse.ReportCountType rct = new ReportResponse.ReportCountType();
                OperationResult rulet = _ReportService.sublinkNowCount(cnct, out rct);
                #endregion

                #region 蹊径即时信息
                if (rulet.Status == ResultStatus.OK && rct.totalPage > 0)
                {
                    List<int> lpage = new List<int>();
                    for (int p = 1; p <= rct.totalPage; p++)
                    {
                        lpage.Add(p);
                    }

                    // Each page catches its own errors, so a failed page does not stop the others.
                    Parallel.ForEach(lpage, _page =>
                    {
                        try
                        {
                            SublinkNowType cnt = new SublinkNowType();
                            cnt.level = ReportLevel.account.ToString();
                            cnt.type = ReportDeviceType.MOBILE.ToString();
                            cnt.page = _page;

                            ReportResponse.SublinkType rt = new ReportResponse.SublinkType();
                            OperationResult oprt1 = _ReportService.sublinkNow(cnt, out rt);

                            if (oprt1.Status == ResultStatus.OK && rt != null
                                && rt.sublinkList != null && rt.sublinkList.Count > 0)
                            {
                                // Rows are tagged Mobile.
                                InsertSublink(EDeviceType.Mobile, rt.sublinkList);
                            }
                        }
                        catch (Exception ex)
                        {
                            LogServiceFactory.Instance.Print.Error(ex);
                        }
                    });

                }
                #endregion
            }
            catch (Exception ex)
            {
                LogServiceFactory.Instance.Print.Error("DownloadSublinkRptNow_Mobile", ex);
            }

        }

        /// <summary>
        /// 增加Sublink
        /// </summary>
        /// <param name="aDeviceType"></param>
        /// <param name="aSublinklst"></param>
        private void InsertSublink(
            EDeviceType aDeviceType
            , List<ReportResponse.SublinkItem> aSublinklst)
        {

            try
            {
                // Returns before any write when the command is cancelled or completed.
                if (oComm.IsCancel || oComm.IsComplate)
                {
                    return;
                }



                // The replace command for the sublink report table is built once per page and
                // rebound for each row.
                DbCommand xcmd = DalFactory.EditorDB.SublinkRpt.GetReplaceCommand(db.Conn);

                foreach (ReportResponse.SublinkItem item in aSublinklst)
                {

                    // Per-row cancel check; rows already written are undone by BeginReport's
                    // rollback.
                    if (oComm.IsCancel || oComm.IsComplate)
                    {
                        return;
                    }


                    // Each sublink item is mapped through GetSublinkRptModel before any parameter
                    // is bound.
                    MSublinkRpt wSublinkRpt_Rpt = GetSublinkRptModel(aDeviceType, item);

                    // A null model from a failed mapping skips the item without marking the batch.
                    if (wSublinkRpt_Rpt != null)
                    {
                        DalFactory.EditorDB.SublinkRpt.SetParameter(xcmd, wSublinkRpt_Rpt);
                        DalFactory.EditorDB.SublinkRpt.ExecuteNonQuery(xcmd);
                    }


                }
            }
            catch (Exception ex)
            {
                // A write failure abandons the rest of the page and forces a rollback of the whole
                // batch.
                insertfailed = true;
                LogServiceFactory.Instance.Print.Error(ex);
            }

        }

        /// <summary>
        /// 构造蹊径报表对象
        /// </summary>
        /// <param name="aDeviceType"></param>
        /// <param name="aSublinkItem"></param>
        /// <returns></returns>
        private MSublinkRpt GetSublinkRptModel(EDeviceType aDeviceType, ReportResponse.SublinkItem aSublinkItem)
        {
            try
            {
                MSublinkRpt wSublinkRpt_Rpt = new MSublinkRpt();
                wSublinkRpt_Rpt.Impression = aSublinkItem.views;
                wSublinkRpt_Rpt.Click = aSublinkItem.clicks;
                wSublinkRpt_Rpt.Cost = aSublinkItem.totalCost;

                // With totalCost 15 over 3 clicks, Cpc is 5; zero clicks or zero cost stores 0.
                if (aSublinkItem.clicks == 0 || aSublinkItem.totalCost == 0)
                    wSublinkRpt_Rpt.Cpc = 0;
                else
                    wSublinkRpt_Rpt.Cpc = aSublinkItem.totalCost / aSublinkItem.clicks;

                // With 3 clicks over 120 views, Ctr is 0.025 thanks to the double cast; zero
                // clicks or zero views stores 0.
                if (aSublinkItem.clicks == 0 || aSublinkItem.views == 0)
                    wSublinkRpt_Rpt.Ctr = 0;
                else
                    wSublinkRpt_Rpt.Ctr = (double)aSublinkItem.clicks / aSublinkItem.views;

                // The device type comes from the calling method, so PC and mobile rows for one
                // sublink differ only here.
                wSublinkRpt_Rpt.DeviceType = aDeviceType;
                wSublinkRpt_Rpt.ID = aSublinkItem.sublinkId;
                wSublinkRpt_Rpt.LastUpdateTime = DateTime.Now;
                wSublinkRpt_Rpt.ReportDate = aSublinkItem.date;

                // Sublink rows dated today take the marker date that DeleteSublinkRptByDate
                // clears.
                if (wSublinkRpt_Rpt.ReportDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
                {
                    wSublinkRpt_Rpt.ReportDate = MyConvert.ToDateTime(ConstPool.C_SQLCD_SYSDATE);
                }

                return wSublinkRpt_Rpt;
            }
            catch (Exception ex)
            {
                // Returns null on failure so that InsertSublink skips the item.
                LogServiceFactory.Instance.Print.Error(ex);
                return null;
            }
        }


        /// <summary>
        /// 删除蹊径报表
        /// </summary>
        /// <returns></returns>
        private void DeleteSublinkRptByDate()
        {
            try
            {
                List<SqlWhere> sqlwhere = new List<SqlWhere>();
                // Deletes only the sublink rows stored under the marker date.
                SqlWhere swhere = DalFactory.EditorDB.SublinkRpt.GetWhereEqual(ESqlConnectionSign.AND, JW_SublinkRpt.ReportDate, MyConvert.ToDateTime(ConstPool.C_SQLCD_SYSDATE));
                sqlwhere.Add(swhere);
                DbCommand cmd = DalFactory.EditorDB.SublinkRpt.GetDeleteCommand(db.Conn, sqlwhere);
                // Runs on the batch connection, so a rollback restores the deleted rows.
                DalFactory.EditorDB.SublinkRpt.ExecuteNonQuery(cmd);
            }
            catch (Exception ex)
            {
                // Logged only; the batch can still commit.
                LogServiceFactory.Instance.Print.Error("事务删除蹊径计划报表异常：", ex);
            }
        }

        #endregion

        #region  ===========并行处理===========

        /// <summary>
        /// 并行删除数据库的历史数据
        /// </summary>
        private void DeleteNowReport()
        {
            try
            {
                #region  创建任务
                // The five deletes run at the same time on the batch connection, one per report
                // table. Each catches its own errors, so one failure does not stop the others.
                Parallel.Invoke(
                    new Action(this.DeleteKeywordRptByDate)
                    , new Action(this.DeleteIdeaRptByDate)
                    , new Action(this.DeleteGroupRptByDate)
                    , new Action(this.DeletePlanRptByDate)
                    , new Action(this.DeleteSublinkRptByDate)
                    );
                #endregion
            }
            catch (Exception ex)
            {
                // Anything that still escapes, such as an AggregateException from Parallel.Invoke,
                // is logged, and BeginReport goes on to the downloads.
                LogServiceFactory.Instance.Print.Error("并行删除数据库的历史数据异常", ex);
            }

        }

        #endregion

        #region  ===========日志记录，获取日志下载时间范围===========

        /// <summary>
        /// 获取下载的时间段集合
        /// </summary>
        /// <param name="aStartdate">开始时间</param>
        /// <param name="aEnddate">结束时间</param>
        /// <param name="aIntervaldays">两个时间间隔天数</param>
        /// <param name="forceDownload">是否强制下载</param>
        /// <returns></returns>
        private Dictionary<DateTime, DateTime> GetUpdateRegion(DateTime aStartdate, DateTime aEnddate, int aIntervaldays, bool forceDownload)
        {
            Dictionary<DateTime, DateTime> drt;
            try
            {
                // The result maps the first day of each run to its last day; BeginReport and
                // Download read it that way.
                drt = new Dictionary<DateTime, DateTime>();

                // forceDownload skips the log check and returns the range as one pair, with the
                // times as given, so every day in it is fetched again.
                if (forceDownload)
                {
                    drt[aStartdate] = aEnddate;

                    return drt;
                }

                List<DateTime> ltmp = new List<DateTime>();

                // Times of day are dropped so that the loop below steps through midnight values,
                // the same form in which BeginReport logs each day.
                DateTime xstartDateTime = new DateTime(aStartdate.Date.Year, aStartdate.Date.Month, aStartdate.Date.Day);
                DateTime xendDateTime = new DateTime(aEnddate.Date.Year, aEnddate.Date.Month, aEnddate.Date.Day);

                DateTime fNow = xstartDateTime;
                // aIntervaldays marks a window of recent days that are fetched whatever the log
                // says. With 0, the value Download passes, fNow is never consulted.
                if (aIntervaldays != 0)
                {
                    // Example: with an interval of 3 and today the 10th, fNow becomes the 7th, and
                    // the 8th to the 10th are kept even if they are logged.
                    fNow = DateTime.Now.Date.AddDays(0 - aIntervaldays);
                    fNow = new DateTime(fNow.Date.Year, fNow.Date.Month, fNow.Date.Day);
                }


                Dictionary<DateTime, DateTime> lkdtmp = new Dictionary<DateTime, DateTime>();

                Dictionary<DateTime, DateTime> unDeDICT = new Dictionary<DateTime, DateTime>();
                List<SqlWhere> sqlwhere = new List<SqlWhere>();
                // Reads the fetch-log rows whose ReportDate lies between the two given values.
                SqlWhere swhere = DalFactory.EditorDB.LogRpt.GetWhereBetweenAnd(ESqlConnectionSign.AND, JW_LogRpt.ReportDate, aStartdate, aEnddate);
                sqlwhere.Add(swhere);


                // This local helper hides the db field; the lookup runs from Download before
                // BeginReport opens its transaction.
                DBHelper db = new DBHelper(oComm.Key);

                var lmrlr = BLL.EditorDB.BLogRpt.GetList(db.Conn, sqlwhere);
                // An empty or null log leaves unDeDICT empty, so every day in the range is kept.
                if (lmrlr != null && lmrlr.Count > 0)
                {
                    foreach (MLogRpt m in lmrlr)
                    {
                        // Logged dates become dictionary keys for a quick check per day; a date
                        // logged twice just overwrites its own entry.
                        unDeDICT[m.ReportDate] = m.ReportDate;
                    }
                }

                // Visits every day from start to end inclusive; an end before the start visits
                // none and returns an empty result.
                for (DateTime sdate = xstartDateTime; sdate <= xendDateTime; sdate = sdate.AddDays(1))
                {
                    DateTime fdate;
                    if (!lkdtmp.TryGetValue(sdate.Date, out fdate))
                    {
                        // Days inside the recent window are kept even if they are logged; all
                        // other days are kept only when the log lacks them.
                        if ((aIntervaldays != 0) && (sdate > fNow))
                        {
                            ltmp.Add(sdate);
                        }
                        else
                        {
                            // A day with a fetch-log row, of any status, counts as already
                            // fetched.
                            if (!unDeDICT.TryGetValue(sdate.Date, out fdate))
                            {
                                ltmp.Add(sdate);
                            }
                        }
                    }
                }

                // Clears the result before it is filled with merged runs.
                drt.Clear();
                // Consecutive kept days are merged into runs. With the 1st to the 7th and the 3rd
                // and 4th logged, the list is 1, 2, 5, 6, 7. The 2nd extends the run from the 1st;
                // the 5th, three days later, closes {1st: 2nd}; the 6th and 7th extend the new run
                // to {5th: 7th}.
                if (ltmp.Count > 0)
                {
                    DateTime bdate = ltmp[0];
                    DateTime edate = ltmp[0];

                    for (int i = 1; i < ltmp.Count; i++)
                    {
                        // A gap of at most one day means the next calendar day, so the current run
                        // continues.
                        if ((ltmp[i] - edate).Days <= 1)
                        {
                            edate = ltmp[i];
                        }
                        else
                        {
                            // A larger gap closes the current run under its first day and starts a
                            // new run at this day.
                            drt[bdate] = edate;
                            bdate = ltmp[i];
                            edate = ltmp[i];
                        }
                    }

                    // The last open run is added after the loop. bdate and edate start equal, so
                    // this always holds for a non-empty list, and a single kept day gives {day:
                    // day}.
                    if (edate >= bdate)
                    {
                        drt[bdate] = edate;
                    }
                }


            }
            catch (Exception ex)
            {
                // On any failure, the error is logged and null is returned; Download checks for
                // null before calling BeginReport.
                LogServiceFactory.Instance.Print.Error(ex);
                drt = null;
            }
            // Returns an empty dictionary when every day is already logged, which Download treats
            // as nothing to download.
            return drt;
        }


        #endregion

    }
}
