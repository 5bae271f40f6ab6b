/*
 * Covers the start screen and the shop reached from it, each test booting a fresh host on a new
 * save and driving it with text commands. The settings and exit panels pause the Menu animator
 * while open. Settings apply slider values live but store them only on OK, which a reboot on the
 * same save confirms. The shop tests read item rows by child index and check gold, prices, attack
 * and lock flags in PlayerPrefs after buys and upgrades.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StartGameTests : Play
{
	[Fact]
	public void PlayOpensTheMaps()
	{
		Assert.StartsWith("== Maps ==", Do("click onClickPlay", "show"));
	}

	[Fact]
	public void SettingsFollowTheMusicSliderAndSaveOnOk()
	{
		Do("click onClickSetting true");
		Assert.True(Find("Settings").activeSelf);
		Assert.Equal(0, Get<Animator>("Menu").speed);
		Do("slide MusicSlider 0.3", "slide SoundSlider 0.6");
		Assert.Equal(0.3f, Get<AudioSource>("Music").volume);
		Do("click onClickOkSetting");
		Assert.Null(Find("Settings"));
		Assert.Equal(1, Get<Animator>("Menu").speed);

		// One frame after the reboot, the music source has already taken the stored volume.
		Host.Boot(save, null);
		Do("wait 0.02");
		Assert.Equal(0.3f, Get<AudioSource>("Music").volume);
		Assert.Equal(0.6f, PlayerPrefs.GetFloat("sound"));
	}

	[Fact]
	public void SettingsClosedWithoutOkSaveNothing()
	{
		Do("click onClickSetting true", "slide MusicSlider 0.2", "click onClickSetting false");
		Assert.Null(Find("Settings"));
		Assert.Equal(1, Get<Animator>("Menu").speed);
		Host.Boot(save, null);
		// Reading with a default of 1 shows that the 0.2 from the slider was not written.
		Assert.Equal(1f, PlayerPrefs.GetFloat("music", 1));
	}

	[Fact]
	public void ExitPanelOpensClosesAndQuits()
	{
		Do("click onClickExit true");
		Assert.True(Find("Exit").activeSelf);
		Do("click onClickExit false");
		Assert.Null(Find("Exit"));
		Assert.Equal(1, Get<Animator>("Menu").speed);
		Do("key Escape");
		Assert.True(Find("Exit").activeSelf);
		Assert.Equal(0, Get<Animator>("Menu").speed);
		Do("click onClickYesExit");
		Assert.True(Engine.quit);
	}
}

public class ShopTests : Play
{
	static string Item(int i) => "Item" + i;

	/// <summary>
	/// Child 3 of an item row holds the price text and child 4 the attack text; child 2 is the lock
	/// image.
	/// </summary>
	static string Text(int item, string name) =>
		GameObject.Find(Item(item)).transform.GetChild(name == "Price" ? 3 : 4).GetComponent<Text>().text;

	static bool Locked(int item) => GameObject.Find(Item(item)).transform.GetChild(2).GetComponent<Image>().enabled;

	[Fact]
	public void FirstOpeningSeedsPricesAndBuyingOwnsTheItem()
	{
		string shop = Do("click onClickShop true", "show");
		Assert.Contains("Item0 | Buy (button off) | Upgrade (button) | Price \"200\" | Attack \"Attack:5\"", shop);
		Assert.Contains("Item4 | Buy (button) | Upgrade (button off) | Lock [lock] | Price \"10000\" | Attack \"Attack:25\"", shop);
		Assert.Equal(0, Get<Animator>("Menu").speed);

		PlayerPrefs.SetInt("gold", 1500);
		// Item 1 costs 1000: 1500 gold drops to 500, and the row's price then shows 1600, the same
		// 1.6 step the upgrade test sees.
		Do("click onClickOnLockItem 1", "click onClickBuy");
		Assert.True(Find("BuyDialog").activeSelf);
		Do("click onClickOnLockItem1");
		Assert.Equal("500", Get<Text>("Gold").text);
		Assert.Equal("1600", Text(1, "Price"));
		Assert.False(Locked(1));
		Assert.Null(Find("BuyDialog"));
		Assert.Equal(1, PlayerPrefs.GetInt("lock1"));

		Do("click onClickShop false");
		Assert.Null(Find("Shop"));
		Assert.Equal(1, Get<Animator>("Menu").speed);
	}

	[Fact]
	public void TooLittleGoldShowsNoMoneyAndNoCloses()
	{
		PlayerPrefs.SetInt("gold", 1999);
		Do("click onClickShop true", "click onClickOnLockItem 2", "click onClickBuy", "click onClickOnLockItem1");
		Assert.True(Find("NoMoney").activeSelf);
		Assert.True(Locked(2));
		Assert.Equal("1999", Get<Text>("Gold").text);
		Do("click onClickOnLockItem 0", "click onClickUpgare", "click onClickUpAttack");
		PlayerPrefs.SetInt("gold", 100);
		// The first upgrade of item 0 succeeds on 1999 gold, taking attack from 5 to 7; with 100
		// gold, the second upgrade, priced 320, leaves it at 7.
		Do("click onClickUpgare", "click onClickUpAttack");
		Assert.Equal("Attack:7", Text(0, "Attack"));
		Do("click no");
		Assert.Null(Find("NoMoney"));
	}

	[Fact]
	public void AnItemAlreadyBoughtIsNotChargedAgain()
	{
		PlayerPrefs.SetInt("gold", 5000);
		Do("click onClickShop true", "click onClickOnLockItem 0", "click onClickBuy", "click onClickOnLockItem1");
		Assert.Equal(5000, PlayerPrefs.GetInt("gold"));
		Assert.Equal("200", Text(0, "Price"));
	}

	[Fact]
	public void UpgradesRaisePriceAndAttackTruncated()
	{
		PlayerPrefs.SetInt("gold", 1000);
		Do("click onClickShop true", "click onClickOnLockItem 0");
		Do("click onClickUpgare", "click onClickUpAttack", "click onClickUpgare", "click onClickUpAttack");
		Assert.Equal("512", Text(0, "Price"));
		Assert.Equal("Attack:9", Text(0, "Attack"));
		// Two upgrades of item 0 cost 200 then 320, leaving 480 gold; the price goes 200, 320, 512
		// and attack goes 5, 7, 9.
		Assert.Equal(1000 - 200 - 320, PlayerPrefs.GetInt("gold"));
		Assert.Equal(9, PlayerPrefs.GetInt("idAttack0"));
		Assert.Null(Find("UpgradeDialog"));
	}
}
