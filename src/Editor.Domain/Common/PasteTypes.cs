namespace Editor.Domain.Common
{
    /// <summary>
    /// 粘贴方式：复制或剪切
    /// </summary>
    public enum CopyCutPasteType
    {
        Copy,
        Cut
    }

    /// <summary>
    /// 粘贴后刷新表格的代理
    /// </summary>
    public interface IGridAgent
    {
    }

    /// <summary>
    /// 粘贴时树节点的状态
    /// </summary>
    public enum ETreeStatus
    {
        None
    }
}
