namespace Editor.Domain.CommEnum
{
    /// <summary>
    /// 本地数据库类型
    /// </summary>
    public enum EDBType
    {
        /// <summary>
        /// 编辑器数据库
        /// </summary>
        EditorDB = 0,
        /// <summary>
        /// 报表数据库（账户的全部报表数据）
        /// </summary>
        AccountRpt = 1,
        /// <summary>
        /// 报表数据库中的账户报表，与 AccountRpt 同一个库
        /// </summary>
        D_Account = 2,
        /// <summary>
        /// 报表数据库中的计划报表，与 AccountRpt 同一个库
        /// </summary>
        D_Plan = 3,
        /// <summary>
        /// 报表数据库中的关键词报表，与 AccountRpt 同一个库
        /// </summary>
        D_Keyword = 4,
        /// <summary>
        /// 报表数据库中的搜索词报表，与 AccountRpt 同一个库
        /// </summary>
        D_Queryword = 5,
        /// <summary>
        /// 账户已生成的报告文件列表
        /// </summary>
        R_ReportFile = 6
    }
}
