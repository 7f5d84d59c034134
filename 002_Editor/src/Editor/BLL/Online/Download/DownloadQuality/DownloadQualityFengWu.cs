/*
 * Pulls the status of each ad item under a set of plans from FengWuService.getInfoByCondition,
 * page by page, and writes each item's online status and cause into one of six local tables. The
 * constructor only stores the task, the main connection, the plan ID list and the progress
 * callback, so Download must be called afterwards to do any work. Download removes duplicate plan
 * IDs, splits them into groups and runs the groups in parallel; the plans inside one group are
 * handled one after another. All groups share one service instance, six lazily built update
 * commands bound to mMainConn, the two progress totals and a single result flag. Writing, counting
 * and reporting each page happen under a lock on mMainConn. ConvertOnlineStatus maps the service's
 * status strings to EOnlineStatus values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Data.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.Common.Download;
using Editor.Domain.CommEnum;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Editor.Domain.Config;
using Editor.DalInterface.Basic;
using Pro.Common;
using Pro.Launcher.Log;
using Editor.BLL.Factory;
using Pro.QH360API;
using Pro.QH360API.Services;
using Pro.QH360API.Model.Request;
using Pro.QH360API.Model.Response;
using Pro.QH360API.Common;

namespace Editor.BLL.Online.Download.DownloadQuality
{
    /// <summary>
    /// 下载-效果数据
    /// </summary>
    public class DownloadQualityFengWu
    {
        #region 字段及属性

        /// <summary>
        /// 任务实体
        /// </summary>
        private TaskCommand mCommand = null;

        /// <summary>
        /// 选择的下载实体
        /// </summary>
        private DownloadSelectInfo mSelectInfo = null;

        /// <summary>
        /// 进度回调
        /// </summary>
        private Action<double, double> mCallback = null;

        /// <summary>
        /// 主数据库链接
        /// </summary>
        DbConnection mMainConn = null;

        /// <summary>
        /// 计划列表
        /// </summary>
        private List<long> mFengWuPlanList = null;

        /// <summary>
        /// 风舞服务
        /// </summary>
        FengWuService mFengWuService = null;

        /// <summary>
        /// 计划总数量
        /// </summary>
        private double mPlanAllData = 0;

        /// <summary>
        /// 当前计划下载量
        /// </summary>
        private double mPlanDownloadData = 0;

        #endregion

        #region 构造方法

        /// <summary>
        /// 构造-下载-效果数据
        /// </summary>
        /// <param name="aCommand">任务基本参数</param>
        /// <param name="aSelectInfo">选择的下载实体</param>
        /// <param name="aCallback">进度回调</param>
        internal DownloadQualityFengWu(
            TaskCommand aCommand,
            DbConnection aConn,
            DownloadSelectInfo aSelectInfo,
            List<long> aFengWuPlanList,
            Action<double, double> aCallback
            )
        {
            // The constructor only assigns fields and checks nothing; a null or empty plan list is
            // accepted here and later makes Download return true without contacting the service.
            try
            {
                //变量赋值
                mCommand = aCommand;
                // The callback may be null, and Download checks for that before each call, so a
                // caller that does not want progress can pass null.
                mCallback = aCallback;
                // This connection has two jobs: every cached update command is built on it, and it
                // is the lock object that keeps parallel groups from writing or counting at the
                // same time.
                mMainConn = aConn;
                mSelectInfo = aSelectInfo;
                // Only the reference is stored, and Download reads this list once into its own
                // copy before starting, so later changes to the caller's list do not affect a
                // running download.
                mFengWuPlanList = aFengWuPlanList;
            }
            catch (Exception ex)
            {
                // Failures are logged and not rethrown, so the object can still be built with some
                // fields left null.
                LogHelper.Instance.Print.Error(ex);
            }
        }

        #endregion

        #region 下载

        /// <summary>
        /// 下载
        /// </summary>
        /// <returns></returns>
        public bool Download()
        {
            // The result is false on cancel, on a missing auth header, on any failed page request
            // or on an exception, and true when there are no plans or every page of every plan was
            // processed; a false result can still leave some rows already updated.
            try
            {
                //任务取消时返回
                if (this.mCommand.IsCancel) return false;
                //判定当前是否需要下载
                if (this.mFengWuPlanList == null || this.mFengWuPlanList.Count == 0) return true;
                // The auth header is looked up by the task's key; a null header means no request
                // can be made, so the method returns false before creating the service.
                APIAuthHeader mAuthHeader = AuthHeaderFactory.GetAuthHeaderByID(mCommand.Key.Key);
                //开启风舞服务
                if (mAuthHeader == null) return false;
                // One service instance is created per call and used by all parallel groups.
                mFengWuService = new FengWuService(mAuthHeader);
                //计划集合
                List<long> tPlanIDList = new List<long>();
                // The plan IDs are copied into a new list so the following Distinct does not
                // change the caller's list.
                foreach (long tPlanID in mFengWuPlanList)
                {
                    tPlanIDList.Add(tPlanID);
                }
                // Duplicates are removed so a plan is neither fetched nor counted twice, e.g. [5,
                // 7, 5] becomes [5, 7]; the list is then split with
                // OnlineConfig.FengWuDownloadThreadCount and each group runs as one
                // Parallel.ForEach body.
                tPlanIDList = tPlanIDList.Distinct().ToList();
                //下载结果
                bool downloadResult = true;
                //线程执行
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByGroup(tPlanIDList, OnlineConfig.FengWuDownloadThreadCount), (PlanList) =>
                {
                    // Each group catches its own exceptions, logs them and clears the shared
                    // result flag, so one failing group does not throw out of Parallel.ForEach.
                    try
                    {
                        //任务取消时返回
                        if (this.mCommand.IsCancel)
                        {
                            // downloadResult starts true and is only ever set to false, so a
                            // cancel or failure in any group makes the whole call return false,
                            // and the other groups stop at their next check.
                            downloadResult = false;
                            return;
                        }
                        //计划下载
                        foreach (long tPlanID in PlanList)
                        {
                            //任务取消时返回
                            if (this.mCommand.IsCancel)
                            {
                                // This check runs before each plan, so a cancel stops the group
                                // between plans and the remaining plans are not requested.
                                downloadResult = false;
                                return;
                            }
                            //当前下载失败时
                            if (!downloadResult) return;
                            //开启循环
                            int maxpage = 1;
                            // maxpage starts at 1 so the first page is always requested; the real
                            // page count is known only after that first response.
                            int ipage = 1;
                            //分页容量
                            int pageSize = 200;
                            // A count of 0 means no total has been seen yet for this plan, so the
                            // first non-zero total from the service triggers the page calculation
                            // below.
                            int fengwuCount = 0;
                            // Pages are requested in order, 1 to maxpage, and maxpage can change
                            // while the loop runs if the service reports a different total.
                            while (ipage <= maxpage)
                            {
                                //任务取消时返回
                                if (this.mCommand.IsCancel)
                                {
                                    // This cancel check runs before each page request, so a cancel
                                    // can stop partway through a plan, after earlier pages were
                                    // already written.
                                    downloadResult = false;
                                    return;
                                }
                                //当前下载失败时
                                if (!downloadResult) return;
                                //风舞下载参数
                                Pro.QH360API.Model.Request.FengWuRequest.GetInfoByConditionType tGetInfoByConditionTypeRequest = new Pro.QH360API.Model.Request.FengWuRequest.GetInfoByConditionType();
                                // Each request asks for one page of one plan; groupId, adType,
                                // status and includingAuto are sent with the same fixed values for
                                // every request.
                                tGetInfoByConditionTypeRequest.campaignId = tPlanID;
                                tGetInfoByConditionTypeRequest.groupId = 0;
                                tGetInfoByConditionTypeRequest.adType = "";
                                tGetInfoByConditionTypeRequest.status = "";
                                tGetInfoByConditionTypeRequest.includingAuto = 0;
                                // Page numbers start at 1 and go up by one after each page has
                                // been processed.
                                tGetInfoByConditionTypeRequest.page = ipage;
                                tGetInfoByConditionTypeRequest.pageSize = pageSize;
                                //处理结果
                                Pro.QH360API.Model.Response.FengWuResponse.GetInfoByConditionType tGetInfoByConditionType = null;
                                //获取风舞推广信息
                                var tAPIResult = new APIResult();
                                // OnlineConfig.FengWuDownloadTryCount is passed through to the
                                // service call, and the parsed page is returned through the ref
                                // argument.
                                tAPIResult = mFengWuService.getInfoByCondition(tGetInfoByConditionTypeRequest, OnlineConfig.FengWuDownloadTryCount, ref tGetInfoByConditionType);
                                // A null result or any non-success status ends this group and
                                // marks the whole download failed; rows written from earlier pages
                                // are not rolled back.
                                if (tAPIResult == null || (tAPIResult.Status != ResultStatus.Success))
                                {
                                    downloadResult = false;
                                    return;
                                }
                                // Groups run in parallel and share the update commands and progress totals, so
                                // one page is written, counted and reported at a time.
                                lock (this.mMainConn)
                                {
                                // A successful call that returns no body writes nothing, yet the
                                // page number still advances and progress is still reported.
                                if (tGetInfoByConditionType != null)
                                {
                                    //判定总数据量是否不想等
                                    if (fengwuCount != tGetInfoByConditionType.fengwuCount)
                                    {
                                        // The reported total is added to the shared overall total
                                        // each time it differs from the last value seen for this
                                        // plan, so a total that changes between pages is added
                                        // again on top of the earlier one.
                                        this.mPlanAllData += tGetInfoByConditionType.fengwuCount;
                                        //重新设定分页参数
                                        if (tGetInfoByConditionType.fengwuCount < pageSize)
                                        {
                                            // A total smaller than one page needs exactly one
                                            // page, e.g. 150 items with pageSize 200 gives maxpage
                                            // 1; a total of 0 also gives 1.
                                            maxpage = 1;
                                        }
                                        else
                                        {
                                            // This is a ceiling division: 450 items give 450 / 200
                                            // = 2 with remainder 50, so 3 pages, while 400 items
                                            // give exactly 2.
                                            int iMaxPage = tGetInfoByConditionType.fengwuCount / pageSize;
                                            if ((tGetInfoByConditionType.fengwuCount % pageSize) != 0) iMaxPage += 1;
                                            maxpage = iMaxPage;
                                        }
                                        // The total is remembered so that later pages reporting
                                        // the same total neither add it again nor recalculate
                                        // maxpage.
                                        fengwuCount = tGetInfoByConditionType.fengwuCount;
                                    }
                                    //入库
                                    if (tGetInfoByConditionType.fengwuList != null && tGetInfoByConditionType.fengwuList.Count > 0)
                                    {
                                        // Each item in the page is routed to a table by its
                                        // adType, and its ID selects the row to update.
                                        foreach (Pro.QH360API.Model.Response.FengWuResponse.FengWuType tFengWu in tGetInfoByConditionType.fengwuList)
                                        {
                                            // Items with an empty or null adType are skipped
                                            // before the counter, so they never add to
                                            // mPlanDownloadData.
                                            if (string.IsNullOrEmpty(tFengWu.adType)) continue;
                                            DbCommand tCommand = null;
                                            // The type is lowercased, so e.g. "Windows" matches
                                            // "windows"; a type matching no case writes nothing,
                                            // but it is still counted as downloaded below.
                                            switch (tFengWu.adType.ToLower())
                                            {
                                                //推广列表(全计划)
                                                case "windows":
                                                    // The update command is built once, on first use,
                                                    // and then reused for every later item of this type;
                                                    // this happens inside the lock, so only one thread
                                                    // creates it.
                                                    if (mWindowsUpdateCommand == null)
                                                    {
                                                        var ParameterWhere = new List<SqlWhere>();
                                                        // The ID condition uses a placeholder value of 0
                                                        // that is replaced by SetParameter before each
                                                        // execution, and only OnlineStatus and Cause are
                                                        // listed as the columns to update.
                                                        var TParameterWhere = Editor.BLL.Factory.DalFactory.EditorDB.Windows.GetWhereEqual(
                                ESqlConnectionSign.And,
                                MWindows.cID,
                                0L);
                                                        ParameterWhere.Add(TParameterWhere);
                                                        string[] pRefreshWhere = new string[] { MWindows.cOnlineStatus, MWindows.cCause };
                                                        this.mWindowsUpdateCommand = DalFactory.EditorDB.Windows.GetUpdateCommand(this.mMainConn, ParameterWhere, pRefreshWhere);
                                                    }
                                                    tCommand = this.mWindowsUpdateCommand;
                                                    MWindows tWindows = new MWindows();
                                                    tWindows.ID = tFengWu.id;
                                                    tWindows.OnlineStatus = ConvertOnlineStatus(tFengWu.status);
                                                    // The entity is filled only to carry the values into
                                                    // the three SetParameter calls; the row with the
                                                    // matching ID is then updated immediately on the
                                                    // main connection.
                                                    tWindows.Cause = tFengWu.cause;
                                                    ((IBasic)DalFactory.EditorDB.Windows).SetParameter(tCommand, MWindows.cID, tWindows.ID);
                                                    ((IBasic)DalFactory.EditorDB.Windows).SetParameter(tCommand, MWindows.cOnlineStatus, (int)tWindows.OnlineStatus);
                                                    ((IBasic)DalFactory.EditorDB.Windows).SetParameter(tCommand, MWindows.cCause, tWindows.Cause);
                                                    ((IBasic)DalFactory.EditorDB.Windows).ExecuteNonQuery(tCommand);
                                                    // The other five cases below follow this same
                                                    // pattern, each with its own cached command and
                                                    // table.
                                                    break;
                                                //推广管家(全计划)
                                                case "guides":
                                                    // The guides command is built lazily like the
                                                    // windows one, with an ID placeholder and
                                                    // OnlineStatus and Cause as the updated columns.
                                                    if (mGuidesUpdateCommand == null)
                                                    {
                                                        var ParameterWhere = new List<SqlWhere>();
                                                        var TParameterWhere = Editor.BLL.Factory.DalFactory.EditorDB.Guides.GetWhereEqual(
                                ESqlConnectionSign.And,
                                MGuides.cID,
                                0L);
                                                        ParameterWhere.Add(TParameterWhere);
                                                        string[] pRefreshWhere = new string[] { MGuides.cOnlineStatus, MGuides.cCause };
                                                        this.mGuidesUpdateCommand = DalFactory.EditorDB.Guides.GetUpdateCommand(this.mMainConn, ParameterWhere, pRefreshWhere);
                                                    }
                                                    // The cached command's parameters are overwritten
                                                    // for each item, which is only correct because the
                                                    // lock keeps two threads from using it at once.
                                                    tCommand = this.mGuidesUpdateCommand;
                                                    MGuides tGuides = new MGuides();
                                                    tGuides.ID = tFengWu.id;
                                                    tGuides.OnlineStatus = ConvertOnlineStatus(tFengWu.status);
                                                    tGuides.Cause = tFengWu.cause;
                                                    ((IBasic)DalFactory.EditorDB.Guides).SetParameter(tCommand, MGuides.cID, tGuides.ID);
                                                    ((IBasic)DalFactory.EditorDB.Guides).SetParameter(tCommand, MGuides.cOnlineStatus, (int)tGuides.OnlineStatus);
                                                    ((IBasic)DalFactory.EditorDB.Guides).SetParameter(tCommand, MGuides.cCause, tGuides.Cause);
                                                    ((IBasic)DalFactory.EditorDB.Guides).ExecuteNonQuery(tCommand);
                                                    break;
                                                //推广列表(个人计划)
                                                case "lists":
                                                    // Built once for lists items, bound to mMainConn and
                                                    // updating OnlineStatus and Cause by ID.
                                                    if (mListsUpdateCommand == null)
                                                    {
                                                        var ParameterWhere = new List<SqlWhere>();
                                                        var TParameterWhere = Editor.BLL.Factory.DalFactory.EditorDB.Lists.GetWhereEqual(
                                ESqlConnectionSign.And,
                                MLists.cID,
                                0L);
                                                        ParameterWhere.Add(TParameterWhere);
                                                        string[] pRefreshWhere = new string[] { MLists.cOnlineStatus, MLists.cCause };
                                                        this.mListsUpdateCommand = DalFactory.EditorDB.Lists.GetUpdateCommand(this.mMainConn, ParameterWhere, pRefreshWhere);
                                                    }
                                                    // The status string goes through ConvertOnlineStatus
                                                    // and is stored as its integer value, and the cause
                                                    // is written as received.
                                                    tCommand = this.mListsUpdateCommand;
                                                    MLists tLists = new MLists();
                                                    tLists.ID = tFengWu.id;
                                                    tLists.OnlineStatus = ConvertOnlineStatus(tFengWu.status);
                                                    tLists.Cause = tFengWu.cause;
                                                    ((IBasic)DalFactory.EditorDB.Lists).SetParameter(tCommand, MLists.cID, tLists.ID);
                                                    ((IBasic)DalFactory.EditorDB.Lists).SetParameter(tCommand, MLists.cOnlineStatus, (int)tLists.OnlineStatus);
                                                    ((IBasic)DalFactory.EditorDB.Lists).SetParameter(tCommand, MLists.cCause, tLists.Cause);
                                                    ((IBasic)DalFactory.EditorDB.Lists).ExecuteNonQuery(tCommand);
                                                    break;
                                                //推广普通链接（个人计划）
                                                case "links":
                                                    // Built once for links items, with the same ID
                                                    // condition and the same two updated columns.
                                                    if (mLinksUpdateCommand == null)
                                                    {
                                                        var ParameterWhere = new List<SqlWhere>();
                                                        var TParameterWhere = Editor.BLL.Factory.DalFactory.EditorDB.Links.GetWhereEqual(
                                ESqlConnectionSign.And,
                                MLinks.cID,
                                0L);
                                                        ParameterWhere.Add(TParameterWhere);
                                                        string[] pRefreshWhere = new string[] { MLinks.cOnlineStatus, MLinks.cCause };
                                                        this.mLinksUpdateCommand = DalFactory.EditorDB.Links.GetUpdateCommand(this.mMainConn, ParameterWhere, pRefreshWhere);
                                                    }
                                                    tCommand = this.mLinksUpdateCommand;
                                                    MLinks tLinks = new MLinks();
                                                    tLinks.ID = tFengWu.id;
                                                    tLinks.OnlineStatus = ConvertOnlineStatus(tFengWu.status);
                                                    tLinks.Cause = tFengWu.cause;
                                                    ((IBasic)DalFactory.EditorDB.Links).SetParameter(tCommand, MLinks.cID, tLinks.ID);
                                                    ((IBasic)DalFactory.EditorDB.Links).SetParameter(tCommand, MLinks.cOnlineStatus, (int)tLinks.OnlineStatus);
                                                    ((IBasic)DalFactory.EditorDB.Links).SetParameter(tCommand, MLinks.cCause, tLinks.Cause);
                                                    ((IBasic)DalFactory.EditorDB.Links).ExecuteNonQuery(tCommand);
                                                    break;
                                                //推广短链接（个人计划）
                                                case "shortguides":
                                                    // Built once for shortguides items, with the same
                                                    // shape as the other update commands.
                                                    if (mShortGuidesUpdateCommand == null)
                                                    {
                                                        var ParameterWhere = new List<SqlWhere>();
                                                        var TParameterWhere = Editor.BLL.Factory.DalFactory.EditorDB.ShortGuides.GetWhereEqual(
                                ESqlConnectionSign.And,
                                MShortGuides.cID,
                                0L);
                                                        ParameterWhere.Add(TParameterWhere);
                                                        string[] pRefreshWhere = new string[] { MShortGuides.cOnlineStatus, MShortGuides.cCause };
                                                        this.mShortGuidesUpdateCommand = DalFactory.EditorDB.ShortGuides.GetUpdateCommand(this.mMainConn, ParameterWhere, pRefreshWhere);
                                                    }
                                                    tCommand = this.mShortGuidesUpdateCommand;
                                                    MShortGuides tShortGuides = new MShortGuides();
                                                    tShortGuides.ID = tFengWu.id;
                                                    tShortGuides.OnlineStatus = ConvertOnlineStatus(tFengWu.status);
                                                    tShortGuides.Cause = tFengWu.cause;
                                                    ((IBasic)DalFactory.EditorDB.ShortGuides).SetParameter(tCommand, MShortGuides.cID, tShortGuides.ID);
                                                    ((IBasic)DalFactory.EditorDB.ShortGuides).SetParameter(tCommand, MShortGuides.cOnlineStatus, (int)tShortGuides.OnlineStatus);
                                                    ((IBasic)DalFactory.EditorDB.ShortGuides).SetParameter(tCommand, MShortGuides.cCause, tShortGuides.Cause);
                                                    ((IBasic)DalFactory.EditorDB.ShortGuides).ExecuteNonQuery(tCommand);
                                                    break;
                                                //PC-推广短链接（个人计划）
                                                case "pc_sublinks":
                                                    // Built once for pc_sublinks items, which are
                                                    // written to the PCShortSublinks table.
                                                    if (mPCShortSublinksUpdateCommand == null)
                                                    {
                                                        var ParameterWhere = new List<SqlWhere>();
                                                        var TParameterWhere = Editor.BLL.Factory.DalFactory.EditorDB.PCShortSublinks.GetWhereEqual(
                                ESqlConnectionSign.And,
                                MPCShortSublinks.cID,
                                0L);
                                                        ParameterWhere.Add(TParameterWhere);
                                                        string[] pRefreshWhere = new string[] { MPCShortSublinks.cOnlineStatus, MPCShortSublinks.cCause };
                                                        this.mPCShortSublinksUpdateCommand = DalFactory.EditorDB.PCShortSublinks.GetUpdateCommand(this.mMainConn, ParameterWhere, pRefreshWhere);
                                                    }
                                                    tCommand = this.mPCShortSublinksUpdateCommand;
                                                    MPCShortSublinks tPCShortSublinks = new MPCShortSublinks();
                                                    tPCShortSublinks.ID = tFengWu.id;
                                                    tPCShortSublinks.OnlineStatus = ConvertOnlineStatus(tFengWu.status);
                                                    tPCShortSublinks.Cause = tFengWu.cause;
                                                    ((IBasic)DalFactory.EditorDB.PCShortSublinks).SetParameter(tCommand, MPCShortSublinks.cID, tPCShortSublinks.ID);
                                                    ((IBasic)DalFactory.EditorDB.PCShortSublinks).SetParameter(tCommand, MPCShortSublinks.cOnlineStatus, (int)tPCShortSublinks.OnlineStatus);
                                                    ((IBasic)DalFactory.EditorDB.PCShortSublinks).SetParameter(tCommand, MPCShortSublinks.cCause, tPCShortSublinks.Cause);
                                                    ((IBasic)DalFactory.EditorDB.PCShortSublinks).ExecuteNonQuery(tCommand);
                                                    // After the switch, the downloaded counter goes up
                                                    // once for every item with a non-empty adType,
                                                    // whether or not a row was written.
                                                    break;
                                            }
                                            //当前数据量
                                            this.mPlanDownloadData += 1;
                                        }
                                    }
                                }
                                //当前分页
                                ipage += 1;
                                //此处为主线程调用部分
                                if (mCallback != null)
                                {
                                    // Progress is reported once per page, inside the lock, as
                                    // (items processed, total so far); because totals from later
                                    // plans are added as they arrive, the ratio can fall between
                                    // calls, e.g. 200 of 200 and then 200 of 650.
                                    mCallback(this.mPlanDownloadData, this.mPlanAllData);
                                }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // This catch covers the whole group, so an error at any point abandons the
                        // group's remaining plans and pages.
                        LogHelper.Instance.Print.Error(ex);
                        downloadResult = false;
                    }
                });
                //返回当前任务结果
                return downloadResult;
            }
            catch (Exception ex)
            {
                LogHelper.Instance.Print.Error(ex);
            }
            // This line is reached only when the outer try throws, e.g. during the auth lookup or
            // if Parallel.ForEach itself throws.
            return false;
        }

        /// <summary>
        /// 风舞状态转换
        /// </summary>
        /// <param name="aOnlineStatus"></param>
        /// <returns></returns>
        private EOnlineStatus ConvertOnlineStatus(string aOnlineStatus)
        {
            // Matching is exact and case-sensitive, unlike the lowercased adType; a null string
            // also goes to the default branch.
            switch (aOnlineStatus)
            {
                case "active":
                    return EOnlineStatus.fw_active;
                case "apd_active":
                    return EOnlineStatus.fw_apd_active;
                case "inactive":
                    return EOnlineStatus.fw_inactive;
                case "pause":
                    return EOnlineStatus.fw_pause;
                case "status_unreadable":
                    // Only "status_unreadable" maps to the unknown status; any other unlisted
                    // string goes to the default branch below.
                    return EOnlineStatus.fw_unknown;
                default:
                    // Unrecognized or null status strings are stored as active, the same as
                    // "active", so they cannot be told apart from truly active items afterwards.
                    return EOnlineStatus.fw_active;
            }
        }

        #region 主数据库命令

        //修改-推广列表(全计划)
        DbCommand mWindowsUpdateCommand = null;
        //修改-推广管家(全计划)
        DbCommand mGuidesUpdateCommand = null;
        //修改-推广列表(个人计划)
        DbCommand mListsUpdateCommand = null;
        //修改-推广普通链接（个人计划）
        DbCommand mLinksUpdateCommand = null;
        //修改-推广短链接（个人计划）
        DbCommand mShortGuidesUpdateCommand = null;
        //修改-PC-推广短链接（个人计划）
        DbCommand mPCShortSublinksUpdateCommand = null;

        #endregion

        #endregion
    }
}
