// Stand-ins for the ad SDKs (AdMob, StartApp, Heyzap, AppLovin, Unity Ads), the ad wrapper
// AdsManager and the CallAdManager component that the scripts call. No ad network is reached: each
// call prints one line naming it. An AdMob interstitial is ready once loaded and until shown; Unity
// Ads and Heyzap never have an ad ready.
using System;
using UnityEngine;

namespace admob
{
	public enum AdSize
	{
		Banner
	}

	public enum AdPosition
	{
		TOP_RIGHT
	}

	public class Admob
	{
		internal static Admob instance;
		bool interstitialLoaded;

		public static Admob Instance()
		{
			return instance ??= new Admob();
		}

		public void showBannerRelative(AdSize size, AdPosition position, int marginY)
		{
			Console.WriteLine("ad: AdMob banner shown " + size + " " + position);
		}

		public void removeBanner()
		{
			Console.WriteLine("ad: AdMob banner removed");
		}

		public void loadInterstitial()
		{
			interstitialLoaded = true;
			Console.WriteLine("ad: AdMob interstitial loaded");
		}

		public bool isInterstitialReady()
		{
			Console.WriteLine("ad: AdMob interstitial " + (interstitialLoaded ? "ready" : "not ready"));
			return interstitialLoaded;
		}

		public void showInterstitial()
		{
			Console.WriteLine(interstitialLoaded ? "ad: AdMob interstitial shown" : "ad: AdMob interstitial not loaded, nothing shown");
			interstitialLoaded = false;
		}
	}
}

namespace StartApp
{
	public static class StartAppWrapper
	{
		public static void showSplash()
		{
			Console.WriteLine("ad: StartApp splash shown");
		}

		public static void showAd()
		{
			Console.WriteLine("ad: StartApp ad shown");
		}

		public static void loadAd()
		{
			Console.WriteLine("ad: StartApp ad loaded");
		}
	}
}

namespace Heyzap
{
	public static class HZInterstitialAd
	{
		public static bool IsAvailable()
		{
			Console.WriteLine("ad: Heyzap interstitial not available");
			return false;
		}

		public static void Show()
		{
			Console.WriteLine("ad: Heyzap interstitial shown");
		}
	}
}

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static bool IsReady()
		{
			Console.WriteLine("ad: Unity Ads not ready");
			return false;
		}

		public static void Show()
		{
			Console.WriteLine("ad: Unity Ads shown");
		}
	}
}

namespace DarkTonic.PoolBoss
{
	/// <summary>
	/// The scripts import this pooling namespace and use nothing from it.
	/// </summary>
	internal static class Imported
	{
	}
}

public static class AppLovin
{
	public static void ShowInterstitial()
	{
		Console.WriteLine("ad: AppLovin interstitial shown");
	}

	public static void PreloadInterstitial()
	{
		Console.WriteLine("ad: AppLovin interstitial loaded");
	}
}

/// <summary>
/// The ad wrapper: starts each network, and hands interstitial loads on to AdMob.
/// </summary>
public class AdsManager
{
	public static readonly AdsManager Instance = new AdsManager();

	public void InitAdmob(string bannerId, string interstitialId)
	{
		Console.WriteLine("ad: AdMob started");
	}

	public void LoadInterstitial()
	{
		admob.Admob.Instance().loadInterstitial();
	}

	public void InitUnityadd(string gameId)
	{
		Console.WriteLine("ad: Unity Ads started");
	}

	public void InitHeyzappadd(string publisherId)
	{
		Console.WriteLine("ad: Heyzap started");
	}

	public void InitAppLovin(string sdkKey)
	{
		Console.WriteLine("ad: AppLovin started");
	}

	public void LoadAppLovin()
	{
		Console.WriteLine("ad: AppLovin interstitial loaded");
	}

	public void LoadApLovinRewardedVideo()
	{
		Console.WriteLine("ad: AppLovin rewarded video loaded");
	}
}

/// <summary>
/// Requests the Vast 3D ad on its object.
/// </summary>
public class CallAdManager : MonoBehaviour
{
	public void call_Vast3D()
	{
		Console.WriteLine("ad: Vast3D requested by " + gameObject.name);
	}
}
