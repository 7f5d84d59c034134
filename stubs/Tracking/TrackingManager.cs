// Stand-in for the host's usage tracking (Jwsem.Tracking.TrackingManager and its module codes).
// Each click or show is kept in an in-memory list; nothing is sent anywhere.
using System.Collections.Generic;
using Jwsem.Tracking.model;

namespace Jwsem.Tracking
{
    /// <summary>
    /// How deep in the screens the event happened.
    /// </summary>
    public enum EDepth
    {
        None = 0
    }

    public static class TrackingManager
    {
        private static readonly List<string> mRecords = new List<string>();

        public static void Click(EModuleCode aModule, long aCode, string aName)
        {
            Record("Click", aModule.ToString(), aCode, aName);
        }

        public static void ClickV2(EModuleCodeV2 aModule, long aCode, string aName, string aAccount = null, EDepth aDepth = EDepth.None)
        {
            Record("ClickV2", aModule.ToString(), aCode, aName);
        }

        public static void Show(EModuleCode aModule, long aCode, string aName)
        {
            Record("Show", aModule.ToString(), aCode, aName);
        }

        private static void Record(string aKind, string aModule, long aCode, string aName)
        {
            lock (mRecords)
            {
                mRecords.Add(aKind + " " + aModule + " " + aCode + " " + aName);
            }
        }
    }
}

namespace Jwsem.Tracking.model
{
    /// <summary>
    /// Module codes of the first tracking form (Click, Show).
    /// </summary>
    public enum EModuleCode
    {
        RPT_REPORT_MANAGER = 0
    }

    /// <summary>
    /// Module codes of the second tracking form (ClickV2).
    /// </summary>
    public enum EModuleCodeV2
    {
        ECM_DOWNLOAD = 0,
        QH360_ReportView = 1
    }
}
