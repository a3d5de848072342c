// Stand-in for the MoPub ad service's plug-in: the ad units and locations the scripts name
// (placeholders), placements marked loaded and shown, and the banner's state, each printed.
using System;
using System.Collections.Generic;

public enum MoPubAdPosition
{
    TopLeft
}

public static class MoPubAds
{
    public const string _bannerAdUnitId = "banner-unit";
    public const string _interstitialOnStartId = "interstitial-start-unit";
    public const string _interstitialOnSelectionId = "interstitial-selection-unit";
    public const string _interstitialOnPauseRestart = "interstitial-pause-restart-unit";
    public const string _interstitialOnPauseReturn = "interstitial-pause-return-unit";
    public const string _interstitialOnGameOverId = "interstitial-game-over-unit";
    public const string _interstitialOnExit = "interstitial-exit-unit";
    public const string _locOnStart = "OnStart";
    public const string _locOnSelection = "OnSelection";
    public const string _locOnPauseRestart = "OnPauseRestart";
    public const string _locOnPauseReturn = "OnPauseReturn";
    public const string _locOnGameOver = "OnGameOver";
    public const string _locOnExit = "OnExit";
    static HashSet<string> loaded = new HashSet<string>();

    public static void loadAd(string adUnitId, string location)
    {
        loaded.Add(adUnitId);
    }

    /// <summary>
    /// Shows the interstitial only when it is loaded; showing uses it up.
    /// </summary>
    public static void showAd(string adUnitId, string location)
    {
        if (loaded.Remove(adUnitId))
        {
            Console.WriteLine("Ad shown: " + location);
        }
    }

    public static void initBanner(string adUnitId, MoPubAdPosition position)
    {
        Console.WriteLine("Banner made at " + position);
    }

    public static void hideBanner(bool hide)
    {
        Console.WriteLine(hide ? "Banner hidden" : "Banner shown");
    }
}
