namespace Editor.Domain.Common.Import
{
    /// <summary>
    /// 导入选择
    /// </summary>
    public class ImportSelectResult
    {
    }

    /// <summary>
    /// 导入结果
    /// </summary>
    public class ImportResult
    {
        public bool Result { get; set; }
    }
}
