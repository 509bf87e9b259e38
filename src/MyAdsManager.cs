using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Ad state is static and shared across scenes; only the first Awake creates the banner and
/// interstitial.
/// </summary>
public class MyAdsManager : MonoBehaviour {


	private static BannerView bannerView;
	private static AdRequest request;

	private static string BANNERID = "YOUR_BANNER_AD_UNIT_ID";
	private static string INTERSTITITALID = "YOUR_INTERSTITIAL_AD_UNIT_ID";


	public static string myURL = "market://search?q=pub:Sample Studio";
	private static InterstitialAd interstitial;
	static int numAdsShow = 0;
	public static bool firstPlay;
	static bool created = false;


	public static int GetNumAdsShow()
	{
		return numAdsShow;
	}


	public static void ShowMoreGame()
	{
		Application.OpenURL (myURL);
	}


	void Awake()
	{
		// Later instances return here because bannerView is already set.
		if(bannerView != null)
		{
			return;
		}
		bannerView = new BannerView(BANNERID, AdSize.SmartBanner, AdPosition.Top);
		request = new AdRequest.Builder().Build();
		bannerView.LoadAd(request);
		if (interstitial != null)
		{
			return;
		}
		interstitial = new InterstitialAd(INTERSTITITALID);
		AdRequest request1 = new AdRequest.Builder().Build();
		interstitial.LoadAd(request1);
	}


	// Use this for initialization
	void Start () {


		// Each instance hides the banner on Start; each level manager shows it again in its own Start.
		HideBanner ();
	}
	
	// Update is called once per frame
	void Update () {

	}



	public static void ShowBanner()
	{
		// In the editor no ad calls are made.
		if(Application.isEditor)
			return;
		if(bannerView!=null)
		{
			bannerView.Show();
		}

	}
	public static void HideBanner()
	{
		if(Application.isEditor)
			return;
		bannerView.Hide ();
	}

	public static void ShowInterStitial()
	{
		// At most 10 interstitial attempts per run; the counter also rises in the editor and when
		// nothing is loaded.
		if (numAdsShow < 10)
		{
			numAdsShow += 1;
			if(Application.isEditor)
				return;
			if( interstitial.IsLoaded())
			{
				interstitial.Show();
				// A shown interstitial is destroyed, replaced and reloaded so the next call has a fresh one.
				interstitial.Destroy();
				interstitial = new InterstitialAd(INTERSTITITALID);
				AdRequest request1 = new AdRequest.Builder().Build();
				interstitial.LoadAd(request1);
			}
		}
	}
}
