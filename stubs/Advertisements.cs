// Stand-in for the Unity Ads service (UnityEngine.Advertisements). An ad service is not rebuilt:
// after Initialize every placement reports ready, and each Show ends at once with
// ShowResult.Finished through the caller's resultCallback, unless a test's own call has set
// nextResult for the next Show.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        static bool initialized;
        public static ShowResult nextResult = ShowResult.Finished;
        public static bool isSupported { get { return true; } }
        public static void Initialize(string gameId) { initialized = true; }
        public static bool IsReady(string placementId) { return initialized; }
        public static void Show(string placementId) { }
        public static void Show(string placementId, ShowOptions options)
        {
            var result = nextResult;
            nextResult = ShowResult.Finished;
            if (options != null && options.resultCallback != null) options.resultCallback(result);
        }
    }
}
