/*
 * Registers the StartGame, Maps and InGame scenes with SceneManager. Each comes with a builder
 * that the engine runs on every load of that scene, after the previous scene's objects are
 * destroyed. Builders create objects through Obj and the helpers built on it, add the game's
 * scripts and fill their public fields with the objects just made. Dialogs from Panel and the shop
 * start inactive, so they are neither woken nor found until a script shows them. InGame builds the
 * key and beast prefabs on its first run after Add and reuses them afterwards.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// The three scenes, built in code with the public fields set as the editor would set them.
/// Art is a placeholder: a Sprite with a name.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Add registers the scenes in this order, and the position in that order is the build index:
	/// StartGame 0, Maps 1, InGame 2. The tests read Engine.loadedLevel with these numbers.
	/// </summary>
	public static readonly string[] names = { "StartGame", "Maps", "InGame" };

	// The key and beast prefabs are assets: built once a run, they keep across scene loads what
	// the scripts do to them.
	static GameObject key;
	/// <summary>
	/// Walkers get 1 s clips and fill the spawner's boss array; stayers get 4 s clips and fill
	/// boss2.
	/// </summary>
	static GameObject[] walkers, stayers;

	public static void Add()
	{
		// Clearing key makes the next InGame build new prefabs instead of reusing the old ones.
		// AddScene replaces a scene of the same name, so a second Add makes no duplicates.
		key = null;
		SceneManager.AddScene(names[0], StartGame);
		SceneManager.AddScene(names[1], Maps);
		SceneManager.AddScene(names[2], InGame);
	}

	/// <summary>
	/// The parent is set before the position, so x and y are world coordinates and the stored local
	/// offset is taken from the parent. SetActive comes last and wakes nothing here, since an
	/// object that is active now was already active before the call.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, bool active = true, float x = 0, float y = 0)
	{
		GameObject g = new GameObject(name);
		if (parent != null) g.transform.SetParent(parent.transform);
		g.transform.position = new Vector3(x, y, 0);
		g.SetActive(active);
		return g;
	}

	static Text Label(string name, GameObject parent, string text = "")
	{
		Text t = Obj(name, parent).AddComponent<Text>();
		t.text = text;
		return t;
	}

	static Image Picture(string name, GameObject parent, string art)
	{
		Image i = Obj(name, parent).AddComponent<Image>();
		i.sprite = Art(art);
		return i;
	}

	static AudioSource Sound(string name, GameObject parent, bool playOnAwake = false)
	{
		AudioSource a = Obj(name, parent).AddComponent<AudioSource>();
		a.isPlaying = playOnAwake;
		return a;
	}

	static GameObject Panel(string name, GameObject parent, string text)
	{
		// Built inactive, so GameObject.Find, which returns only active objects, misses the panel
		// until a script shows it; the tests rely on this for Win and Pause.
		GameObject p = Obj(name, parent, false);
		Label("Text", p, text);
		return p;
	}

	static Sprite Art(string name) => new Sprite { name = name };

	// The inspector sets fields of the same name on classes that share no base.
	static void Set(object o, string field, object value) => o.GetType().GetField(field).SetValue(o, value);

	static void MainCamera(bool screenTrigger)
	{
		GameObject cam = Obj("Main Camera");
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		// Only InGame passes true. By Overlaps, this box at the origin touches an unscaled box of
		// width w and height h while their centres are less than 8 + w/2 apart across and 5 + h/2
		// apart vertically.
		if (screenTrigger) cam.AddComponent<BoxCollider2D>().size = new Vector2(16, 10);
	}

	// The shop panel, the same in all three scenes.
	static GameObject Shop(GameObject parent)
	{
		// Each list gets one entry per pass of the loop, so index i of bt, btup, imglock, txt and
		// txt2 all belong to item i, from 0 to 4.
		GameObject panel = Obj("Shop", parent, false);
		ShopManager shop = panel.AddComponent<ShopManager>();
		shop.txtGold = Label("Gold", panel);
		for (int i = 0; i < 5; i++)
		{
			GameObject item = Obj("Item" + i, panel);
			GameObject buy = Obj("Buy", item);
			buy.AddComponent<Button>();
			GameObject up = Obj("Upgrade", item);
			up.AddComponent<Button>().enabled = false;
			shop.bt.Add(buy);
			shop.btup.Add(up);
			shop.imglock.Add(Picture("Lock", item, "lock").gameObject);
			shop.txt.Add(Label("Price", item));
			shop.txt2.Add(Label("Attack", item));
		}
		shop.buyimg = Panel("BuyDialog", panel, "Buy this weapon?");
		shop.upgareimg = Panel("UpgradeDialog", panel, "Upgrade this weapon?");
		shop.nomoney = Panel("NoMoney", panel, "Not enough gold");
		return panel;
	}

	static void StartGame()
	{
		MainCamera(false);
		GameObject ui = Obj("StartUI");
		StartUIControls c = ui.AddComponent<StartUIControls>();
		c.panelMenu = Obj("Menu", ui);
		c.panelMenu.AddComponent<Animator>();
		Label("Buttons", c.panelMenu, "Play  Settings  Shop  Exit");
		c.panelSetting = Obj("Settings", ui, false);
		c.musicValue = Obj("MusicSlider", c.panelSetting).AddComponent<Slider>();
		c.soundValue = Obj("SoundSlider", c.panelSetting).AddComponent<Slider>();
		Label("OK", c.panelSetting, "OK");
		c.panelExit = Panel("Exit", ui, "Exit the game? Yes / No");
		c.panelShop = Shop(ui);
		c.musicque = Sound("Music", ui, true);
	}

	static void Maps()
	{
		MainCamera(false);
		GameObject levels = Obj("Levels");
		LevelManager lm = levels.AddComponent<LevelManager>();
		lm.saovang = Art("saovang");
		lm.allButton = new GameObject[30];
		for (int i = 0; i < lm.allButton.Length; i++)
		{
			GameObject b = lm.allButton[i] = Obj("Level" + (i + 1), levels);
			b.AddComponent<Image>().sprite = Art("level");
			Label("Number", b, "" + (i + 1)).enabled = false;
			Picture("Lock", b, "lock");
		}
		lm.loadding = Obj("Loading", null, false);
		lm.loadding.AddComponent<loaddingForce>().txt = Label("Text", lm.loadding);
		GameObject ui = Obj("MapUI");
		MapUIControls m = ui.AddComponent<MapUIControls>();
		m.panelLevel = levels;
		m.col = levels.AddComponent<ScrollRect>();
		m.panelShop = Shop(ui);
		m.music = Sound("Music", ui, true);
	}

	/// <summary>
	/// Builds one beast prefab with the root at the origin, so the health bar is child 0 (the tests
	/// reach it by GetChild(0)) and theo sits at local offset (0.3, -0.3). Fields are set before
	/// Engine.Prefab, so when Instantiate clones the prefab, health_obj, health_IMG and theo are
	/// remapped to the clone's own children. key_win lies outside the hierarchy and keeps pointing
	/// at the key prefab. If a script lacks one of these fields, GetField gives null and Set
	/// throws.
	/// </summary>
	static GameObject Beast<T>(string name, float clipLength, GameObject key) where T : MonoBehaviour, new()
	{
		GameObject b = Obj(name);
		b.tag = "boss";
		b.AddComponent<BoxCollider2D>();
		b.AddComponent<SpriteRenderer>().sprite = Art(name);
		b.AddComponent<Animator>().clipLength = clipLength;
		Image bar = Picture("health", b, "health");
		bar.gameObject.SetActive(false);
		GameObject theo = Obj("theo", b, true, 0.3f, -0.3f);
		T s = b.AddComponent<T>();
		Set(s, "health_obj", bar.gameObject);
		Set(s, "health_IMG", bar);
		Set(s, "theo", theo);
		Set(s, "key_win", key);
		return Engine.Prefab(b);
	}

	static void InGame()
	{
		MainCamera(true);
		Obj("Rom").AddComponent<SpriteRenderer>().sprite = Art("rom");
		// Five rabbits, pairing x[i] with y[i]: (-0.8, 0), (0.8, 0), (0, 0.7), (-0.5, -0.7) and
		// (0.5, -0.7), each with a 0.5 by 0.5 box; the tests expect five at the start.
		float[] x = { -0.8f, 0.8f, 0, -0.5f, 0.5f }, y = { 0, 0, 0.7f, -0.7f, -0.7f };
		for (int i = 0; i < x.Length; i++)
		{
			GameObject tho = Obj("Tho", null, true, x[i], y[i]);
			tho.AddComponent<BoxCollider2D>().size = new Vector2(0.5f, 0.5f);
			tho.AddComponent<SpriteRenderer>().sprite = Art("tho");
			tho.AddComponent<ThoControls>();
		}

		// The weapon's rest point, with its collider off. The tests find the collider on only
		// while a finger is held, and the weapon back here on release.
		GameObject weapon = Obj("vukhi", null, true, -1.08f, -4.04f);
		weapon.tag = "vukhi";
		weapon.AddComponent<BoxCollider2D>().enabled = false;
		weapon.AddComponent<SpriteRenderer>();
		weapon.AddComponent<Animator>();
		vukhiControls v = weapon.AddComponent<vukhiControls>();
		v.sound = Sound("HitSound", weapon);
		v.soundattack = Sound("AttackSound", weapon);
		v.eff = Obj("Hit");
		v.eff.AddComponent<ParticleSystem>();
		v.eff.AddComponent<CFX_AutoDestructShuriken>();
		v.eff.AddComponent<CFX_ShurikenThreadFix>();
		Engine.Prefab(v.eff);
		TouchControls t = weapon.AddComponent<TouchControls>();
		t.vkhi = weapon;
		t.vukhi = weapon;

		Label("keytext", null, "Key").transform.position = new Vector3(7, 4.5f, 0);
		Label("txtkey1", null, "0/1");
		// Load destroys only objects still in the roots list, and Prefab took these out of it. The
		// prefabs built here therefore serve every later InGame load until Add clears key.
		if (key == null)
		{
			key = Obj("key");
			key.AddComponent<SpriteRenderer>().sprite = Art("key");
			key.AddComponent<key_Force>();
			Engine.Prefab(key);
			walkers = new[] { Beast<BossSoiControls>("Soi", 1, key), Beast<Bossdieuhaucontrols>("Dieuhau", 1, key),
				Beast<BossSoixamControls>("Soixam", 1, key), Beast<BossdaibangControls>("Daibang", 1, key) };
			stayers = new[] { Beast<BossChonControls>("Chon", 4, key), Beast<BossChuotControls>("Chuot", 4, key) };
		}

		SpwanbossManager sm = Obj("Spawner").AddComponent<SpwanbossManager>();
		sm.key_win = key;
		sm.boss = walkers;
		sm.boss2 = stayers;

		GameObject hud = Obj("HUD");
		GameObject goal = Obj("Goal");
		QuestionManager q = goal.AddComponent<QuestionManager>();
		q.panel_Question = Obj("GoalPanel", goal);
		q.chilques = Obj("Board", q.panel_Question);
		q.chilques.AddComponent<RectTransform>();
		q.txtLv = Label("Level", q.chilques);
		q.boss = Obj("Boss", q.chilques).AddComponent<Image>();
		q.boss_all = new[] { Art("none"), Art("Chon"), Art("Soi"), Art("Soixam"), Art("Dieuhau"), Art("Daibang") };
		q.nv1 = Label("Catch", q.chilques);
		q.nv2 = Label("Keep", q.chilques);
		q.imgtouch = Panel("TouchToStart", q.panel_Question, "Touch to start");
		q.panel_Win = Panel("Win", goal, "You win! Next level");
		q.panel_GameOver = Panel("GameOver", goal, "Game over");
		q.sl1 = Label("Caught", hud);
		q.sl2 = Label("Rabbits", hud);
		q.sl3 = Label("Keys", hud);
		q.goldtxt = Label("Gold", hud);
		q.music = Sound("Music", goal, true);
		q.soundWin = Sound("WinSound", goal);
		q.soundGameOver = Sound("GameOverSound", goal);

		GameObject ui = Obj("GameUI");
		InGameUIControls g = ui.AddComponent<InGameUIControls>();
		g.VuKhi = weapon;
		g.vukhi = new Sprite[5];
		g.panelShowVukhi = Obj("WeaponPanel", ui);
		g.panelShowVukhi.AddComponent<Animator>();
		for (int i = 0; i < g.vukhi.Length; i++)
		{
			g.vukhi[i] = Art("vukhi" + i);
			Image b = Picture("Weapon" + i, g.panelShowVukhi, "vukhi" + i);
			b.enabled = false;
			g.btvukhi.Add(b.gameObject);
		}
		g.panelPause = Panel("Pause", ui, "Paused");
		g.panelLoading = Obj("Loading", ui, false);
		g.panelLoading.AddComponent<loaddingForce>().txt = Label("Text", g.panelLoading);
		g.panel_Shop = Shop(ui);
	}
}
