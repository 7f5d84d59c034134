using Editor.Domain.CommEnum;

namespace Editor.Domain.Common
{
    /// <summary>
    /// 定位一个账户的本地数据库：Key 为账户ID，DBType 为数据库类型
    /// </summary>
    public class DBKey
    {
        /// <summary>
        /// 账户ID
        /// </summary>
        public string Key { get; set; }

        /// <summary>
        /// 数据库类型
        /// </summary>
        public EDBType DBType { get; set; }
    }
}
