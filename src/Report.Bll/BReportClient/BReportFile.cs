/*
 * Reads and writes report-file records in the ReportFile table of whichever database a DBKey
 * opens, through one shared DReportFile object. GetList is the base query: it loads matching rows,
 * then sorts and limits them in memory rather than in SQL. GetReportFile and GetByIndex build on
 * GetList. Add writes a whole record, Update writes selected columns, and DeleteByUid removes a
 * record by FileUuid. Update and DeleteByUid log errors and return false, while the read methods
 * and Add let exceptions reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using Editor.DalSQLite.Basic;
using Editor.Domain.Common;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Report.Bll.BReportFactory;
using Report.Model.CommEnum;
using Report.Model.Common;
using Report.Model.Log;
using Report.Model.MReportClient;

namespace Report.Bll.BReportClient
{
    /// <summary>
    /// 报告文件表
    /// </summary>
    public class DReportFile : DBasic
    {
        public override string TableName
        {
            get { return "ReportFile"; }
        }
    }

    /// <summary>
    /// 账户的报告文件列表（R_ReportFile 库）
    /// </summary>
    public static class BReportFile
    {
        private static readonly DReportFile mDal = new DReportFile();

        /// <summary>
        /// 符合条件的报告文件；aFilter 为 null 时返回全部。
        /// 条件：账户（非 0 时）、设备与报告类型（All 为不限）、报告日期范围与条件日期范围有交集（条件日期未设时不限）
        /// </summary>
        public static List<MReportFile> GetReportFile(DBKey aKey, ReportFileFilter aFilter)
        {
            // Every row is loaded before filtering, so the cost grows with the whole table
            // regardless of the filter.
            List<MReportFile> lList = GetList(aKey, null, null, null);
            if (aFilter == null)
            {
                return lList;
            }
            // The date test is an overlap on calendar days with times dropped. A file spanning
            // days 3 to 10 matches a filter of days 8 to 20 because 10 ≥ 8 and 3 ≤ 20.
            return lList.Where(f => (aFilter.AccountId == 0 || f.AccountID == aFilter.AccountId)
                && (aFilter.DeviceType == DeviceType.All || f.DeviceType == aFilter.DeviceType)
                && (aFilter.ReportType == ReportCatagory.All || f.ReportType == aFilter.ReportType)
                && (aFilter.StartDate == default(DateTime) || f.EndDate.Date >= aFilter.StartDate.Date)
                && (aFilter.EndDate == default(DateTime) || f.StartDate.Date <= aFilter.EndDate.Date)).ToList();
        }

        /// <summary>
        /// 按条件查询，新生成的在前；aOrderBy 为属性名时按它升序；aLimit 为至多返回的条数
        /// </summary>
        public static List<MReportFile> GetList(DBKey aKey, List<SqlWhere> aWheres, string aOrderBy, int? aLimit)
        {
            List<MReportFile> lList;
            using (DbConnection lConn = BLLFactory.DBManager.DbCon.GetConn(aKey))
            {
                lList = mDal.GetList<MReportFile>(lConn, aWheres);
            }
            IEnumerable<MReportFile> lSorted = lList.OrderByDescending(f => f.CreateTime);
            // A null or unknown property name keeps the CreateTime order, and GetProperty matches
            // names case-sensitively.
            System.Reflection.PropertyInfo lOrder = aOrderBy == null ? null : typeof(MReportFile).GetProperty(aOrderBy);
            if (lOrder != null)
            {
                // A named order replaces the default entirely: it is ascending with no tie-break,
                // and the values compare as boxed objects, so the property type must be
                // comparable.
                lSorted = lList.OrderBy(f => lOrder.GetValue(f));
            }
            // The limit applies after sorting, so Take keeps the first aLimit records in the
            // chosen order, and a limit of 0 yields an empty list.
            return (aLimit.HasValue ? lSorted.Take(aLimit.Value) : lSorted).ToList();
        }

        /// <summary>
        /// 按 FileUuid 取一个文件，没有时为 null
        /// </summary>
        public static MReportFile GetByIndex(DBKey aKey, string aFileUuid)
        {
            // If several rows share a FileUuid, the one with the newest CreateTime is returned,
            // because GetList sorts before FirstOrDefault.
            return GetList(aKey, new List<SqlWhere> { mDal.GetWhereEqual(ESqlConnectionSign.AND, "FileUuid", aFileUuid) }, null, null).FirstOrDefault();
        }

        /// <summary>
        /// 新增或替换一个文件
        /// </summary>
        public static void Add(DBKey aKey, MReportFile aFile)
        {
            using (DbConnection lConn = BLLFactory.DBManager.DbCon.GetConn(aKey))
            using (DbCommand cmd = mDal.GetReplaceCommand(lConn))
            {
                mDal.SetParameter(cmd, aFile);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 对每一行，只把 aColumns 列写入条件匹配的文件
        /// </summary>
        public static bool Update(DBKey aKey, List<SqlWhere> aWheres, List<MReportFile> aRows, string[] aColumns)
        {
            try
            {
                using (DbConnection lConn = BLLFactory.DBManager.DbCon.GetConn(aKey))
                {
                    int lCount = 0;
                    foreach (MReportFile lRow in aRows)
                    {
                        // Each row gets its own command but the same aWheres, so all rows target
                        // the same matching records and the last row's values are what remain.
                        using (DbCommand cmd = mDal.GetUpdateCommand(lConn, aWheres, aColumns))
                        {
                            foreach (string lColumn in aColumns)
                            {
                                // Values are read by property name, so each entry in aColumns must
                                // exactly name an MReportFile property; otherwise GetProperty
                                // returns null and the call throws into the catch below.
                                mDal.SetParameter(cmd, lColumn, typeof(MReportFile).GetProperty(lColumn).GetValue(lRow));
                            }
                            lCount += cmd.ExecuteNonQuery();
                        }
                    }
                    // The result is true when any record changed across all rows, so an empty
                    // aRows returns false.
                    return lCount > 0;
                }
            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error("更新报告文件错误", ex);
                return false;
            }
        }

        /// <summary>
        /// 删除一个文件的记录；没有该文件时返回 false
        /// </summary>
        public static bool DeleteByUid(DBKey aKey, string aFileUuid)
        {
            try
            {
                using (DbConnection lConn = BLLFactory.DBManager.DbCon.GetConn(aKey))
                using (DbCommand cmd = mDal.GetDeleteCommand(lConn, new List<SqlWhere> { mDal.GetWhereEqual(ESqlConnectionSign.AND, "FileUuid", aFileUuid) }))
                {
                    // Only the database record is removed; nothing here touches a file on disk.
                    return cmd.ExecuteNonQuery() > 0;
                }
            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error("删除报告文件错误", ex);
                return false;
            }
        }
    }
}
