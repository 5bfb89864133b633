// Stand-in for the AdMob Android plug-in: no ad is served; each call prints what it did.
using System;

public enum AdMobAndroidAd { smartBanner }

public static class AdMobAndroid {
	public static void init(string publisherId) { Console.WriteLine("admob: initialised for " + publisherId); }

	public static void createBanner(AdMobAndroidAd type, int xPosition, int yPosition) { Console.WriteLine("admob: banner made (" + type + ")"); }

	public static void refreshAd() { Console.WriteLine("admob: banner refreshed"); }
}
