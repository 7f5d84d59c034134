/*
 * Holds four static, read-only lookup tables that map string keys to ImportColumnItem values,
 * shared across the whole class rather than per instance.
 */
using System.Collections.Generic;


namespace Editor.BLL.ImportExport.Import
{
    public partial class ImportColumnSource : object
    {

		public ImportColumnSource()
		{
		}

        /// <summary>
        /// Readonly fixes only which dictionary each field refers to; any code can still add,
        /// change or remove its entries.
        /// </summary>
        public static readonly Dictionary<string, ImportColumnItem> QH360Column;

        public static readonly Dictionary<string, ImportColumnItem> BaiduColumn;

        public static readonly Dictionary<string, ImportColumnItem> ShenmaColumn;

        public static readonly Dictionary<string, ImportColumnItem> SogouColumn;


    }


}
