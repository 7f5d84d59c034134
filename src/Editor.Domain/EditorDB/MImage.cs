namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// 图片（表 JW_Image）
    /// </summary>
    public class MImage
    {
        public const string cID = "ID";
        public const string cTagWord = "TagWord";

        public long ID { get; set; }

        /// <summary>
        /// 标签：JSON 字符串列表
        /// </summary>
        public string TagWord { get; set; }

        /// <summary>
        /// 标签，每行一个（编辑时显示，不存库）
        /// </summary>
        public string VTagWords { get; set; }
    }
}
