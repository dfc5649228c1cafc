// Stand-in for the StartApp ad SDK, with no network: it keeps the loaded ad, the count of shown
// ones (a show uses up the loaded ad) and the banner added.
public static class StartAppWrapper
{
	public enum BannerType { AUTOMATIC }
	public enum BannerPosition { BOTTOM }

	public static bool loaded;
	public static int shown;
	public static string banner;

	public static void loadAd ()
	{
		loaded = true;
	}

	public static void showAd ()
	{
		if (loaded) {
			loaded = false;
			shown++;
		}
	}

	public static void addBanner (BannerType type, BannerPosition position)
	{
		banner = type + " " + position;
	}
}
