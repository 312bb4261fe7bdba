/*
 * Checks the play level: scoring, lanes, skills, mana, pickups, enemies, UFOs, bosses, game over
 * and self-removing effects. Most tests start from Play, which leaves only the named spawners
 * running. They then set PlayerControl's static mana, heart or score, tap the player's methods or
 * spawn prefabs, and step time with Wait. Mana regenerates between frames, so mana checks use
 * narrow ranges rather than exact values.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayTests : Game {
	static float Mana => PlayerControl.mana;

	[Fact]
	public void RunCountsScoreScrollsTheBackgroundAndStartsTheSecondSpawnerPast200() {
		Menu();
		Engine.LoadLevel("play");
		Wait(0.1f);
		// PanelPlay exists only after the tutorial is closed through tab1.
		Assert.Null(Find("PanelPlay"));
		Tap("tutorial", "tab1");
		Assert.NotNull(Find("PanelPlay"));
		float score = PlayerControl.score;
		Wait(0.6f);
		// Over 0.6 s the score rises by exactly 2, and the label shows it with an " m" suffix.
		Assert.Equal(score + 2, PlayerControl.score);
		Assert.Equal(PlayerControl.score + " m", Text("score"));
		var background = Find("background").transform;
		float x = background.position.x;
		Wait(0.5f);
		// The background moves left 1 unit per second, so it moves 0.5 in 0.5 s.
		Assert.Equal(x - 0.5f, background.position.x, 3);
		// Just before the wrap point, 0.1 s of movement reaches about -12.89. A forward jump of
		// 25.6 to about 12.71 falls in the asserted range.
		background.localPosition = new Vector3(-12.79f, 0);
		Wait(0.1f);
		Assert.InRange(background.position.x, 12.6f, 12.8f);
		Assert.Null(Find("SpawmEnemy2"));
		// Once the score reaches 200, the second enemy spawner appears within 0.35 s.
		PlayerControl.score = 200;
		Wait(0.35f);
		Assert.NotNull(Find("SpawmEnemy2"));
	}

	[Fact]
	public void LaneChangesOneStepWithTeleportAndSoundButNotPastTopOrBottom() {
		var player = Play();
		Tap("Player", "Up");
		// Up moves from the middle lane to the top lane (y 1.5), and a second Up keeps the player
		// there. Three Downs stop at the bottom lane (y -2.1). The teleport effect is gone 1.1 s
		// later.
		Assert.Equal((PlayerControl._position.top, 1.5f), (player._pos, player.transform.position.y));
		Assert.Equal("telenor", Find("tele(Clone)").GetComponentInChildren<SpriteRenderer>().sprite.name);
		Assert.True(player.audiS.isPlaying);
		Tap("Player", "Up");
		Assert.Equal(PlayerControl._position.top, player._pos);
		for (int i = 0; i < 3; i++) Tap("Player", "Down");
		Assert.Equal((PlayerControl._position.bot, -2.1f), (player._pos, player.transform.position.y));
		Wait(1.1f);
		Assert.Null(Find("tele(Clone)"));
	}

	[Fact]
	public void Skill1CostsEightAndShootsWhenTheAnimationCompletes() {
		var player = Play();
		// A mana of 7 is below the cost of 8, so Skill1 leaves the player running.
		PlayerControl.mana = 7;
		Tap("Player", "Skill1");
		Assert.Equal(PlayerControl.status.run, player._stt);
		var enemy = Spawn("enemy1", 3, -0.3f).GetComponent<enemyControl>();
		// With speed 0 the enemy stays at x 3, in the player's middle lane, for the shot to reach
		// it.
		enemy.Speed = 0;
		PlayerControl.mana = 100;
		Tap("Player", "Skill1");
		Assert.InRange(Mana, 92, 92.1f);
		Assert.True(player.skill1.activeSelf);
		// The shot appears between 0.4 s and 0.55 s, which is when the animation completes. It
		// moves right and destroys the enemy within the next 0.5 s.
		Wait(0.4f);
		Assert.Null(Find("norskill1"));
		Wait(0.15f);
		Assert.True(Find("norskill1").GetComponent<Rigidbody2D>().velocity.x > 0);
		Wait(0.5f);
		Assert.True(enemy == null);
	}

	// Skill 1's shot is out and its return to running still pending; mana is 100.
	static PlayerControl PlayJustAfterSkill1Shot() {
		var player = Play();
		Tap("Player", "Skill1");
		// After 0.55 s the shot from the previous test has appeared. Mana is then reset so the
		// next skill's cost is measured from 100.
		Wait(0.55f);
		PlayerControl.mana = 100;
		return player;
	}

	[Fact]
	public void Skill2BurstsShotsForOneSecondWithoutLaneChange() {
		var player = PlayJustAfterSkill1Shot();
		Tap("Player", "Skill2");
		// Skill2 costs 35. During the burst, Up is ignored. A second later the lane change works
		// again.
		Assert.InRange(Mana, 65, 65.1f);
		Wait(0.8f);
		Tap("Player", "Up");
		Assert.Equal(PlayerControl._position.mid, player._pos);
		Assert.True(All<skill1Control>().Length >= 3);
		Wait(1);
		Tap("Player", "Up");
		Assert.Equal(PlayerControl._position.top, player._pos);
	}

	[Fact]
	public void KamehamehaCostsSixtyAndFiresItsBeamForOneAndAHalfSeconds() {
		var player = PlayJustAfterSkill1Shot();
		Tap("Player", "Skillkame");
		// The Kamehameha costs 60. Its beam exists at 1 s and is gone by 2.2 s, after which the
		// player is running again and the effect is hidden.
		Assert.InRange(Mana, 40, 40.1f);
		Assert.Equal(new Color(0.76f, 0.89f, 1), player.EffSkillKame.GetComponent<SpriteRenderer>().color);
		Wait(1);
		Assert.NotNull(Find("norskill3"));
		Wait(1.2f);
		Assert.Null(Find("norskill3"));
		Assert.Equal(PlayerControl.status.run, player._stt);
		Assert.False(player.EffSkillKame.activeSelf);
	}

	[Fact]
	public void SuperSaiyanNeedsManaAndAnEmptyCooldownThenWearsOff() {
		var player = Play();
		PlayerControl.timesai = 2;
		PlayerControl.mana = 100;
		Tap("Player", "SayianBH");
		Sprite("SaiyanButton").fillAmount = 0;
		PlayerControl.mana = 89;
		Tap("Player", "SayianBH");
		// Neither earlier tap transformed the player. The first had full mana but the button's
		// fill was not yet cleared. The second had the fill cleared but only 89 mana, against the
		// cost of 90 seen at 416.
		Assert.Equal(PlayerControl.saiyan.nor, player._sai);
		var enemy = Spawn("enemy1", 0, 1.5f);
		PlayerControl.mana = 100;
		Tap("Player", "SayianBH");
		Assert.Equal(PlayerControl.saiyan.saiyan, player._sai);
		Assert.InRange(Mana, 10, 10.1f);
		Wait(0.1f);
		// While Super Saiyan, an enemy placed on the player's lane is destroyed within 0.1 s.
		Assert.True(enemy == null);
		PlayerControl.mana = 0;
		// In Saiyan form, Skill1 fires even with zero mana and shoots saiyanskill1.
		Tap("Player", "Skill1");
		Assert.Equal(PlayerControl.status.skill1, player._stt);
		Wait(0.6f);
		Assert.NotNull(Find("saiyanskill1"));
		Wait(1.4f);
		// With timesai at 2, the form has worn off 2.1 s after transforming, and its effect has
		// been removed.
		Assert.Equal(PlayerControl.saiyan.nor, player._sai);
		Assert.Null(Find("effS(Clone)"));
	}

	[Fact]
	public void ManaRefillsToItsMaximumAndBarsAndButtonsFollow() {
		Play();
		PlayerControl.mana = 50;
		PlayerControl.heart = 25;
		Wait(1);
		// Mana rises from 50 to about 53 in one second. The bar is mana / 200, and heart 25 gives
		// a fill of 0.25.
		Assert.InRange(Mana, 52.9f, 53.1f);
		Assert.Equal(Mana / 200, Sprite("manaBar").fillAmount, 2);
		Assert.Equal(0.25f, Sprite("heartBar").fillAmount);
		// At about 53 mana, the 8- and 35-cost skills show at full alpha. Kamehameha (60) shows at
		// 0.7 and Saiyan (90) at 0.3.
		Assert.Equal((1, 1, 0.7f, 0.3f), (Sprite("buttonSkill1").color.a, Sprite("buttonSkill2").color.a, Sprite("buttonKame").color.a, Sprite("mosaiyan").color.a));
		PlayerControl.mana = 199.99f;
		Wait(1);
		// Starting from 199.99, one second of refill ends no more than 0.06 above 200.
		Assert.InRange(Mana, 200, 200.06f);
	}

	[Fact]
	public void PickupsRefillManaAndHealthAndAddGold() {
		Play();
		SpawmBoss.countboss = 2;
		// The player stands in the middle lane at x -2.5. daumana restores mana to 200, daumau
		// restores heart to 100, and dau restores both.
		foreach (var (bean, mana, heart) in new[] { ("daumana", 200f, 1f), ("daumau", 0f, 100f), ("dau", 200f, 100f) }) {
			PlayerControl.mana = 0;
			PlayerControl.heart = 1;
			Spawn(bean, -2.5f, -0.3f);
			Wait(0.2f);
			Assert.InRange(Mana, mana, mana + 1);
			Assert.Equal(heart, PlayerControl.heart);
		}
		Spawn("coin", -2.5f, -0.3f);
		Wait(0.2f);
		Assert.Equal(("1", 1f), (Text("gold"), PlayerPrefs.GetFloat("gold")));
		Spawn("coinsbig", -2.5f, -0.3f);
		var missed = Spawn("coin", 0, 1.5f);
		Wait(2.5f);
		// The big coin adds 100 on top of the earlier coin. The coin on the top lane is never
		// collected and has been removed by the end of the wait.
		Assert.Equal("101", Text("gold"));
		Assert.True(missed == null);
	}

	[Fact]
	public void EnemiesSpawnInLanesStopWhenHitDieAndHurtThePlayer() {
		Play("SpawmEnemy");
		Wait(3.1f);
		// After 3.1 s at least one enemy exists, and the spawner is then switched off so no others
		// appear.
		Find("SpawmEnemy").SetActive(false);
		var enemy = All<enemyControl>().First();
		Assert.Contains(enemy.name, new[] { "enemy1", "enemy2" });
		Assert.Contains(enemy.transform.position.y, Lanes);
		float x = enemy.transform.position.x;
		enemy.hit(1);
		Wait(0.2f);
		// A hit of 1 holds the enemy in place for at least 0.2 s, and it moves left again by 0.5
		// s. A hit of 100 kills it and counts one kill.
		Assert.Equal(x, enemy.transform.position.x);
		Wait(0.3f);
		Assert.True(enemy.transform.position.x < x);
		enemy.hit(100);
		Wait(0.1f);
		Assert.True(enemy == null);
		Assert.Equal(1, PlayerControl.countEnemy);
		PlayerControl.heart = 100;
		var touching = Spawn("enemy2", -3, -0.3f);
		Wait(0.1f);
		// An enemy2 spawned on the player costs 8 heart and is destroyed by the contact.
		Assert.Equal(92, PlayerControl.heart);
		Assert.True(touching == null);
	}

	[Fact]
	public void OneUfoAtATimeHopsLanesAndItsShotsRemovePlayerShots() {
		Play("UFOSpawm");
		Wait(10.5f);
		var ufo = Assert.Single(All<ufoControl>()).transform;
		Assert.Contains(ufo.position.y, Lanes);
		// After 10.5 s exactly one UFO sits on a lane, between x 4 and 6.3. Seven seconds later
		// there is still only one.
		Assert.InRange(ufo.position.x, 4, 6.3f);
		Wait(7);
		Assert.Single(All<ufoControl>());
		var shot = Spawn("norskill1", 0, 0);
		Spawn("skilufo", 0, 0);
		Wait(0.05f);
		// A UFO shot overlapping a player shot removes the player shot.
		Assert.True(shot == null);
	}

	[Fact]
	public void BossPanelFreezesPlayThenTheBossFightsAndDropsABigCoin() {
		Play();
		PlayerControl.score = 98;
		Wait(0.35f);
		// A score of 98 brings up the boss panel within 0.35 s, and a timeScale of 0 freezes play.
		// The first boss has 7 damage and 12 heart.
		Assert.Equal(0, Time.timeScale);
		Assert.Equal("boss1", Sprite("imgBoss").spriteName);
		var boss = Find("boss1");
		var enemy = boss.GetComponent<enemyControl>();
		Assert.Equal((7f, 12f, "boss1"), (enemy.dame, enemy.heart, boss.GetComponent<SpriteRenderer>().sprite.name));
		Assert.NotNull(Find("aura1"));
		Wait(2);
		// Two seconds later time runs again and the panel is gone.
		Assert.Equal(1, Time.timeScale);
		Assert.Null(Find("PanelEff"));
		Wait(0.5f);
		Assert.InRange(boss.transform.position.x, 3.9f, 6);
		Assert.Contains(boss.transform.position.y, Lanes);
		enemy.hit(6);
		Wait(0.1f);
		// A hit of 6 takes half of the boss's 12 heart, so the bar reads 0.5. The second hit kills
		// it, removes the bar and drops a big coin.
		Assert.Equal(0.5f, Sprite("bossBarFill").fillAmount);
		enemy.hit(6);
		Wait(0.1f);
		Assert.True(boss == null);
		Assert.Null(Find("bossBar"));
		Assert.NotNull(Find("coinsbig(Clone)"));
		Assert.Equal(1, PlayerControl.countBossdie);
	}

	[Fact]
	public void NoSecondBossWhileOneLivesAndEachNextIsStronger() {
		Play();
		PlayerControl.score = 99;
		Wait(0.1f);
		var first = Find("boss1");
		PlayerControl.score = 199;
		Wait(0.1f);
		// Reaching 199 while the first boss lives adds no boss. Once it dies, the second boss has
		// double the damage and heart: 14 and 24.
		Assert.Equal(1, SpawmBoss.countboss);
		first.GetComponent<enemyControl>().hit(100);
		Wait(0.1f);
		var second = Find("boss1");
		Assert.Equal(2, SpawmBoss.countboss);
		Assert.Equal((14f, 24f, "boss2"), (second.GetComponent<enemyControl>().dame, second.GetComponent<enemyControl>().heart, second.GetComponent<SpriteRenderer>().sprite.name));
	}

	[Fact]
	public void GameOverShowsScoreBestGoldAndAnInterstitial() {
		var log = Output();
		var player = Play();
		PlayerPrefs.SetFloat("gold", 7);
		Wait(0.65f);
		PlayerControl.heart = 0;
		Wait(1);
		// Within a second of heart reaching zero, the player is destroyed and the over panel moves
		// to the origin. The new score is shown both as the score and as the stored best.
		Assert.True(player == null);
		Assert.Null(Find("PanelPlay"));
		Assert.Equal(Vector3.zero, Find("PanelOver").transform.position);
		var score = PlayerControl.score + "";
		Assert.Equal((score, score, "7"), (Text("scoreOver"), Text("bestOver"), Text("goldOver")));
		Assert.Equal((int)PlayerControl.score, PlayerPrefs.GetInt("best"));
		Assert.Contains("AdMob: showed InterstitialAd", log.ToString());
		// The interstitial can be shown again, so a new one was requested after the game-over
		// show.
		Assert.True(GoogleMobileAdsScript.ShowInterstitial());
	}

	[Fact]
	public void BestScoreIsKeptWhenNotBeaten() {
		Play();
		PlayerPrefs.SetInt("best", 500);
		PlayerControl.heart = 0;
		Wait(0.1f);
		// A stored best of 500 above the run's score is kept.
		Assert.Equal("500", Text("bestOver"));
	}

	[Fact]
	public void GameOverPanelReplaysGoesHomeAndOpensTheShop() {
		foreach (var (method, level) in new[] { ("rePlay", "play"), ("home", "Menu"), ("Shop", "shop") }) {
			Play();
			PlayerControl.heart = 0;
			Wait(0.1f);
			// Each over-panel button loads its level, and the panel is gone after the load.
			Tap("PanelOver", method);
			Assert.Equal(level, Application.loadedLevelName);
			Assert.Null(Find("PanelOver"));
		}
	}

	[Fact]
	public void EffectsRemoveThemselves() {
		Play();
		var grow = Spawn("effng", 0, 0);
		var bean = Spawn("effDau", 0, 0);
		var coin = Spawn("coinEff", 0, 0);
		Wait(0.45f);
		// effng has grown past a scale of 4 at 0.45 s and is gone by 0.55 s. effDau is gone by
		// 1.05 s and coinEff by 3.05 s.
		Assert.True(grow.transform.localScale.x > 4);
		Assert.Equal(("Player", 10), (coin.GetComponentsInChildren<ParticleRenderer>()[0].sortingLayerName, coin.GetComponentsInChildren<ParticleRenderer>()[0].sortingOrder));
		Wait(0.1f);
		Assert.True(grow == null);
		Wait(0.5f);
		Assert.True(bean == null);
		Wait(2);
		Assert.True(coin == null);
	}
}
