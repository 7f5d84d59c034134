/*
 * Keeps an account import command and its selection result, and answers each import request with a
 * new success result, whatever was passed to the constructor.
 */
using Editor.Domain.Common;
using Editor.Domain.Common.Import;

namespace Editor.BLL.ImportExport.Import
{
    public class AccountImportShenma
    {
        private TaskCommand _comm;
        private ImportSelectResult _infoModel;

        public AccountImportShenma(TaskCommand aComm, ImportSelectResult aInfoModel)
        {
            _comm = aComm;
            _infoModel = aInfoModel;
        }

        /// <summary>
        /// Each call builds a new ImportResult with only Result set to true.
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
