namespace Pro.Common
{
    /// <summary>
    /// 公共常量
    /// </summary>
    public static class ConstPool
    {
        /// <summary>
        /// 接口与数据库使用的日期格式
        /// </summary>
        public const string C_SQLCD_DATEFORMAT = "yyyy-MM-dd";

        /// <summary>
        /// 当天数据在报表表中的标记日期
        /// </summary>
        public const string C_SQLCD_SYSDATE = "1900-01-01";
    }
}
