// Stands in for the SelteMex ad and analytics SDK (MelrovikAds): an ad service, so it shows no
// ad and prints one line for each call. It keeps the one state the game reads, whether ads were
// removed, in PlayerPrefs "Adds".
using UnityEngine;

namespace SelteMex
{
	public static class MelrovikAds
	{
		static void Print(string call) => Debug.Log("MelrovikAds: " + call);

		public static void logScreen(string screen) => Print("logScreen " + screen);
		public static void destroyBanners() => Print("destroyBanners");
		public static void getInterestitial(string placement) => Print("interstitial " + placement);
		public static void getExitAd(string placement) => Print("exit ad " + placement);
		public static void sendAppInvite(string subject, string message) => Print("app invite " + subject + " / " + message);
		public static void onApplicationQuit() => Print("onApplicationQuit");
		public static void onApplicationPause(bool isPaused) => Print("onApplicationPause " + isPaused);
		public static void onApplicationResume() => Print("onApplicationResume");

		public static void removeAllAds()
		{
			PlayerPrefs.SetInt("Adds", 1);
			Print("removeAllAds");
		}

		public static bool areAllAdsRemoved() => PlayerPrefs.GetInt("Adds") == 1;
	}
}
