/*
 * Checks the menu, shop and ad flows end to end. Every test first starts the host through Menu,
 * Play or Host.Start. It then taps named objects, steps the engine with Wait or Frame, and reads
 * back PlayerPrefs, transforms, labels and the static Engine flags. PlayerPrefs, Engine and the ad
 * scripts keep static state between tests. So each test sets the values it asserts on, such as
 * gold or QuitAsked, rather than relying on a fresh start.
 */
using System;
using System.Buffers.Binary;
using System.IO;
using System.IO.Compression;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Game {
	/// <summary>
	/// The order matters: the first button is expected to pop in before the last one does.
	/// </summary>
	static readonly string[] groupButtons = { "saiButton", "leaderButton", "archeButton", "rateButton", "fbButton" };

	/// <summary>
	/// Waits a second after opening so the pop-in has run before a test taps one of the group's
	/// buttons.
	/// </summary>
	static void OpenGroup() {
		Menu();
		Tap("ButtonOpen", "Hien");
		Wait(1);
	}

	[Fact]
	public void MenuSeedsDefaultsAndSlidesItsButtonsIn() {
		Host.Start();
		// These values are set before the 2.5 s of frames. The asserts then show that seeding
		// fills the missing hp and saiyan defaults (100 and 10), keeps the mana of 300 already
		// stored, and shows the stored gold as "42".
		PlayerPrefs.SetFloat("mana", 300);
		PlayerPrefs.SetFloat("gold", 42);
		Wait(2.5f);
		Assert.Equal(new[] { 100f, 300f, 10f }, new[] { "hp", "mana", "saiyan" }.Select(PlayerPrefs.GetFloat));
		Assert.Equal(new Vector3(3.5f, 2.25f), Find("logo").transform.position);
		Assert.Equal(new Vector3(3.5f, -.12f), Find("PlayButton").transform.position);
		Assert.Equal(new Vector3(5.42f, -2.67f), Find("ButtonOpen").transform.position);
		Assert.Equal("42", Text("goldText"));
		// The viewport x follows from the camera offset. For example, cameraX 0.25 gives (6.4 -
		// 0.25) / 12.8 = 0.48.
		float cameraX = Camera.main.transform.position.x;
		var viewport = Find("UICamera").GetComponent<Camera>();
		Assert.InRange(cameraX, 0.2f, 0.3f);
		Assert.Equal((6.4f - cameraX) / 12.8f, viewport.rect.x, 3);
		Assert.Equal((0, 0.5f, 1), (viewport.rect.y, viewport.rect.width, viewport.rect.height));
		Assert.Equal(1, viewport.orthographicSize);
	}

	[Fact]
	public void PlayGrowsTheEffectThenLoadsPlayHalfASecondLater() {
		Menu();
		Tap("PlayButton", "PlayButton");
		// At 0.3 s the effect is still growing and the level is still Menu. By 0.55 s play has
		// loaded.
		Wait(0.3f);
		Assert.InRange(Find("effPlay").transform.localScale.x, 0.2f, 0.74f);
		Assert.Equal("Menu", Application.loadedLevelName);
		Wait(0.25f);
		Assert.Equal("play", Application.loadedLevelName);
	}

	[Fact]
	public void ButtonGroupPopsInIgnoresTapsMeanwhileAndCloses() {
		Menu();
		Tap("ButtonOpen", "Hien");
		var buttons = groupButtons.Select(Find).ToArray();
		// At 0.4 s the first button has begun to grow while the last is still at zero. The tap at
		// 196 comes mid-animation and is ignored, so one second later the group is fully open. The
		// third tap closes it: all scales reach zero while the slide fill is only partway, and 0.5
		// s later the group object is gone.
		Wait(0.4f);
		Assert.True(buttons[0].transform.localScale.x > 0);
		Assert.Equal(Vector3.zero, buttons[4].transform.localScale);
		Tap("ButtonOpen", "Hien");
		Wait(1);
		Assert.All(buttons, b => Assert.Equal(new Vector3(1, 1), b.transform.localScale));
		Assert.Equal(1f, Sprite("slide").fillAmount);
		Tap("ButtonOpen", "Hien");
		Wait(1);
		Assert.Equal(Vector3.zero, buttons[4].transform.localScale);
		Assert.InRange(Sprite("slide").fillAmount, 0.01f, 0.99f);
		Wait(0.5f);
		Assert.Null(Find("ButtonGroup"));
	}

	[Fact]
	public void ShopButtonLoadsTheShop() {
		OpenGroup();
		Tap("saiButton", "shop");
		Assert.Equal("shop", Application.loadedLevelName);
	}

	[Fact]
	public void RateOpensTheStorePage() {
		OpenGroup();
		Tap("rateButton", "ratebu");
		Assert.StartsWith("https://play.google.com/store/", Engine.OpenedURL);
	}

	[Fact]
	public void ShareWritesAPngOfTheScreen() {
		OpenGroup();
		Tap("fbButton", "fv");
		// Takes the newest PNG because the temp data folder outlives test runs and may hold older
		// screenshots.
		var file = new DirectoryInfo(Application.persistentDataPath).GetFiles("*.png").OrderBy(f => f.LastWriteTimeUtc).Last();
		Assert.Matches(@"^\d{4}-\d\d-\d\d-\d{6}\.png$", file.Name);
		var png = File.ReadAllBytes(file.FullName);
		// These bytes are the PNG signature. Width and height are the big-endian IHDR fields at
		// offsets 16 and 20, and they match the stub screen of 1280 x 720.
		Assert.Equal(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, png[..8]);
		Assert.Equal((1280, 720), (BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(16)), BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(20))));
		var pixels = new MemoryStream();
		// IHDR ends at byte 33 (8 signature + 4 length + 4 type + 13 data + 4 CRC). The next
		// chunk's length is read at 33 and its data starts at 41. The decompressed size is 720
		// rows of one filter byte plus 1280 RGB triples: 720 * 3841 = 2,765,520.
		new ZLibStream(new MemoryStream(png, 41, BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(33))), CompressionMode.Decompress).CopyTo(pixels);
		Assert.Equal(720 * (1 + 1280 * 3), pixels.Length);
	}

	[Fact]
	public void BackKeyQuitsTheMenuAndReturnsToItFromPlayAndShop() {
		foreach (var level in new[] { "play", "shop" }) {
			Menu();
			Engine.LoadLevel(level);
			Wait(0.1f);
			Host.Key(KeyCode.Escape);
			Assert.Equal("Menu", Application.loadedLevelName);
		}
		// QuitAsked is static and may already be set, so it is cleared before the final Escape on
		// the menu.
		Engine.QuitAsked = false;
		Wait(0.1f);
		Host.Key(KeyCode.Escape);
		Assert.True(Engine.QuitAsked);
	}

	[Fact]
	public void BuyingAnUpgradeSpendsGoldAndRaisesTheStoredMaximum() {
		Menu();
		Engine.LoadLevel("shop");
		// This gold is set after the shop loads. With only 4 gold the first purchase fails,
		// leaving count 0 and hp 100.
		PlayerPrefs.SetFloat("gold", 4);
		Tap("buy_hp", "OnClickDown");
		Assert.Equal((0, 4f, 100f), (PlayerPrefs.GetInt("countShophp"), PlayerPrefs.GetFloat("gold"), PlayerPrefs.GetFloat("hp")));
		PlayerPrefs.SetFloat("gold", 1000);
		Tap("buy_hp", "OnClickDown");
		// One purchase costs 5 and raises hp from 100 to 120. The next price is 15, and the bar
		// reads 120 / 200 = 0.6.
		Assert.Equal((1, 995f, 120f), (PlayerPrefs.GetInt("countShophp"), PlayerPrefs.GetFloat("gold"), PlayerPrefs.GetFloat("hp")));
		Assert.Equal(("995", "15", "120 / 200 (HP)"), (Text("coins"), Text("price_hp"), Text("value_hp")));
		Assert.Equal(0.6f, Sprite("bar_hp").fillAmount, 3);
		PlayerPrefs.SetFloat("gold", 5000);
		for (int i = 0; i < 5; i++) Tap("buy_hp", "OnClickDown");
		// The four purchases from 120 to 200 cost 405 in total. The fifth tap buys nothing because
		// hp is at its cap. The label then drops its "(HP)" suffix.
		Assert.Equal((5, 4595f, 200f), (PlayerPrefs.GetInt("countShophp"), PlayerPrefs.GetFloat("gold"), PlayerPrefs.GetFloat("hp")));
		Assert.Equal(("250", "200 / 200"), (Text("price_hp"), Text("value_hp")));
		Assert.Equal(200f, PlayerPrefs.GetFloat("mana"));
	}

	[Fact]
	public void AdMobRequestsInterstitialAtStartAndServesBannerAndRewardedVideo() {
		var log = Output();
		Menu();
		// The interstitial requested at startup can be shown once. A second show fails until
		// another is requested, and the rewarded video behaves the same way.
		Assert.True(GoogleMobileAdsScript.ShowInterstitial());
		Assert.False(GoogleMobileAdsScript.ShowInterstitial());
		Tap("Ads", "CreateBanner");
		Tap("Ads", "ShowBanner");
		Tap("Ads", "HideBanner");
		GoogleMobileAdsScript.RequestRewardBasedVideo();
		Assert.True(GoogleMobileAdsScript.ShowVideo());
		Assert.False(GoogleMobileAdsScript.ShowVideo());
		Assert.Contains("banner shown at Bottom", log.ToString());
		Assert.Contains("banner hidden", log.ToString());
	}

	[Fact]
	public void UnityAdsInitialiseInTheMenuAndShowAtGameOver() {
		var log = Output();
		Play();
		// Setting heart to zero ends the run within 0.1 s, which triggers the Unity Ads show.
		PlayerControl.heart = 0;
		Wait(0.1f);
		Assert.Contains("initialised game 1234567", log.ToString());
		Assert.Contains("initialised game helper-settings", log.ToString());
		Assert.Contains("Unity Ads: showed an ad", log.ToString());
	}
}
