using System;
using Editor.BLL.EditorDB;
using Pro.Common.Helper;
using Report.Model.Log;

namespace Report.Bll.ReportDownload.Report
{
    /// <summary>
    /// Each lookup logs any exception and returns null, so callers must null-check the result;
    /// a null can mean either a failed lookup or whatever the B* call itself returns.
    /// </summary>
    public class EditorDBHelper
    {
        /// <summary>
        /// 根据idea
        /// </summary>
        public static CommonIdeaModel getMIdeaById(long accountID, long cid)
        {
            // This instance is never returned; the result comes only from the call below or is
            // null.
            CommonIdeaModel mideaModel = new CommonIdeaModel();
            try
            {
                // Any exception, including a database or connection error, is logged here and
                // yields null.
                return BIdea.GetListByID(accountID, cid);
            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error("根据ID获取创意错误", ex);
                return null;
            }
        }

        /// <summary>
        /// 获取子链接
        /// </summary>
        public static CommonSublinkModel getMSublinkById(long accountID, long sublinkId)
        {
            var msublinkModel = new CommonSublinkModel();
            try
            {
                return BSublink.GetListByID(accountID, sublinkId);
            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error("根据ID获取子链接错误", ex);
                return null;
            }
        }

        /// <summary>
        /// 根据ID 获取Group
        /// </summary>
        public static CommonGroupModel GetMGroupByID(long aAccountID, long aGroupID)
        {
            CommonGroupModel model = new CommonGroupModel();
            try
            {
                return BGroup.GetModelByID(aAccountID, aGroupID);
            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error("根据ID获取组错误", ex);
                return null;
            }
        }
    }
}
