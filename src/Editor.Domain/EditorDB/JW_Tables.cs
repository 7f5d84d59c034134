namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// 表 JW_Lists 的表名
    /// </summary>
    public static class JW_Lists
    {
        public const string TableName = "JW_Lists";
    }

    /// <summary>
    /// 表 JW_Links 的表名
    /// </summary>
    public static class JW_Links
    {
        public const string TableName = "JW_Links";
    }

    /// <summary>
    /// 表 JW_PCShortSublinks 的表名
    /// </summary>
    public static class JW_PCShortSublinks
    {
        public const string TableName = "JW_PCShortSublinks";
    }

    /// <summary>
    /// 表 JW_MobileShortSublinks 的表名
    /// </summary>
    public static class JW_MobileShortSublinks
    {
        public const string TableName = "JW_MobileShortSublinks";
    }
}
