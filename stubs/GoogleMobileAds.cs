// Plain stand-in for the Google Mobile Ads service (not the ads SDK): serves no ads and writes
// "ad banner shown", "ad banner hidden" and "ad interstitial shown" in their place.
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize ();
	}

	public enum AdPosition
	{
		Top
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build () => new AdRequest ();
		}
	}

	public class BannerView
	{
		public BannerView (string adUnitId, AdSize adSize, AdPosition position)
		{
		}

		public void LoadAd (AdRequest request)
		{
		}

		public void Show () => Engine.Write ("ad banner shown");

		public void Hide () => Engine.Write ("ad banner hidden");
	}

	public class InterstitialAd
	{
		bool loaded;

		public InterstitialAd (string adUnitId)
		{
		}

		public void LoadAd (AdRequest request) => loaded = true;

		public bool IsLoaded () => loaded;

		public void Show () => Engine.Write ("ad interstitial shown");

		public void Destroy () => loaded = false;
	}
}
