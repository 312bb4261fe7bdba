// The scenes and prefabs that Unity would load, built in code: each object with just the components, references and
// values that the scripts use (placeholder values where a scene would hold them). Pure effects stay blank.
using System;
using System.Linq;
using Spine.Unity;
using UnityEngine;

/// <summary>
/// Builds the prefab assets in Register and the three level builders that Engine.LoadLevel runs by
/// name; the helpers at the end create objects, colliders and NGUI widgets.
/// </summary>
public static class Scenes {
	/// <summary>
	/// Lane heights for the children of each enemy spawner; the spawners sit at the root with y 0,
	/// so world y equals these values, and the player starts at -0.3, the middle one.
	/// </summary>
	static readonly float[] lanes = { 1.5f, -0.3f, -2.1f };
	/// <summary>
	/// Lets Register run only once: a second run would call Engine.Asset again, replacing every
	/// registered prefab with a new object and leaving the first set in the engine's object list.
	/// </summary>
	static bool registered;

	public static void Register() {
		if (registered) return;
		registered = true;
		// Engine.LoadLevel looks names up in a case-sensitive dictionary, so Menu must be
		// capitalised and play and shop must not.
		Engine.Level("Menu", Menu);
		Engine.Level("play", Play);
		Engine.Level("shop", Shop);

		// Each tuple is name, speed, damage and health; every enemy prefab gets a 1 by 1 collider
		// tagged enemy.
		foreach (var (name, speed, damage, health) in new[] { ("enemy1", 3f, 5f, 10f), ("enemy2", 4f, 8f, 20f) })
			Box(Engine.Asset(name), "enemy").AddComponent<enemyControl>().With(e => { e.Speed = speed; e.dame = damage; e.heart = health; });
		// The UFO keeps enemyControl's own default Speed.
		var ufo = Box(Engine.Asset("ufo1"), "enemy");
		ufo.AddComponent<enemyControl>().With(e => { e.dame = 10; e.heart = 30; });
		ufo.AddComponent<ufoControl>();
		var boss = Box(Engine.Asset("boss1"), "enemy", 2, 2);
		boss.AddComponent<SpriteRenderer>();
		boss.AddComponent<enemyControl>();
		// The auras are inactive children of the boss prefab; when a boss is cloned, Engine.Clone
		// maps the eff array element by element, so each copy points at its own auras.
		boss.AddComponent<BossControl>().eff = new[] { "aura1", "aura2", "aura3" }.Select(n => Make(n, boss, active: false)).ToArray();
		var bullet = Box(Engine.Asset("skilufo"), "Untagged", 0.5f, 0.3f);
		bullet.AddComponent<SpriteRenderer>();
		bullet.AddComponent<enemyControl>().With(e => { e.Speed = 8; e.dame = 5; e.heart = 1; });
		bullet.AddComponent<skillufoControl>();

		// For each form there is a 0.5 by 0.5 shot, with a Rigidbody2D so the engine moves it by
		// its velocity, and a 20 by 1 beam at twice the damage: nor gives 10 and 20, saiyan gives
		// 20 and 40.
		foreach (var (form, damage) in new[] { ("nor", 10f), ("saiyan", 20f) }) {
			var shot = Box(Engine.Asset(form + "skill1"), "bulletskill", 0.5f, 0.5f);
			shot.AddComponent<Rigidbody2D>();
			shot.AddComponent<skill1Control>().dame = damage;
			Box(Engine.Asset(form + "skill3"), "Untagged", 20, 1).AddComponent<skill1Control>().dame = 2 * damage;
		}
		Box(Engine.Asset("effS"), "Untagged", 24, 8).AddComponent<effSControl>();
		// As a child of the tele asset, this sprite shares the asset's root and stays out of the
		// scene until the asset is instantiated.
		var tele = Make("teleSprite", Engine.Asset("tele"));
		tele.AddComponent<SpriteRenderer>();
		tele.AddComponent<telecontrol>().spr = Sprites("telenor", "telesaiyan");

		foreach (var (name, tag) in new[] { ("dau", "dau"), ("daumana", "daumana"), ("daumau", "daumau"), ("coin", "gold"), ("coinsbig", "bigcoin") })
			Box(Engine.Asset(name), tag).AddComponent<daucontrol>();
		// Prefab must find the coinsbig asset that the loop above made; if this ran first, Load
		// would make a blank asset, the loop's Asset call would replace it, and the gift would
		// hang on an object nothing loads.
		Make("gift", Prefab("coinsbig")).AddComponent<gifteffControl>();
		Engine.Asset("effDau").AddComponent<destroyGOBS>();
		Engine.Asset("effPush").AddComponent<destroyGOBS>().timeDelay = 0.5f;
		Engine.Asset("effng").AddComponent<controlEffStart>();
		var coinEff = Engine.Asset("coinEff");
		coinEff.AddComponent<particleRenderControl>();
		Make("sparks", coinEff).AddComponent<ParticleRenderer>();
	}

	/// <summary>
	/// Builders run while Engine.loading is set, so AddComponent sends no Awake or OnEnable here;
	/// every reference below is in place before LoadLevel enables the level's root objects.
	/// </summary>
	static void Menu() {
		var cam = Camera();
		cam.AddComponent<CameraControll>().speed = 0.1f;
		// The corners span 6.4 across and 7.2 down, the height of the main camera's view at
		// orthographic size 3.6.
		Make("UICamera").AddComponent<UIViewport>().With(v => {
			v.gameObject.AddComponent<Camera>();
			v.topLeft = Make("topLeft", x: 0, y: 3.6f).transform;
			v.bottomRight = Make("bottomRight", x: 6.4f, y: -3.6f).transform;
		});
		// The logo starts at y 6 and the play button at y -6, both outside the ±3.6 that the
		// camera at the origin shows.
		var logo = Make("logo", x: 3.5f, y: 6);
		var play = Make("PlayButton", x: 3.5f, y: -6);
		var effect = Make("effPlay", play, active: false);
		effect.transform.localScale = new Vector3(0.1f, 0.1f);
		play.AddComponent<ButtonControl>().ef = effect;
		// The group starts inactive, so its five buttons are not live: GameObject.Find, and with
		// it the host's tap command, cannot reach them until the group is activated.
		var group = Make("ButtonGroup", active: false);
		var open = Make("ButtonOpen", x: 9, y: -2.67f);
		open.AddComponent<ButtonOpenControl>().groupbt = group;
		Make("MenuControl").AddComponent<MenuControl>().With(m => { m.logo = logo; m.PlayButton = play; m.ButtonOpen = open; });
		var buttons = new[] { "saiButton", "leaderButton", "archeButton", "rateButton", "fbButton" }.Select(n => Make(n, group)).ToArray();
		// Only sai, rate and fb (indices 0, 3 and 4) get a ButtonControl; a message sent to
		// leaderButton or archeButton finds no receiver and is only logged.
		foreach (var b in new[] { buttons[0], buttons[3], buttons[4] }) b.AddComponent<ButtonControl>();
		group.AddComponent<ButtonGrupucontrol>().With(g => {
			g.saiButton = buttons[0]; g.leaderButton = buttons[1]; g.archeButton = buttons[2]; g.rateButton = buttons[3]; g.fbButton = buttons[4];
		});
		Sprite("slide", group).AddComponent<slideControl>();
		Label("goldText").AddComponent<goldtextControl>();
		var ads = Make("Ads");
		ads.AddComponent<GoogleMobileAdsScript>();
		ads.AddComponent<OnoReques_AD>();
		ads.AddComponent<Unity_Request>().unityID = "1234567";
		ads.AddComponent<UnityAdsExample>();
	}

	/// <summary>
	/// Each tuple builds one upgrade row (hp, mana, saiyan): a price label, a value label, a bar,
	/// an effect and a buy button that holds the other four.
	/// </summary>
	static void Shop() {
		Camera();
		Make("ShopControl").AddComponent<ShopControl>();
		Label("coins").AddComponent<textcoinShopControl>();
		foreach (var (pre, values, max, unit) in new[] {
			("hp", new float[] { 100, 120, 140, 160, 180 }, 200f, "HP"),
			("mana", new float[] { 200, 230, 260, 290, 320 }, 350f, "MP"),
			("saiyan", new float[] { 10, 12, 14, 16, 18 }, 20f, "s") }) {
			var price = Label("price_" + pre);
			// Prices and values line up index for index, five each, and each row gets its own
			// price array.
			price.AddComponent<TextGoldBuyControl>().With(t => { t.Pre = pre; t.goldvalue = new float[] { 5, 15, 40, 100, 250 }; });
			var value = Label("value_" + pre);
			// MaxValue lies above the last value: hp's values end at 180 and its maximum is 200.
			value.AddComponent<TextValueControl>().With(t => { t.Pre = pre; t.value = values; t.MaxValue = max; t.valuenam = unit; });
			var bar = Sprite("bar_" + pre);
			bar.AddComponent<heartControl>().With(h => { h.Pre = pre; h.MaxValue = max; });
			var eff = Make("eff_" + pre);
			eff.AddComponent<ParticleSystem>();
			eff.AddComponent<effShopControl>();
			var buy = Make("buy_" + pre);
			buy.AddComponent<AudioSource>();
			buy.AddComponent<pushButtonControl>().With(b => { b.Pre = pre; b.Textcoin = price; b.TextValue = value; b.ValueBar = bar; b.eff = eff; });
		}
	}

	static void Play() {
		// Here the camera also gets a 13 by 8 collider, so objects entering or leaving that box
		// exchange trigger messages with it.
		Box(Camera(), "MainCamera", 13, 8);
		foreach (var x in new[] { 0f, 12.8f }) Make("background", x: x).AddComponent<bgMove>().With(b => { b.speed = 1; b.size = 12.8f; });

		var panelPlay = Make("PanelPlay");
		Sprite("heartBar", panelPlay).AddComponent<heartbarControl>();
		Sprite("manaBar", panelPlay).AddComponent<Manacontrol>();
		foreach (var (name, cost) in new[] { ("buttonSkill1", 8f), ("buttonSkill2", 35f), ("buttonKame", 60f) })
			Sprite(name, panelPlay).AddComponent<buttonsprcontrol>().ss = cost;
		var saiyanButton = Sprite("SaiyanButton", panelPlay);
		saiyanButton.AddComponent<SaiyanButtonControl>();
		Sprite("mosaiyan", saiyanButton).AddComponent<mosaiyancontrol>().ss = 90;
		Make("tutorial").AddComponent<tutorial>().panelplay = panelPlay;

		// PanelOver and its labels start inactive, so they get no Start or Update, and Host.Screen
		// does not list them until the panel is shown.
		var panelOver = Make("PanelOver", active: false);
		panelOver.AddComponent<panelOvercontrol>();
		Label("scoreOver", panelOver).AddComponent<textOverControl>();
		Label("bestOver", panelOver).AddComponent<BestOverText>();
		Label("goldOver", panelOver).AddComponent<goldOvercontrol>();
		Make("admob", panelOver).AddComponent<OnoAdmob>();
		Make("unityAds", panelOver).AddComponent<Unity_Show>();

		var panelEff = Make("PanelEff", active: false);
		var bossPanel = Make("bossPanel", panelEff);
		var warning = Label("bossWarning", bossPanel, active: false);
		warning.GetComponent<UILabel>().text = "BOSS";
		warning.AddComponent<lbeffgift>();
		bossPanel.AddComponent<PanelEffControl>().With(p => {
			p._startPoint = new Vector2(0, 8); p._targetPoint = new Vector2(0, 0); p._endPoint = new Vector2(0, 8); p.efff = warning;
		});
		Sprite("imgBoss", bossPanel).AddComponent<imgBossControl>().With(i => {
			// Names and sizes are index-aligned, three each, as are the three boss sprites given
			// to SpawmBoss below.
			i.nameBoss = new[] { "boss1", "boss2", "boss3" };
			i.SIZEZZ = new[] { new Vector2(200, 200), new Vector2(240, 220), new Vector2(280, 240) };
		});
		var bossBar = Make("bossBar", active: false);
		var bossBarFill = Sprite("bossBarFill", bossBar);
		bossBarFill.AddComponent<bossbarcontrol>();

		var enemies = new[] { Prefab("enemy1"), Prefab("enemy2") };
		var spawmEnemy2 = Make("SpawmEnemy2", x: 8, active: false);
		// Both spawners sit at x 8 and get three lane children and the same enemies array; the
		// second starts inactive, and PlayerControl holds it as spawmenemy2.
		foreach (var spawner in new[] { Make("SpawmEnemy", x: 8), spawmEnemy2 }) {
			foreach (var y in lanes) Make("lane", spawner, 0, y);
			spawner.AddComponent<SpawmEnemy>().Enemy = enemies;
		}
		Make("UFOSpawm", x: 8).AddComponent<UFOSpawm>().ufo = Prefab("ufo1");
		Make("SpawmBoss", x: 8).AddComponent<SpawmBoss>().With(s => {
			s.Boss = Prefab("boss1"); s.PanelEff = panelEff; s.spr = Sprites("boss1", "boss2", "boss3"); s.sprpar = bossBar; s.sprchil = bossBarFill;
		});
		Make("SpawmDau", x: 8).AddComponent<SpawmDau>().dau = new[] { Prefab("dau"), Prefab("daumana"), Prefab("daumau") };
		Make("spawmgold", x: 8).AddComponent<spawmgold>().dau = Prefab("coin");

		// The player has a 1 by 1 collider tagged Player at x -3.64, at the middle lane's height.
		var player = Box(Make("Player", x: -3.64f, y: -0.3f), "Player");
		player.AddComponent<Rigidbody2D>();
		player.AddComponent<AudioSource>();
		// loop must be set before AnimationName, because the setter starts the animation with
		// whatever loop holds at that moment; in the other order norrun would play only once.
		player.AddComponent<SkeletonAnimation>().With(s => { s.loop = true; s.AnimationName = "norrun"; });
		// The kame and skill1 effects are inactive children 4 and 1 units along x from the player,
		// so they move with it.
		var kame = Make("EffSkillKame", player, 4, 0, active: false);
		kame.AddComponent<SpriteRenderer>();
		kame.AddComponent<Animator>();
		kame.AddComponent<effKamecontrol>();
		var skill1 = Make("skill1", player, 1, 0, active: false);
		skill1.AddComponent<ParticleSystem>();
		skill1.AddComponent<effskill1Control>();
		player.AddComponent<PlayerControl>().With(p => {
			p.PanelOver = panelOver; p.PanelPlay = panelPlay; p.PanelEff = panelEff; p.spawmenemy2 = spawmEnemy2; p.SaiyanButton = saiyanButton;
			p.audiS = player.GetComponent<AudioSource>(); p._ske = player.GetComponent<SkeletonAnimation>();
			// The score and gold labels are created here under PanelPlay, and PlayerControl gets
			// their UILabel components directly.
			p.lb = Label("score", panelPlay).GetComponent<UILabel>(); p.lbGold = Label("gold", panelPlay).GetComponent<UILabel>();
			p.EffNor = Make("EffNor", player); p.EffSaiyan = Make("EffSaiyan", player, active: false); p.EffSkillKame = kame; p.skill1 = skill1;
		});
	}

	/// <summary>
	/// Parent is set before localPosition because the parent setter keeps the world position; in
	/// this order x and y become offsets from the parent. New objects start active, so only active:
	/// false changes anything.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, bool active = true) {
		var g = new GameObject(name);
		g.transform.parent = parent?.transform;
		g.transform.localPosition = new Vector3(x, y);
		g.SetActive(active);
		return g;
	}

	static GameObject Camera() {
		var cam = Make("Main Camera");
		// Camera.main and FindGameObjectWithTag look for this tag.
		cam.tag = "MainCamera";
		// Size 3.6 gives a view 7.2 units tall, centred on the camera.
		cam.AddComponent<Camera>().orthographicSize = 3.6f;
		return cam;
	}

	static GameObject Box(GameObject g, string tag, float width = 1, float height = 1) {
		g.tag = tag;
		// Overlaps uses this size centred on the object's position: a 2 by 2 box touches a 1 by 1
		// box whose centre is less than 1.5 away on both axes.
		g.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
		return g;
	}

	static GameObject Label(string name, GameObject parent = null, bool active = true) {
		var g = Make(name, parent, active: active);
		g.AddComponent<UILabel>();
		return g;
	}

	static GameObject Sprite(string name, GameObject parent = null) {
		var g = Make(name, parent);
		g.AddComponent<UISprite>();
		return g;
	}

	/// <summary>
	/// Returns the asset that Register made under this name; a name that was never registered comes
	/// back as a new blank asset, so Register must run before any level is built.
	/// </summary>
	static GameObject Prefab(string name) => (GameObject)Resources.Load(name);
	static Sprite[] Sprites(params string[] names) => names.Select(n => new Sprite { name = n }).ToArray();
	/// <summary>
	/// Runs the setup on the object and returns that same object, so a new component can be
	/// configured inside an expression.
	/// </summary>
	static T With<T>(this T c, Action<T> set) { set(c); return c; }
}
