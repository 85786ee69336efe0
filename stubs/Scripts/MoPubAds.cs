// Stand-in for the MoPub ad plug-in: no ad is fetched or shown; each call prints one line, and the last
// ad loaded and shown and whether the banner shows are recorded for the host.
public static class MoPubAds
{
    public static string _bannerAdUnitId = "banner-placeholder";
    public static string _interstitialOnSelectionId = "interstitial-selection-placeholder";
    public static string _interstitialOnGpEndId = "interstitial-gameplay-end-placeholder";
    public static string lastLoaded, lastShown;
    public static bool bannerShown;

    public static void initBanner(string id, MoPubAdPosition position)
    {
        System.Console.WriteLine("[ad] banner " + id + " set up at " + position);
    }

    public static void showBanner()
    {
        bannerShown = true;
        System.Console.WriteLine("[ad] banner shown");
    }

    public static void hideBanner()
    {
        bannerShown = false;
        System.Console.WriteLine("[ad] banner hidden");
    }

    public static void loadAd(string id)
    {
        lastLoaded = id;
        System.Console.WriteLine("[ad] load " + id);
    }

    public static void showAd(string id)
    {
        lastShown = id;
        System.Console.WriteLine("[ad] show " + id);
    }
}
