// Stand-in for the Heyzap ad SDK, an ad service that is not rebuilt: ads become ready when fetched after Start and
// tell their listener what happens to them. No ad is shown to anyone.
using System;
using UnityEngine;

namespace Heyzap
{
    public static class HeyzapAds
    {
        internal static bool started;

        public static void Start(string publisherId, int options) { started = true; }

        public static void ShowMediationTestSuite() { Debug.Log("Heyzap mediation test suite opened"); }

        internal static void Clear()
        {
            started = false;
            HZInterstitialAd.ad = new FullscreenAd();
            HZVideoAd.ad = new FullscreenAd();
            HZIncentivizedAd.ad = new FullscreenAd();
            HZIncentivizedAd.viewerCompletes = true;
            HZBannerAd.Destroy();
            HZBannerAd.listener = null;
        }
    }

    /// <summary>One ad type: ready once fetched, used up once shown.</summary>
    internal class FullscreenAd
    {
        bool ready;
        internal Action<string, string> listener;

        internal bool IsAvailable() { return ready; }

        internal void Fetch()
        {
            if (!HeyzapAds.started) return;
            ready = true;
            Tell("available", "default");
        }

        internal void Show(string tag, string result)
        {
            if (!ready)
            {
                Tell("failed", tag);
                return;
            }
            ready = false;
            Tell("show", tag);
            if (result != null) Tell(result, tag);
            Tell("hide", tag);
        }

        void Tell(string adState, string adTag)
        {
            if (listener != null) listener(adState, adTag);
        }
    }

    public class HZShowOptions
    {
        public string Tag = "default";
    }

    public class HZIncentivizedShowOptions : HZShowOptions { }

    public class HZBannerShowOptions
    {
        public const string POSITION_BOTTOM = "bottom";
        public string Position;
    }

    public static class HZInterstitialAd
    {
        public delegate void AdDisplayListener(string adState, string adTag);
        internal static FullscreenAd ad = new FullscreenAd();

        public static void SetDisplayListener(AdDisplayListener listener) { ad.listener = (s, t) => listener(s, t); }
        public static void Fetch() { ad.Fetch(); }
        public static bool IsAvailable() { return ad.IsAvailable(); }
        public static void Show() { ad.Show("default", null); }
    }

    public static class HZVideoAd
    {
        internal static FullscreenAd ad = new FullscreenAd();

        public static void Fetch() { ad.Fetch(); }
        public static bool IsAvailable() { return ad.IsAvailable(); }
        public static void Show() { ad.Show("default", null); }
    }

    public static class HZIncentivizedAd
    {
        public delegate void AdDisplayListener(string adState, string adTag);
        internal static FullscreenAd ad = new FullscreenAd();
        /// <summary>For the host: whether the viewer watches a rewarded ad to the end.</summary>
        public static bool viewerCompletes = true;

        public static void SetDisplayListener(AdDisplayListener listener) { ad.listener = (s, t) => listener(s, t); }
        public static void Fetch() { ad.Fetch(); }
        public static bool IsAvailable() { return ad.IsAvailable(); }

        public static void ShowWithOptions(HZIncentivizedShowOptions showOptions)
        {
            ad.Show(showOptions.Tag, viewerCompletes ? "incentivized_result_complete" : "incentivized_result_incomplete");
        }
    }

    public static class HZBannerAd
    {
        public delegate void AdDisplayListener(string adState, string adTag);
        internal static AdDisplayListener listener;
        /// <summary>For the host: where the banner shows, or null when none does.</summary>
        public static string shownPosition { get; private set; }

        public static void SetDisplayListener(AdDisplayListener displayListener) { listener = displayListener; }

        public static void ShowWithOptions(HZBannerShowOptions showOptions)
        {
            if (HeyzapAds.started) shownPosition = showOptions.Position;
            if (listener != null) listener(HeyzapAds.started ? "loaded" : "error", "default");
        }

        public static void Hide() { shownPosition = null; }
        public static void Destroy() { shownPosition = null; }
    }
}
