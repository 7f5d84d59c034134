/*
 * Maps each report row type to a table-specific DReport, opens report connections with a busy
 * timeout, and builds the SQL that reads and rewrites report rows. DReport takes its column list
 * from T's writable properties, so the model and the table must use the same names. Reads
 * aggregate: figure columns are summed, other columns take MAX, and rows are grouped by the key
 * columns, plus the date when per-day rows are wanted. Writes work by date range: Replace deletes
 * every row in the range and inserts the given rows in one transaction.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;
using System.Reflection;
using Editor.DalSQLite.Basic;
using Editor.Domain.Common;
using Editor.Domain.SQL.Model;
using Report.Model.CommEnum;
using Report.Model.Common;
using Report.Model.ReportDB;

namespace Report.Bll.BReportFactory
{
    /// <summary>
    /// 报表库的连接与各报表表的数据访问
    /// </summary>
    public static class BLLFactory
    {
        /// <summary>
        /// Callers dispose each connection that its DbCon returns, as BReportFile does with using
        /// blocks.
        /// </summary>
        public static readonly ReportDBManager DBManager = new ReportDBManager();
        /// <summary>
        /// Each field pairs a row type with its table and key columns. The first key is the column
        /// that ID filters match against.
        /// </summary>
        public static readonly DReport<MAccountRpt> AccountRpt = new DReport<MAccountRpt>("RptAccount", "AccountID");
        public static readonly DReport<MPlan> Plan = new DReport<MPlan>("RptPlan", "CampaignID");
        public static readonly DReport<MGroup> Group = new DReport<MGroup>("RptGroup", "GroupID");
        public static readonly DReport<MKeyword> Keyword = new DReport<MKeyword>("RptKeyword", "KeywordID");
        public static readonly DReport<MIdeaRpt> IdeaRpt = new DReport<MIdeaRpt>("RptCreative", "CreativeID");
        public static readonly DReport<MSublinkRpt> SublinkRpt = new DReport<MSublinkRpt>("RptSublink", "SublinkID");
        public static readonly DReport<MFengwuRpt> FengwuRpt = new DReport<MFengwuRpt>("RptFengwu", "FengwuID");
        /// <summary>
        /// Query-word rows are keyed by keyword and query text together, so grouping keeps each
        /// search term separate under its keyword.
        /// </summary>
        public static readonly DReport<MSingleQueryword> SingleQueryword = new DReport<MSingleQueryword>("RptQueryword", "KeywordID", "Queryword");
        public static readonly DReport<MInvalidClick> InvalidClick = new DReport<MInvalidClick>("RptInvalidClick", "CampaignID");
        public static readonly DReport<MAccountRegion> AccountRegion = new DReport<MAccountRegion>("RptRegion", "RegionID");
        public static readonly DReport<MCityReport> CityReport = new DReport<MCityReport>("RptCity", "CityID");

        /// <summary>
        /// 报表行类型对应的表
        /// </summary>
        public static DReport<T> For<T>() where T : MReportBase, new()
        {
            // Scans the public static fields on every call and returns the first value that is a
            // DReport<T>. A row type without a field makes First throw InvalidOperationException.
            // DBManager is skipped because it is not a DReport.
            return typeof(BLLFactory).GetFields().Select(f => f.GetValue(null)).OfType<DReport<T>>().First();
        }
    }

    public class ReportDBManager
    {
        public readonly ReportDbCon DbCon = new ReportDbCon();
    }

    public class ReportDbCon
    {
        /// <summary>
        /// 打开账户的库（报表的各个键为同一个报表库）；并行的下载在写锁上等待而不是失败
        /// </summary>
        public DbConnection GetConn(DBKey aKey)
        {
            SQLiteConnection lConn = DBConnect.Open(aKey);
            using (DbCommand cmd = lConn.CreateCommand())
            {
                // 30000 ms lets SQLite keep retrying a locked database for up to 30 seconds before
                // reporting busy, so another connection's write delays this one instead of failing
                // it.
                cmd.CommandText = "PRAGMA busy_timeout=30000";
                cmd.ExecuteNonQuery();
            }
            return lConn;
        }
    }

    /// <summary>
    /// 一种报表的表：按日期、设备与对象 ID 查询（单日按天一行，否则整个范围汇总为一行），按日期范围替换
    /// </summary>
    public class DReport<T> : DBasic where T : MReportBase, new()
    {
        /// <summary>
        /// Only these four columns are summed in aggregates, and a figure appears only if T has
        /// that property. Every other column, including IDs and names, takes MAX.
        /// </summary>
        private static readonly string[] mFigures = { "Views", "Clicks", "Cost", "InvalidClicks" };
        private readonly string mTable;
        /// <summary>
        /// The key columns form the GROUP BY, giving one output row per object, or per object and
        /// day in single-day mode.
        /// </summary>
        private readonly string[] mKeys;

        /// <param name="aKeys">标识一个对象的列，第一列为导出所带 ID 的列</param>
        public DReport(string aTable, params string[] aKeys)
        {
            mTable = aTable;
            mKeys = aKeys;
        }

        public override string TableName
        {
            get { return mTable; }
        }

        /// <summary>
        /// 表的列：T 的可写属性
        /// </summary>
        private static IEnumerable<string> Columns
        {
            // The columns are reflected again on every use. Read-only properties are left out, so
            // computed values are never selected or inserted.
            get { return typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.CanWrite).Select(p => p.Name); }
        }

        #region 查询

        public DbCommand GetSelectSingleCommand(DbConnection aConn, BaseReportFileFilter aFilter, List<long> aIDs, List<SqlWhere> aWheres, string aOrderBy, int? aLimit, string[] aColumns)
        {
            // 搜索词报表不分天：不论 IsSingleDay，总按整个范围汇总（面板与导出相同）
            return GetSelect(aConn, aFilter.StartDate, aFilter.EndDate, aFilter.DeviceType, aIDs, aFilter.IsSingleDay && typeof(T) != typeof(MSingleQueryword), aWheres, aOrderBy, aLimit, aColumns);
        }

        /// <summary>
        /// Always produces per-day rows, even for query-word rows, because the whole-range override
        /// lives only in the filter overload.
        /// </summary>
        public DbCommand GetSelectSingleCommand(DbConnection aConn, DateTime aStart, DateTime aEnd, DeviceType aDevice, List<long> aIDs, List<SqlWhere> aWheres, string aOrderBy, int? aLimit, string[] aColumns)
        {
            return GetSelect(aConn, aStart, aEnd, aDevice, aIDs, true, aWheres, aOrderBy, aLimit, aColumns);
        }

        public DbCommand GetSelectAllCommand(DbConnection aConn, DateTime aStart, DateTime aEnd, DeviceType aDevice, List<SqlWhere> aWheres, string aOrderBy, int? aLimit, string[] aColumns)
        {
            // There is no ID filter, and rows are aggregated over the whole range, giving one row
            // per object.
            return GetSelect(aConn, aStart, aEnd, aDevice, null, false, aWheres, aOrderBy, aLimit, aColumns);
        }

        /// <summary>
        /// 数据列求和，其余列取一个值；aIDs 为 null 时不按 ID 筛选；aOrderBy 为一列（可带 DESC）
        /// </summary>
        private DbCommand GetSelect(DbConnection aConn, DateTime aStart, DateTime aEnd, DeviceType aDevice, List<long> aIDs, bool aSingleDay,
            List<SqlWhere> aWheres, string aOrderBy, int? aLimit, string[] aColumns)
        {
            // The caller owns the returned command and must dispose it.
            DbCommand cmd = aConn.CreateCommand();
            List<string> lSelect = new List<string>();
            // Requested columns are kept only if T has them, in the requested order and without
            // duplicates. A null list asks for every column.
            foreach (string lColumn in (aColumns ?? Columns.ToArray()).Intersect(Columns))
            {
                if (lColumn == "Device")
                {
                    // Device comes back as the requested value, not the stored one. When the
                    // request is 0, the device filter below matches every device and their rows
                    // are summed together.
                    lSelect.Add("@Device AS Device");
                }
                else if (lColumn == "RDate")
                {
                    // Across a range, each object's row carries the earliest date present, so data
                    // on days 2 and 5 of a range from day 1 to 7 reports day 2.
                    lSelect.Add(aSingleDay ? "RDate" : "MIN(RDate) AS RDate");
                }
                else
                {
                    // For text columns such as names, MAX picks the greatest value by collation,
                    // so a name that changed during the range shows only one of its versions.
                    lSelect.Add((mFigures.Contains(lColumn) ? "SUM(" : "MAX(") + lColumn + ") AS " + lColumn);
                }
            }
            // Dates are passed as yyyy-MM-dd strings, whose text order matches date order, and
            // Replace stores RDate the same way; the time parts of aStart and aEnd are dropped. A
            // device of 0 makes the device condition true for every row.
            List<SqlWhere> lWheres = new List<SqlWhere>
            {
                GetWhereBetweenAnd(Editor.Domain.SQL.Enum.ESqlConnectionSign.AND, "RDate", aStart.ToString("yyyy-MM-dd"), aEnd.ToString("yyyy-MM-dd")),
                new SqlWhere { Text = "@Device=0 OR Device=@Device", ParameterNames = new[] { "@Device" }, Values = new object[] { (int)aDevice } }
            };
            if (aIDs != null)
            {
                // One parameter is made per ID (@ID0, @ID1 and so on) and the values are bound
                // rather than placed in the text. An empty list becomes 0=1, which matches nothing
                // rather than everything.
                string[] lNames = aIDs.Select((id, i) => "@ID" + i).ToArray();
                lWheres.Add(new SqlWhere { Text = lNames.Length == 0 ? "0=1" : mKeys[0] + " IN (" + string.Join(",", lNames) + ")", ParameterNames = lNames, Values = aIDs.Cast<object>().ToArray() });
            }
            if (aWheres != null)
            {
                // The caller's conditions are added after the range, device and ID filters.
                lWheres.AddRange(aWheres);
            }
            // For example, a table keyed by KeywordID and Queryword in per-day mode groups by
            // RDate,KeywordID,Queryword.
            string lGroup = (aSingleDay ? "RDate," : string.Empty) + string.Join(",", mKeys);
            // Only the first word of aOrderBy is checked against T's columns, so "Cost DESC" is
            // accepted. Anything whose first word is not a column falls back to the grouping
            // order.
            string lOrder = aOrderBy != null && Columns.Contains(aOrderBy.Split(' ')[0]) ? aOrderBy : lGroup;
            // LIMIT is bound as a parameter, while ORDER BY must be literal SQL text, which is why
            // the column check above exists.
            cmd.CommandText = "SELECT " + string.Join(",", lSelect) + " FROM " + TableName + AppendWheres(cmd, lWheres)
                + " GROUP BY " + lGroup + " ORDER BY " + lOrder + (aLimit.HasValue ? " LIMIT @Limit" : string.Empty);
            if (aLimit.HasValue)
            {
                SetParameter(cmd, "Limit", aLimit.Value);
            }
            return cmd;
        }

        #endregion

        /// <summary>
        /// 以 aRows 替换日期范围内的全部行（一个事务）
        /// </summary>
        public void Replace(DbConnection aConn, DateTime aStart, DateTime aEnd, List<T> aRows)
        {
            // Every writable column is inserted, so any property a row leaves unset goes in as its
            // default value.
            string[] lColumns = Columns.ToArray();
            // The delete and the inserts share one transaction, so a failure before Commit
            // disposes it uncommitted and the old rows stay.
            using (DbTransaction lTran = aConn.BeginTransaction())
            {
                // The delete covers the whole range whatever aRows holds, removing rows for every
                // object and device dated in it. A row dated outside the range is still inserted.
                using (DbCommand cmd = GetDeleteCommand(aConn, new List<SqlWhere> { GetWhereBetweenAnd(Editor.Domain.SQL.Enum.ESqlConnectionSign.AND, "RDate", aStart.ToString("yyyy-MM-dd"), aEnd.ToString("yyyy-MM-dd")) }))
                {
                    cmd.ExecuteNonQuery();
                }
                using (DbCommand cmd = aConn.CreateCommand())
                {
                    // One command is reused, and its parameters are set again for every row before
                    // it executes.
                    cmd.CommandText = "INSERT INTO " + TableName + "(" + string.Join(",", lColumns) + ") VALUES (@" + string.Join(",@", lColumns) + ")";
                    foreach (T lRow in aRows)
                    {
                        foreach (string lColumn in lColumns)
                        {
                            // RDate is written as yyyy-MM-dd text to match the strings that the
                            // range queries compare against.
                            SetParameter(cmd, lColumn, lColumn == "RDate" ? lRow.RDate.ToString("yyyy-MM-dd") : typeof(T).GetProperty(lColumn).GetValue(lRow));
                        }
                        cmd.ExecuteNonQuery();
                    }
                }
                lTran.Commit();
            }
        }
    }
}
