/*
 * Describes one import column by its column key, data type and display title.
 */
using Editor.Domain.CommEnum;

namespace Editor.BLL.ImportExport.Import
{
   public  class ImportColumnItem
    {
        public string Column { get; set; }
        public EDataType DataType { get; set; }
        public string Title { get; set; }
    }
}
