// Stand-ins for the two ad services (not rebuilt): the AdMob plug-in (namespace admob) and Unity Ads
// (UnityEngine.Advertisements). They keep a plain service's state and print what they show.
using System;

namespace admob
{
    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize("320x50");
        readonly string size;
        AdSize(string size) => this.size = size;
        public override string ToString() => size;
    }

    public static class AdPosition
    {
        public const int TOP_CENTER = 1;
    }

    public class Admob
    {
        static readonly Admob instance = new Admob();
        bool interstitial_loaded;

        public static Admob Instance() => instance;

        public void initAdmob(string bannerID, string fullID) => Console.WriteLine("admob: ready for " + bannerID + " and " + fullID);

        public void showBannerRelative(AdSize size, int position, int marginY, string instanceName) =>
            Console.WriteLine("admob: banner " + instanceName + " " + size + " shown at " + (position == AdPosition.TOP_CENTER ? "top center" : "position " + position));

        public void loadInterstitial()
        {
            interstitial_loaded = true;
            Console.WriteLine("admob: interstitial loaded");
        }

        public bool isInterstitialReady() => interstitial_loaded;

        public void showInterstitial()
        {
            if (!interstitial_loaded) return;
            interstitial_loaded = false;
            Console.WriteLine("admob: interstitial shown");
        }
    }
}

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        static bool ready;

        /// <summary>
        /// Here the service is ready as soon as it is initialized. Unity Ads loads ads in the
        /// background after Initialize, so its IsReady is false at first.
        /// </summary>
        public static void Initialize(string gameId)
        {
            ready = true;
            Console.WriteLine("Unity Ads: initialized for " + gameId);
        }

        public static bool IsReady() => ready;

        public static void Show(string placementId)
        {
            if (!ready) return;
            ready = false;
            Console.WriteLine("Unity Ads: " + placementId + " shown");
        }
    }
}
