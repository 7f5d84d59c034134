namespace QYxbdomqPBNGQXrftB
{
    /// <summary>
    /// 书库的管理人
    /// </summary>
    public class Curator
    {
    }
}
