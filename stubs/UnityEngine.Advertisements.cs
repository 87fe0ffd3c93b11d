// Stand-in for Unity's ad service (UnityEngine.Advertisements), which can't be reached here: it
// is ready once initialized, "shows" an ad by printing it, and reports every ad as watched to the end.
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
        public static bool isSupported => true;
        public static bool isInitialized { get; internal set; }

        public static void Initialize(string gameId, bool testMode = false) => isInitialized = true;
        public static bool IsReady() => isInitialized;
        public static bool IsReady(string zoneId) => isInitialized;
        public static void Show() => Show("video", null);

        public static void Show(string zoneId, ShowOptions options)
        {
            Console.WriteLine("[ad] Unity Ads " + zoneId + " shown");
            options?.resultCallback?.Invoke(ShowResult.Finished);
        }
    }
}
