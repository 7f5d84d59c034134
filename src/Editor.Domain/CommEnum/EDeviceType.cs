namespace Editor.Domain.CommEnum
{
    /// <summary>
    /// 设备类型
    /// </summary>
    public enum EDeviceType
    {
        PC = 1,
        Mobile = 2
    }
}
