// Stand-in for the StartApp ad service: init starts it, loadAd loads one interstitial, showAd shows it and prints it.
namespace StartApp
{
	public static class StartAppWrapper
	{
		static bool started;
		static bool loaded;

		public static void init() { started = true; }
		public static void loadAd() { loaded = started; }

		public static void showAd()
		{
			System.Console.WriteLine(loaded ? "StartApp: interstitial" : "StartApp: no interstitial loaded");
			loaded = false;
		}
	}
}
