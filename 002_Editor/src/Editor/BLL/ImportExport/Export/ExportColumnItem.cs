/*
 * Plain data holder that pairs a column name with its data type and title.
 */
using Editor.Domain.CommEnum;

namespace Editor.BLL.ImportExport.Export
{
    public class ExportColumnItem
    {
        public string Column { get; set; }
        public EDataType DataType { get; set; }
        public string Title { get; set; } 
    }
}
