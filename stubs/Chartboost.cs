// Stand-in for the Chartboost ad service: keeps what is cached, by kind and location, and prints each ad shown.
using System;
using System.Collections.Generic;

namespace ChartboostSDK
{
	/// <summary>
	/// Only Default exists in this stub, unlike the Chartboost SDK's CBLocation, which also defines
	/// other named locations such as Startup and HomeScreen.
	/// </summary>
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation("Default");
		readonly string name;

		CBLocation(string name) { this.name = name; }

		public override string ToString() { return name; }
	}

	public static class Chartboost
	{
		static readonly HashSet<string> cached = new HashSet<string>();

		public static bool hasRewardedVideo(CBLocation location) { return cached.Contains("rewarded video at " + location); }
		public static void cacheRewardedVideo(CBLocation location) { cached.Add("rewarded video at " + location); }
		public static void showRewardedVideo(CBLocation location) { Show("rewarded video at " + location); }
		public static void cacheInterstitial(CBLocation location) { cached.Add("interstitial at " + location); }
		public static void showInterstitial(CBLocation location) { Show("interstitial at " + location); }

		static void Show(string ad)
		{
			Console.WriteLine(cached.Remove(ad) ? "Chartboost: " + ad : "Chartboost: no " + ad + " cached");
		}
	}
}
