/*
 * Drives the maps screen through the Play helpers: which level buttons pass as open after a saved
 * win, the timed loading panel that hands off to the level, locked levels ignoring clicks, and
 * held-arrow scrolling. Rebooting the host on the same save checks what was stored.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MapsTests : Play
{
	/// <summary>
	/// A level counts as open when the button's Text child is enabled and the Image on its second
	/// child, the lock, is hidden.
	/// </summary>
	static bool Open(int level)
	{
		GameObject b = GameObject.Find("Level" + level);
		return b.GetComponentInChildren<Text>().enabled && !b.transform.GetChild(1).GetComponent<Image>().enabled;
	}

	[Fact]
	public void FirstRunOpensOnlyLevelOneAndAWinOpensTheNext()
	{
		Do("click onClickPlay");
		Assert.True(Open(1));
		Assert.False(Open(2));
		Assert.Contains("Level1 [level] | Number \"1\"\n  Level2 [level] | Lock [lock]\n", Do("show"));

		// Recording level 7 as won and rebooting on the same save makes level 8 pass the open
		// check, while 7 and 9 fail it.
		FileManager.UpdateLevel(7);
		Host.Boot(save, null);
		Do("click onClickPlay");
		Assert.True(Open(8));
		Assert.False(Open(7));
		Assert.False(Open(9));
	}

	[Fact]
	public void AnOpenLevelLoadsWithTheLoadingPanelAndBackOpensStartGame()
	{
		Do("click onClickPlay", "click OnLevelCLick 1");
		Assert.Equal(1, PlayerPrefs.GetInt(FileManager.KEY_CURRENT_LEVEL));
		Assert.Equal("Loading.", Get<Text>("Text").text);
		// The dots grow on a timer: one right after the click, two by 0.3 s, three by 0.45 s, and
		// the level has loaded by 1.1 s.
		Do("wait 0.3");
		Assert.Equal("Loading..", Get<Text>("Text").text);
		Do("wait 0.15");
		Assert.Equal("Loading...", Get<Text>("Text").text);
		Assert.StartsWith("== Maps ==", Do("show"));
		Do("wait 0.65");
		Assert.StartsWith("== InGame (time stopped) ==", Do("show"));

		Host.Boot(save, null);
		Assert.StartsWith("== StartGame ==", Do("click onClickPlay", "click onClickBack", "show"));
	}

	[Fact]
	public void ALockedLevelDoesNothing()
	{
		Do("click onClickPlay", "click OnLevelCLick 2", "wait 1.5");
		Assert.Equal(1, Engine.loadedLevel);
		Assert.Null(Find("Loading"));
		Assert.Equal(0, PlayerPrefs.GetInt(FileManager.KEY_CURRENT_LEVEL));
	}

	[Fact]
	public void ArrowsScrollWhileHeldAndTheShopOpens()
	{
		PlayerPrefs.SetFloat("music", 0.4f);
		Do("click onClickPlay");
		Assert.Equal(0.4f, Get<AudioSource>("Music").volume);
		ScrollRect strip = Get<ScrollRect>("Levels");
		Do("click OnClickLeft true", "wait 0.5");
		float held = strip.horizontalNormalizedPosition;
		Assert.InRange(held, 0.3f, 0.32f);
		Do("click OnClickLeft false", "wait 0.5");
		Assert.Equal(held, strip.horizontalNormalizedPosition);
		Do("click OnClickRight true", "wait 2");
		Assert.True(strip.horizontalNormalizedPosition <= 0);
		Do("click onClickShop true");
		Assert.Contains("Item0 | Buy (button off)", Do("show"));
		Do("click onClickShop false");
		Assert.Null(Find("Shop"));
	}
}
