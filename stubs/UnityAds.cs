// Stand-in for Unity Ads: the service fills itself, so a video is always ready, and showing one prints it.
namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static bool IsReady() { return true; }
		public static void Show() { System.Console.WriteLine("Unity Ads: rewarded video"); }
	}
}
