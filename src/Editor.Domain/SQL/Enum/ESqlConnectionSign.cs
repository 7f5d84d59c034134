namespace Editor.Domain.SQL.Enum
{
    /// <summary>
    /// 条件之间的连接符；And、and 与 AND 是同一个值
    /// </summary>
    public enum ESqlConnectionSign
    {
        AND = 0,
        OR = 1,
        And = AND,
        and = AND
    }
}
