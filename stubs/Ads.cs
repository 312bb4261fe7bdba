// Stand-ins for the ad services (plain, no ad network here): the Google Mobile Ads plug-in, where a load makes an ad
// loaded with no content and Show prints that it showed and unloads it; Unity Ads and its package's helper, where
// Initialize records the game id and Show prints that an ad showed.
using UnityEngine;

namespace GoogleMobileAds.Api {
	public class AdRequest {
		public class Builder {
			public Builder AddTestDevice(string deviceId) => this;
			public AdRequest Build() => new AdRequest();
		}
	}
	public class AdSize {
		public static readonly AdSize Banner = new AdSize();
	}
	public enum AdPosition { Top, Bottom }

	public class InterstitialAd {
		protected string unitId;
		bool loaded;
		public InterstitialAd(string adUnitId) { unitId = adUnitId; }
		public void LoadAd(AdRequest request) => loaded = true;
		public bool IsLoaded() => loaded;
		public void Show() {
			Debug.Log("AdMob: showed " + GetType().Name + " " + unitId);
			loaded = false;
		}
	}
	public class RewardBasedVideoAd : InterstitialAd {
		public static RewardBasedVideoAd Instance { get; } = new RewardBasedVideoAd();
		RewardBasedVideoAd() : base("") { }
		public void LoadAd(AdRequest request, string adUnitId) {
			unitId = adUnitId;
			LoadAd(request);
		}
	}
	public class BannerView {
		readonly AdPosition position;
		public BannerView(string adUnitId, AdSize adSize, AdPosition position) { this.position = position; }
		public void LoadAd(AdRequest request) { }
		public void Show() => Debug.Log("AdMob: banner shown at " + position);
		public void Hide() => Debug.Log("AdMob: banner hidden");
	}
}

namespace UnityEngine.Advertisements {
	public static class Advertisement {
		static string game;
		public static void Initialize(string gameId, bool testMode) {
			game = gameId;
			Debug.Log("Unity Ads: initialised game " + gameId + (testMode ? " in test mode" : ""));
		}
		public static void Show() => Debug.Log(game == null ? "Unity Ads: not initialised" : "Unity Ads: showed an ad of game " + game);
	}
}

public static class UnityAdsHelper {
	// The package's settings asset does not ship, so the helper's game id is a placeholder.
	public static void Initialize() => UnityEngine.Advertisements.Advertisement.Initialize("helper-settings", true);
}
