// Stand-ins for the Chartboost and AdMob ad plugins (not their code): each call prints one line; nothing goes on the network.
using System;

public static class Chartboost
{
	public static void init(string androidAppID, string androidAppSignature, string iOSAppID, string iOSAppSignature, bool shouldRequestInterstitialsInFirstSession)
	{
		Console.WriteLine("Chartboost.init(" + string.Join(", ", androidAppID, androidAppSignature, iOSAppID, iOSAppSignature, shouldRequestInterstitialsInFirstSession) + ")");
	}

	public static void cacheInterstitial(string location)
	{
		Console.WriteLine("Chartboost.cacheInterstitial(" + location + ")");
	}

	public static void cacheMoreApps(string location)
	{
		Console.WriteLine("Chartboost.cacheMoreApps(" + location + ")");
	}

	public static void showInterstitial(string location)
	{
		Console.WriteLine("Chartboost.showInterstitial(" + location + ")");
	}
}

public enum AdMobBanner
{
	SmartBanner
}

public enum AdMobLocation
{
	TopCenter
}

public static class AdMob
{
	public static void createBanner(string iOSPublisherID, string androidPublisherID, AdMobBanner bannerType, AdMobLocation location)
	{
		Console.WriteLine("AdMob.createBanner(" + string.Join(", ", iOSPublisherID, androidPublisherID, bannerType, location) + ")");
	}
}
