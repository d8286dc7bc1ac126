// [広告SDK（i-mobile）の代替] 広告サーバーには繋がず、広告は表示しない
public static class IMobileSdkAdsUnityPlugin
{
    public static void registerFullScreen(string publisherId, string mediaId, string spotId)
    {
    }

    /// <summary>
    /// Keeps no observer here, so no ad callbacks reach the named object, unlike the real plugin's
    /// registered observer.
    /// </summary>
    public static void addObserver(string gameObjectName)
    {
    }

    public static void start(string spotId)
    {
    }

    public static void show(string spotId)
    {
    }
}
