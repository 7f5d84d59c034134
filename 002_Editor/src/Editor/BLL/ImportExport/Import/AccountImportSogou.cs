/*
 * Stores a task command with its import selection and reports success on every Import call,
 * returning a freshly built result flagged true.
 */
using Editor.Domain.Common;
using Editor.Domain.Common.Import;

namespace Editor.BLL.ImportExport.Import
{
    public class AccountImportSogou
    {
        private TaskCommand _comm;
        private ImportSelectResult _infoModel;

        public AccountImportSogou(TaskCommand aComm, ImportSelectResult aInfoModel)
        {
            _comm = aComm;
            _infoModel = aInfoModel;
        }

        /// <summary>
        /// No other result property is assigned, so each one keeps its default value.
        /// </summary>
        public ImportResult Import()
        {
            return new ImportResult
                   {
                       Result = true
                   };
        }
    }
}
