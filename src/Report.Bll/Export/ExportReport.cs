using System.Collections.Generic;
using CsvHelper;

namespace Report.Bll.Export
{
    /// <summary>
    /// CSV 导出
    /// </summary>
    public static class ExportReport
    {
        /// <summary>
        /// 把一条记录的各字段写入当前行（换行由调用方 NextRecord）
        /// </summary>
        public static void SaveDataToCSV(List<string> aFields, CsvWriter aWriter)
        {
            foreach (string lField in aFields)
            {
                aWriter.WriteField(lField);
            }
        }
    }
}
