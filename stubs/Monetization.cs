// Stand-in for Unity Ads (UnityEngine.Monetization), an ad service: no ad is shown; a placement's Show
// reports Finished once Initialize was called, Failed before.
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
        public void Show(ShowAdCallbacks callbacks) => callbacks.finishCallback?.Invoke(Monetization.initialized ? ShowResult.Finished : ShowResult.Failed);
    }

    public static class Monetization
    {
        internal static bool initialized;

        public static bool isSupported => true;

        public static void Initialize(string gameId, bool testMode) => initialized = true;

        public static PlacementContent GetPlacementContent(string placementId) => new ShowAdPlacementContent();
    }
}
