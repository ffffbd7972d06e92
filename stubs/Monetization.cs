// Stand-in for Unity Ads (UnityEngine.Monetization), an ad service: no ad is shown; a placement's content
// is there once Initialize was called, and its Show reports Finished.
using System;

namespace UnityEngine.Monetization
{
    public enum ShowResult { Finished, Skipped, Failed }

    public class ShowAdCallbacks
    {
        public Action<ShowResult> finishCallback;
    }

    public class PlacementContent { }

    public class ShowAdPlacementContent : PlacementContent
    {
        public void Show(ShowAdCallbacks callbacks) => callbacks.finishCallback?.Invoke(ShowResult.Finished);
    }

    public static class Monetization
    {
        public static bool isInitialized;

        public static bool isSupported => true;

        public static void Initialize(string gameId, bool testMode) => isInitialized = true;

        public static PlacementContent GetPlacementContent(string placementId) => isInitialized ? new ShowAdPlacementContent() : null;
    }
}
