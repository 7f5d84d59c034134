/*
 * Persists two long values for the report module in a single JSON file. Every load re-reads the
 * file, and every save does a full read-modify-write. The lock serialises saves within this
 * process so that two saves cannot interleave and drop each other's field; loads do not take it. A
 * missing, unreadable or null-deserialising file yields a fresh setting whose fields are both -1.
 */
using System;
using System.IO;
using Editor.DalSQLite.Basic;
using Pro.Common;

namespace Report.Bll.BCommons
{
    /// <summary>
    /// 报表模块的两项设置：选中的账户、是否已生成过报告；保存在数据目录下的 ReportSetting.json，未保存时为 -1
    /// </summary>
    public static class ReportSettingManager
    {
        #region 设置文件

        /// <summary>
        /// 设置文件的内容
        /// </summary>
        public class ReportSetting
        {
            public long IsSelect { get; set; } = -1;
            public long IsCreateReport { get; set; } = -1;
        }

        private static readonly object mLock = new object();

        private static string SettingPath
        {
            get { return Path.Combine(DBConnect.DataFolder, "ReportSetting.json"); }
        }

        private static ReportSetting Load()
        {
            try
            {
                if (File.Exists(SettingPath))
                {
                    // The JSON literal null deserialises to null and is replaced with defaults.
                    // Fields missing from the file keep their -1 initialisers.
                    return JsonHelper.Deserialize<ReportSetting>(File.ReadAllText(SettingPath)) ?? new ReportSetting();
                }
            }
            catch (Exception ex)
            {
                // Read and parse errors are logged and swallowed, so callers see -1 rather than an
                // exception.
                PLogger.Print.Error("读取报表设置", ex);
            }
            return new ReportSetting();
        }

        private static void Save(Action<ReportSetting> aChange)
        {
            lock (mLock)
            {
                // Reading first preserves the other field: saving IsSelect 7 over a file holding
                // -1 and 1 writes 7 and 1. If the file is unreadable, the other field is rewritten
                // as -1.
                ReportSetting lSetting = Load();
                aChange(lSetting);
                // CreateDirectory does nothing when the folder exists. Write errors are not caught
                // and reach the caller.
                Directory.CreateDirectory(DBConnect.DataFolder);
                File.WriteAllText(SettingPath, JsonHelper.Serialize(lSetting));
            }
        }

        #endregion

        /// <summary>
        /// 选中的账户ID，-1 为未保存
        /// </summary>
        public static long LoadIsSelectSetting()
        {
            return Load().IsSelect;
        }

        public static void SaveIsSelectSetting(long aAccountId)
        {
            Save(s => s.IsSelect = aAccountId);
        }

        /// <summary>
        /// 已生成报告的标记，-1 为未保存
        /// </summary>
        public static long LoadIsCreateReportSetting()
        {
            return Load().IsCreateReport;
        }

        public static void SaveIsCreateReportSetting(long aValue)
        {
            Save(s => s.IsCreateReport = aValue);
        }
    }
}
