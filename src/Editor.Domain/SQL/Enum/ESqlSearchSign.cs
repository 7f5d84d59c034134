namespace Editor.Domain.SQL.Enum
{
    /// <summary>
    /// 条件的比较方式
    /// </summary>
    public enum ESqlSearchSign
    {
        Equal = 0
    }
}
