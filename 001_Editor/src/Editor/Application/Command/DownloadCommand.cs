/*
 * Opens modal download dialogs for a key, owned by a given window, but only after a login check
 * passes. Each method converts the key's Key to a long, asks AccountManager for the client login
 * status, and shows its dialog only on a SUCCESS or NO_CONSISTANT result. The dialog is built and
 * shown through InvokeHelper.InvokeOnCheck with the current Application at Normal priority.
 * Exceptions thrown inside each try block are logged, not rethrown.
 */
using System;
using System.Windows;
using Editor.Domain;
using System.Windows.Threading;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.Common.Download;
using Editor.Application.Online.Download;
using CSuDF9n3AWTqtOintb;
using Pro.PlatformQH360;
using Jwsem.Tracking;
using Pro.Common;

namespace Editor.Application.Command
{
    public class DownloadCommand
    {
        /// <summary>
        /// Records a download-module click tracking event carrying the key before checking login, a
        /// step the DownloadWork methods do not take.
        /// </summary>
        internal static void ShowDownloadSelect(Editor.Domain.Common.DBKey aKey, Window aOwner)
        {
            try
            {
                TrackingManager.ClickV2(Jwsem.Tracking.model.EModuleCodeV2.ECM_DOWNLOAD, 2003000L, NF1BnmdUT9e7yiWw67.VHnixnpLv5y(63042), aKey.Key, default(EDepth));
                CheckLoginResult checkLoginResult = AccountManager.CheckClientLoginStatus(MyConvert.ToLong(aKey.Key), true);
                // Any other result type returns quietly, with no dialog and no log entry.
                if (checkLoginResult.ResultType == LoginResultType.SUCCESS || checkLoginResult.ResultType == LoginResultType.NO_CONSISTANT)
                {
                    // The Owner set in the initializer before ShowDialog lets CenterOwner place
                    // the dialog over aOwner.
                    InvokeHelper.InvokeOnCheck(System.Windows.Application.Current, () => new DownloadSelect(aKey) { Owner = aOwner, WindowStartupLocation = WindowStartupLocation.CenterOwner }.ShowDialog(), DispatcherPriority.Normal);
                }
            }
            catch (Exception e) { Log.Instance.Print.Error(e); }
        }

        internal static void ShowDownloadWork(Editor.Domain.Common.DBKey aKey, DownloadSelectInfo aSelectInfo, Window aOwner)
        {
            try
            {
                CheckLoginResult checkLoginResult = AccountManager.CheckClientLoginStatus(MyConvert.ToLong(aKey.Key), true);
                if (checkLoginResult.ResultType == LoginResultType.SUCCESS || checkLoginResult.ResultType == LoginResultType.NO_CONSISTANT)
                {
                    InvokeHelper.InvokeOnCheck(System.Windows.Application.Current, () => new DownloadWork(aKey, aSelectInfo) { Owner = aOwner, WindowStartupLocation = WindowStartupLocation.CenterOwner }.ShowDialog(), DispatcherPriority.Normal);
                }
            }
            catch (Exception e) { Log.Instance.Print.Error(e); }
        }

        /// <summary>
        /// Runs the same login check and DownloadWork dialog as ShowDownloadWork, passing
        /// aSelectInfo through unchanged.
        /// </summary>
        internal static void OpenDownloadWork(Editor.Domain.Common.DBKey aKey, DownloadSelectInfo aSelectInfo, Window aOwner)
        {
            try
            {
                CheckLoginResult checkLoginResult = AccountManager.CheckClientLoginStatus(MyConvert.ToLong(aKey.Key), true);
                if (checkLoginResult.ResultType == LoginResultType.SUCCESS || checkLoginResult.ResultType == LoginResultType.NO_CONSISTANT)
                {
                    InvokeHelper.InvokeOnCheck(System.Windows.Application.Current, () => new DownloadWork(aKey, aSelectInfo) { Owner = aOwner, WindowStartupLocation = WindowStartupLocation.CenterOwner }.ShowDialog(), DispatcherPriority.Normal);
                }
            }
            catch (Exception e) { Log.Instance.Print.Error(e); }
        }
    }
}
