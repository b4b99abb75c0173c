// Stand-in for Unity Ads, which can't be had here: ready once initialised, and a shown ad calls back Finished.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        static bool initialized;

        public static bool isShowing { get; private set; }

        public static void Initialize(string gameId) => initialized = true;

        public static bool IsReady(string placementId) => initialized;

        public static void Show(string placementId, ShowOptions options)
        {
            isShowing = true;
            Debug.Log("Ad: Unity Ads " + (placementId ?? "default placement"));
            isShowing = false;
            options.resultCallback?.Invoke(ShowResult.Finished);
        }
    }
}
