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
        EditorDB = 0
    }
}
