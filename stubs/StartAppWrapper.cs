// Stand-in for the StartApp ad SDK: no network. It keeps whether an ad is loaded, how many were
// shown (a show uses up the loaded ad) and which banner was added, so a run can read them.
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
