using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using Editor.Domain.Common;
using Report.Bll.BReportFactory;
using Report.Model.CommEnum;
using Report.Model.ReportDB;

namespace Report.Bll.ReportDB
{
    /// <summary>
    /// 报表行的读取：执行查询并交出打开的读取器，按列名填入报表行
    /// </summary>
    public class BReport<T> where T : MReportBase, new()
    {
        /// <summary>
        /// 执行查询，读取器在 aRead 返回后关闭
        /// </summary>
        public static void GetDataReader(DbCommand aCommand, Action<DbDataReader> aRead)
        {
            using (aCommand)
            using (DbDataReader lReader = aCommand.ExecuteReader())
            {
                aRead(lReader);
            }
        }

        /// <summary>
        /// 把当前行的列填入同名属性；aColumns 为 null 时填读取器中的全部列
        /// </summary>
        public static void ReaderToModel(DbDataReader aReader, T aModel, string[] aColumns)
        {
            for (int i = 0; i < aReader.FieldCount; i++)
            {
                string lName = aReader.GetName(i);
                PropertyInfo lProperty = typeof(T).GetProperty(lName);
                if (lProperty == null || !lProperty.CanWrite || aReader.IsDBNull(i) || (aColumns != null && !aColumns.Contains(lName)))
                {
                    continue;
                }
                lProperty.SetValue(aModel, Convert.ChangeType(aReader.GetValue(i), lProperty.PropertyType));
            }
        }

        /// <summary>
        /// 日期范围内按消费从高到低的前 aTop 个对象（图表的排行）
        /// </summary>
        public static List<T> GetTop(DBKey aKey, DeviceType aDevice, DateTime aStart, DateTime aEnd, int aTop)
        {
            List<T> lList = new List<T>();
            using (DbConnection lConn = BLLFactory.DBManager.DbCon.GetConn(aKey))
            {
                GetDataReader(BLLFactory.For<T>().GetSelectAllCommand(lConn, aStart, aEnd, aDevice, null, "Cost DESC", aTop, null), lReader =>
                {
                    while (lReader.Read())
                    {
                        T lModel = new T();
                        ReaderToModel(lReader, lModel, null);
                        lList.Add(lModel);
                    }
                });
            }
            return lList;
        }
    }

    /// <summary>
    /// 账户报表：概览的汇总与按天数据
    /// </summary>
    public class BAccountRpt : BReport<MAccountRpt>
    {
        /// <summary>
        /// 日期范围（含两端）内的账户汇总，按天数据含没有数据的日子（为 0）
        /// </summary>
        public static AccountSevenCost GetAccountReportFromDateRange(DBKey aKey, DeviceType aType, DateTime aStart, DateTime aEnd)
        {
            List<MAccountRpt> lRows = new List<MAccountRpt>();
            using (DbConnection lConn = BLLFactory.DBManager.DbCon.GetConn(aKey))
            {
                GetDataReader(BLLFactory.AccountRpt.GetSelectSingleCommand(lConn, aStart, aEnd, aType, null, null, null, null, null), lReader =>
                {
                    while (lReader.Read())
                    {
                        MAccountRpt lRow = new MAccountRpt();
                        ReaderToModel(lReader, lRow, null);
                        lRows.Add(lRow);
                    }
                });
            }
            List<MAccountRpt> lDays = new List<MAccountRpt>();
            for (DateTime lDay = aStart.Date; lDay <= aEnd.Date; lDay = lDay.AddDays(1))
            {
                lDays.Add(lRows.FirstOrDefault(r => r.RDate == lDay) ?? new MAccountRpt { RDate = lDay, Device = (int)aType });
            }
            return new AccountSevenCost
            {
                Cost = lDays.Sum(d => d.Cost),
                Views = lDays.Sum(d => d.Views),
                Clicks = lDays.Sum(d => d.Clicks),
                DayReports = lDays
            };
        }

        /// <summary>
        /// 最近七天（昨天及之前六天），不分设备
        /// </summary>
        public static AccountSevenCost GetSevenDaysReport(DBKey aKey)
        {
            return GetAccountReportFromDateRange(aKey, DeviceType.All, DateTime.Today.AddDays(-7), DateTime.Today.AddDays(-1));
        }

        /// <summary>
        /// 日期范围内各设备的汇总（计算机、移动各一行，饼图用）
        /// </summary>
        public static List<MAccountRpt> GetDeviceReport(DBKey aKey, DateTime aStart, DateTime aEnd)
        {
            return new[] { DeviceType.PC, DeviceType.Mobile }.Select(d =>
            {
                AccountSevenCost lTotal = GetAccountReportFromDateRange(aKey, d, aStart, aEnd);
                return new MAccountRpt { Device = (int)d, RDate = aStart.Date, Views = lTotal.Views, Clicks = lTotal.Clicks, Cost = lTotal.Cost };
            }).ToList();
        }
    }

    public class BSublink : BReport<MSublinkRpt>
    {
    }
}

namespace Report.Bll.PlanReport
{
    public class BPlan : Report.Bll.ReportDB.BReport<MPlan>
    {
    }
}

namespace Report.Bll.GroupReport
{
    public class BGroup : Report.Bll.ReportDB.BReport<MGroup>
    {
    }
}

namespace Report.Bll.IdeaReport
{
    public class BIdeaRpt : Report.Bll.ReportDB.BReport<MIdeaRpt>
    {
    }
}

namespace Report.Bll.FengwuReport
{
    public class BFengwuRpt : Report.Bll.ReportDB.BReport<MFengwuRpt>
    {
    }
}

namespace Report.Bll.KeywordReport
{
    public class BKeyword : Report.Bll.ReportDB.BReport<MKeyword>
    {
    }
}

namespace Report.Bll.SingleQuerywordReport
{
    public class BSingleQueryword : Report.Bll.ReportDB.BReport<MSingleQueryword>
    {
    }
}

namespace Report.Bll.InvalidClickReport
{
    public class BInvalidClick : Report.Bll.ReportDB.BReport<MInvalidClick>
    {
    }
}

namespace Report.Bll.RegionReport
{
    public class BAccountRegion : Report.Bll.ReportDB.BReport<MAccountRegion>
    {
    }

    public class BCityReport : Report.Bll.ReportDB.BReport<MCityReport>
    {
    }

    /// <summary>
    /// 地域代码与名称；名称为地域报表下载时接口所给
    /// </summary>
    public class RegionItem
    {
        public long areacode { get; set; }

        public string areaname { get; set; }
    }

    /// <summary>
    /// 地域表：记下地域报表下载得到的代码与名称，按代码查找
    /// </summary>
    public static class RegionFactory
    {
        private static readonly System.Collections.Concurrent.ConcurrentDictionary<long, RegionItem> mRegions = new System.Collections.Concurrent.ConcurrentDictionary<long, RegionItem>();

        public static void AddRegion(long aAreaCode, string aAreaName)
        {
            if (!string.IsNullOrEmpty(aAreaName))
            {
                mRegions[aAreaCode] = new RegionItem { areacode = aAreaCode, areaname = aAreaName };
            }
        }

        /// <summary>
        /// 不认识的代码返回 null
        /// </summary>
        public static RegionItem GetRegionByAreaCode(long aAreaCode)
        {
            RegionItem lItem;
            return mRegions.TryGetValue(aAreaCode, out lItem) ? lItem : null;
        }
    }
}
