/*
 * Static wrappers around the Google Mobile Ads banner, interstitial and rewarded video objects.
 * They are kept in static fields so any script can reach them without an instance. Each ad must be
 * requested before it is shown: CreateBanner builds and loads the banner once, and
 * RequestInterstitial replaces the interstitial with a fresh load. The Show methods return true
 * only when a loaded ad was displayed.
 */
using UnityEngine;

using GoogleMobileAds.Api;

public class GoogleMobileAdsScript : MonoBehaviour
{
		private static BannerView bannerView;
		private static InterstitialAd interstitial;
		public static RewardBasedVideoAd rewardBasedVideo;

		public static void CreateBanner ()
		{
			// The null check makes repeated calls keep the first banner instead of creating
			// another view.
			if (bannerView == null) 
			{
				RequestBanner ();
			}
		}
		
		public static void ShowBanner ()
		{
			if (bannerView != null) 
			{
				bannerView.Show ();
			}
		}

		public static void HideBanner ()
		{
			if (bannerView != null) 
			{
				bannerView.Hide ();
			}
		}

		public static void RequestRewardBasedVideo()
		{
		string adUnitId = "YOUR_REWARDED_AD_UNIT_ID";
		// Takes the shared rewarded video instance when none is held or the held one has no ad
		// loaded; a new load is requested either way.
		if (rewardBasedVideo == null||!rewardBasedVideo.IsLoaded()) {
					rewardBasedVideo=RewardBasedVideoAd.Instance;
				}
		AdRequest request = new AdRequest.Builder().Build();

		rewardBasedVideo.LoadAd (request, adUnitId);
		}

		public static bool ShowVideo ()
		{
		if (rewardBasedVideo.IsLoaded()) {
						rewardBasedVideo.Show ();
						return true;
				} else {
						return false;
				}
		}

		public static bool ShowInterstitial ()
		{
			if (interstitial.IsLoaded()) 
			{
				interstitial.Show();
				return true;
			}
			return false;
		}
		
		private static void RequestBanner ()
		{
			string adUnitId = "";
  
			// Create a banner at the bottom of the screen.
			bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Bottom);
			// Load a banner ad.
				bannerView.LoadAd (createAdRequest());
		}

		public static void RequestInterstitial()
		{
			// Each call replaces the previous interstitial with a new object, so a shown ad must
			// be followed by another request before the next show.
			string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";
			// Create an interstitial.
			interstitial = new InterstitialAd(adUnitId);

			// Load an interstitial ad.
			interstitial.LoadAd(createAdRequest());
		}
		
	private static AdRequest createAdRequest()
	{
			// Every banner and interstitial request goes through here and carries a test device
			// identifier.
			return new AdRequest.Builder().AddTestDevice("SIMULATOR").Build();
	}
}
