namespace Editor.Domain.CommEnum
{
    /// <summary>
    /// 导入导出列的数据类型
    /// </summary>
    public enum EDataType
    {
    }
}
