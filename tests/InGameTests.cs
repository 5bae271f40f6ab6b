/*
 * Checks in-game play end to end. Each test enters a level through helpers inherited from Play and
 * advances the engine with commands such as wait, touch and click or with single Engine.Step
 * calls. It then asserts on scene objects, the scripts' static counters, Time.timeScale and
 * PlayerPrefs. Beasts are struck or spawned directly where a test needs a fixed situation.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class InGameTests : Play
{
	static string Text(string name) => Get<Text>(name).text;

	// One more beast of that kind, as the spawner makes it.
	static GameObject Spawn(string kind, float x, float y)
	{
		SpwanbossManager sm = Get<SpwanbossManager>("Spawner");
		// First throws if neither spawner array holds a prefab of that name. Instantiate wakes the
		// clone at once, so its Awake has run before the next frame.
		return (GameObject)Object.Instantiate(sm.boss.Concat(sm.boss2).First(b => b.name == kind), new Vector3(x, y, 0), Quaternion.identity);
	}

	[Fact]
	public void TheGoalPanelHoldsPlayUntilATouchAfterFiftyFrames()
	{
		EnterLevel(1);
		// A touch during the first half second must not start play; the touch-to-start prompt
		// appears only after the second wait.
		Do("touch 640 400", "wait 0.5");
		Assert.Equal(0, Time.timeScale);
		Assert.Null(Find("TouchToStart"));
		string goal = Do("release", "wait 0.35", "show");
		Assert.Contains("Board | Level \"1\" | Boss [Soi] | Catch \"x5\" | Keep \"x3\"", goal);
		Assert.Contains("TouchToStart | Text \"Touch to start\"", goal);
		Assert.Equal(0, Time.timeScale);
		Assert.Empty(Beasts());
		Do("touch 640 400", "wait 0.02");
		Assert.Equal(1, Time.timeScale);
		Assert.Null(Find("GoalPanel"));
		// Five rabbits against level 1's goal of three to keep.
		Assert.Equal("5/3", Text("Rabbits"));
	}

	[Fact]
	public void BeastsSpawnAtTheEdgesAndChonChuotNearTheMiddle()
	{
		StartLevel(1);
		Do("wait 1");
		GameObject soi = Beasts("Soi").Single();
		GameObject near = Beasts("Ch").Single();
		Vector3 s = soi.transform.position, n = near.transform.position;
		// The screen box spans 8 units to each side and 5 up and down, and a walker appears beyond
		// 9 across or 5 vertically.
		Assert.True(Mathf.Abs(s.x) > 9 || Mathf.Abs(s.y) > 5, "Soi at " + s);
		Assert.Contains(n.ToString(), new[] { "(-1.60, 0.00)", "(1.60, 0.00)", "(0.00, 1.00)", "(0.00, -1.00)" });
	}

	[Fact]
	public void ABeastKindLevelSevenLeavesOutStillSpawnsInTheNextLevel()
	{
		EnterLevel(7);
		Do("click SpwanSoido", "key Escape", "click OnLevelCLick 5");
		while (Engine.loadedLevel != 2) Engine.Step();
		for (int i = 0; i < 30; i++) Do("click SpwanSoido");
		SpwanbossManager sm = Get<SpwanbossManager>("Spawner");
		Assert.Contains(sm.ObjG, b => b.name == "Dieuhau(Clone)");
		Assert.All(sm.ObjG, b => Assert.True(b.activeSelf, b.name));
	}

	[Fact]
	public void TheKeyDropsOnceArmedWaitsThenFliesToTheCounter()
	{
		StartLevel(1);
		Do("wait 0.9");
		Assert.False(SpwanbossManager.checkkey);
		Hunt(() => SpwanbossManager.key_int == 1, 10);
		Vector3 dropped = Find("key(Clone)").transform.position;
		Do("wait 0.02");
		Assert.False(SpwanbossManager.checkkey);
		Assert.Equal("1/1", Text("txtkey1"));
		Assert.Equal("1/1", Text("Keys"));
		// About 1.92 s after key_int first reads 1, the key has not moved; by about 2.42 s it has.
		Do("wait 1.9");
		Assert.Equal(dropped, Find("key(Clone)").transform.position);
		Do("wait 0.5");
		Assert.NotEqual(dropped, Find("key(Clone)").transform.position);
		Hunt(() => Find("key(Clone)") == null, 8);
		Assert.Null(Find("key(Clone)"));
	}

	[Fact]
	public void TheWeaponFollowsOneFingerAndRestsWithoutIt()
	{
		StartLevel(1);
		Transform weapon = Find("vukhi").transform;
		Do("touch 1200 700", "wait 0.02");
		Assert.True(weapon.position.x > -1.08f && weapon.position.y > -4.04f);
		Assert.True(weapon.GetComponent<BoxCollider2D>().enabled);
		Do("wait 1");
		Assert.Equal("(7.30, 4.05)", weapon.position.ToString());
		Do("release", "wait 0.02");
		Assert.Equal("(-1.08, -4.04)", weapon.position.ToString());
		Assert.False(weapon.GetComponent<BoxCollider2D>().enabled);
	}

	[Fact]
	public void AHitPlaysSoundsAndAnEffectThatRemovesItself()
	{
		StartLevel(1);
		Do("wait 1");
		GameObject chon = Beasts("Ch").Single();
		Strike(chon);
		Assert.True(Get<AudioSource>("HitSound").isPlaying);
		Assert.Equal("vukhi", Get<Animator>("vukhi").state);
		Assert.NotNull(Find("Hit(Clone)"));
		Do("wait 0.55");
		Assert.Null(Find("Hit(Clone)"));
		Assert.Equal("Start", Get<Animator>("vukhi").state);
	}

	[Fact]
	public void AHitTakesTheAttackShowsTheBarAndAKillPaysItsHealth()
	{
		StartLevel(1);
		Do("wait 1");
		GameObject chon = Beasts("Ch").Single();
		Image bar = chon.transform.GetChild(0).GetComponent<Image>();
		Assert.False(bar.gameObject.activeSelf);
		Strike(chon);
		Assert.True(bar.gameObject.activeSelf);
		// Chon has 12 health and weapon 0 attacks for 5: 12 - 5 leaves 7, a bar of 7/12. Two more
		// strikes bring it to 12 - 15 = -3, a kill that pays its 12 health as gold.
		Assert.Equal(7f / 12, bar.fillAmount, 3);
		Do("wait 0.02");
		Assert.Equal(0, chon.GetComponent<Animator>().speed);
		Do("wait 0.5");
		Assert.Equal(1, chon.GetComponent<Animator>().speed);
		Strike(chon);
		Strike(chon);
		Do("wait 0.02");
		Assert.True(chon == null);
		Assert.Equal(12, PlayerPrefs.GetInt("gold"));
	}

	[Fact]
	public void AHitPausesAWalkersClipForHalfASecond()
	{
		StartLevel(1);
		foreach (string kind in new[] { "Soi", "Soixam", "Dieuhau" })
		{
			GameObject beast = Spawn(kind, 4, -3);
			Animator clip = beast.GetComponent<Animator>();
			Strike(beast);
			Do("wait 0.02");
			Assert.Equal(0, clip.speed);
			Do("wait 0.5");
			Assert.Equal(1, clip.speed);
			Object.Destroy(beast);
		}
	}

	[Fact]
	public void AKillPaysCountsAndDropsTheKeyOnce()
	{
		StartLevel(1);
		InGameUIControls.attack_int = 100;
		BoxCollider2D weapon = Get<BoxCollider2D>("vukhi");
		foreach (string kind in new[] { "Chon", "Chuot", "Soi" })
		{
			PlayerPrefs.SetInt("gold", 0);
			SpwanbossManager.key_int = 0;
			SpwanbossManager.checkkey = true;
			int kills = QuestionManager.chon_int + QuestionManager.soido_int;
			// Two weapon colliders entering in the step of the kill.
			dynamic beast = Spawn(kind, 4, -3).GetComponent<MonoBehaviour>();
			beast.OnTriggerEnter2D(weapon);
			beast.OnTriggerEnter2D(weapon);
			// The second enter must change nothing: gold stays 12 rather than 24 and key_int stays
			// 1.
			Assert.Equal(12, PlayerPrefs.GetInt("gold"));
			Assert.Equal(1, SpwanbossManager.key_int);
			// A Chuot kill leaves chon_int + soido_int unchanged; a Chon or Soi kill adds one.
			Assert.Equal(kind == "Chuot" ? kills : kills + 1, QuestionManager.chon_int + QuestionManager.soido_int);
		}

		// Two beasts on one spot, killed by one strike once the key is armed.
		SpwanbossManager.key_int = 0;
		SpwanbossManager.checkkey = false;
		// Up to 300 frames, 5 s at 1/60 s, for the spawner to arm the key again.
		for (int i = 0; i < 300 && !SpwanbossManager.checkkey; i++) Engine.Step();
		GameObject[] pair = { Spawn("Chon", -1, -3), Spawn("Chon", -1, -3) };
		Strike(pair[0]);
		Do("wait 0.02");
		Assert.True(pair[0] == null && pair[1] == null);
		Assert.Equal(1, SpwanbossManager.key_int);
	}

	[Fact]
	public void ChonAndChuotEatARabbitAtEightyPercentOfTheirClip()
	{
		StartLevel(1);
		Do("wait 1");
		GameObject near = Beasts("Ch").Single();
		// With a 4 s clip, 80 percent falls 3.2 s in. The waits put the checks just before and
		// just after that point for the beast seen after one second.
		Do("wait 3.4");
		Assert.Equal(5, InGameUIControls.tho_int);
		Do("wait 0.2");
		Assert.True(near == null);
		Assert.Equal(4, InGameUIControls.tho_int);
		Assert.Equal(4, Engine.SceneObjects().Count(g => g.name == "Tho"));
	}

	[Fact]
	public void AWalkerTakesARabbitAtRomAndCarriesItOffTheScreen()
	{
		StartLevel(5);
		// Waits in one-second steps, up to a minute, for a walker to take a rabbit, which then
		// goes by the name Tho1.
		for (int i = 0; i < 60 && Find("Tho1") == null; i++) Do("wait 1");
		Assert.NotNull(Find("Tho1"));
		GameObject[] rabbits = Engine.SceneObjects().Where(g => g.name.StartsWith("Tho")).ToArray();
		for (int i = 0; i < 60 && InGameUIControls.tho_int == 5; i++) Do("wait 1");
		GameObject[] gone = rabbits.Where(r => r == null).ToArray();
		// The count drops by exactly the number of rabbits destroyed, and each of them was a
		// carried one.
		Assert.Equal(5 - gone.Length, InGameUIControls.tho_int);
		Assert.NotEmpty(gone);
		Assert.All(gone, r => Assert.Equal("Tho1", r.name));
	}

	[Fact]
	public void MeetingTheGoalWinsOpensTheNextLevelAndNextLevelPlaysIt()
	{
		StartLevel(1);
		Hunt(() => QuestionManager.checkwg, 90);
		Assert.True(QuestionManager.soido_int >= 5);
		Assert.True(InGameUIControls.tho_int >= 3);
		Assert.Equal(0, Time.timeScale);
		Assert.True(Get<AudioSource>("WinSound").isPlaying);
		// Index i holds level i + 1, so level 2 has opened and level 3 has not.
		Assert.True(FileManager.GetAllLevelComplete()[1].isLevelComplete);
		Assert.False(FileManager.GetAllLevelComplete()[2].isLevelComplete);
		Assert.Null(Find("Win"));
		Assert.NotNull(Find("GoalPanel"));
		Do("wait 3.4");
		Assert.Contains("Win | Text \"You win! Next level\"", Do("show"));
		Do("click onClickNextlevel");
		Assert.Contains("Board | Level \"2\" | Boss [Chon] | Catch \"x3\" | Keep \"x4\"", Do("show"));
		Assert.Equal(0, QuestionManager.soido_int);
	}

	[Fact]
	public void TooFewRabbitsLoseAndOpenNothing()
	{
		StartLevel(1);
		for (int i = 0; i < 30 && !QuestionManager.checkwg; i++) Do("wait 1");
		// Two rabbits left is below level 1's goal of three to keep, so the level is lost.
		Assert.Equal(2, InGameUIControls.tho_int);
		Assert.True(Get<AudioSource>("GameOverSound").isPlaying);
		Assert.False(Get<AudioSource>("WinSound").isPlaying);
		Do("wait 3.4");
		Assert.True(Find("GameOver").activeSelf);
		Assert.Null(Find("Win"));
		// Level 2, at index 1, stays locked after a loss.
		Assert.False(FileManager.GetAllLevelComplete()[1].isLevelComplete);
	}

	[Fact]
	public void ABoughtAndUpgradedWeaponIsChosenAndHitsHarder()
	{
		PlayerPrefs.SetInt("gold", 3000);
		StartLevel(1);
		Assert.False(Get<Image>("Weapon1").enabled);
		Do("click onClickCheckVuKhi 0");
		Assert.Equal(5, InGameUIControls.attack_int);
		Do("click onClickShop true");
		Assert.Equal(0, Time.timeScale);
		Do("click onClickOnLockItem 1", "click onClickBuy", "click onClickOnLockItem1", "click onClickUpgare", "click onClickUpAttack");
		Do("click onClickShop false");
		Assert.Equal(1, Time.timeScale);
		Assert.Null(Find("Shop"));
		Assert.True(Get<Image>("Weapon1").enabled);
		Do("click onClickCheckVuKhi 1");
		Assert.Equal("vukhi1", Get<SpriteRenderer>("vukhi").sprite.name);
		// Buying and upgrading weapon 1 raises the attack from 5 to 14, above Chon's 12 health, so
		// a single strike kills.
		Assert.Equal(14, InGameUIControls.attack_int);
		Do("wait 1");
		GameObject chon = Beasts("Ch").Single();
		Strike(chon);
		Do("wait 0.02");
		Assert.True(chon == null);
	}

	[Fact]
	public void PauseStopsPlayUntilResumed()
	{
		StartLevel(1);
		Do("wait 1.5");
		GameObject soi = Beasts("Soi").Single();
		Vector3 at = soi.transform.position;
		Do("click onClickPause true", "wait 5");
		Assert.Equal(at, soi.transform.position);
		Assert.Single(Beasts("Soi"));
		Assert.True(Find("Pause").activeSelf);
		Do("touch 1200 700", "wait 0.5");
		Assert.Equal("(-1.08, -4.04)", Find("vukhi").transform.position.ToString());
		Do("release", "click onClickPause false", "wait 0.5");
		Assert.NotEqual(at, soi.transform.position);
		Assert.Null(Find("Pause"));
	}

	[Fact]
	public void ResetHomeWeaponPanelAndEscape()
	{
		StartLevel(2);
		Do("wait 2", "click onClickReset");
		Assert.Equal(2, Engine.loadedLevel);
		Assert.Empty(Beasts());
		Assert.Contains("Board | Level \"2\"", Do("show"));

		Do("click onClickVuKhi");
		Animator panel = Get<Animator>("WeaponPanel");
		Assert.Equal("BTSHOWVUKHI", panel.state);
		StartLevel(2);
		Do("click onClickVuKhi", "wait 3.1");
		// The weapon panel opens as BTSHOWVUKHI, moves to BTSHOWVUKHI1 by 3.1 s and closes by 3.8
		// s.
		Assert.Equal("BTSHOWVUKHI1", Get<Animator>("WeaponPanel").state);
		Do("wait 0.7");
		Assert.Equal("Close", Get<Animator>("WeaponPanel").state);

		Do("key Escape");
		// Escape goes back to Maps, scene 1.
		Assert.Equal(1, Engine.loadedLevel);
		Do("click OnLevelCLick 2", "wait 1.1", "click onClickHome");
		Assert.StartsWith("== StartGame ==", Do("show"));
		// Time.timeScale is kept across scene loads, so this checks that leaving the level set it
		// back to 1.
		Assert.Equal(1, Time.timeScale);
	}
}
