/*
 * Checks the menu scene: the first-run hint, language sprites, lock renderers driven by the saved
 * unlock count, and the level, endless, quit, share and rank buttons. It also covers the shop's
 * purchase flow. The last test starts a second process over the same data folder to show that a
 * paid purchase is kept across runs.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	/// <summary>
	/// Shop items share child names such as Unit and NumText, so the child is looked up under its
	/// item rather than with GameObject.Find.
	/// </summary>
	private static T ItemPart<T>(string item, string part) where T : Component
	{
		return Get<Transform>(item).FindChild(part).GetComponent<T>();
	}

	[Fact]
	public void OpeningTheMenuShowsTheHintOnceTheLanguageAndTheLocks()
	{
		// The count is saved before opening, so level 2 reads as unlocked and level 3 as locked.
		PlayerPrefs.SetInt("UnLockNum", 2);
		Open();
		Run("wait 0.2");
		// The hint fades in over about a second.
		Assert.InRange(Get<tk2dSprite>("hintSprite").color.a, 0.1f, 0.9f);
		Run("wait 1");
		Assert.Equal(1f, Get<tk2dSprite>("hintSprite").color.a);
		Assert.Equal(0f, Get<tk2dSprite>("Mask").color.a);
		Assert.Null(Find("rankBtn"));
		Assert.Equal("gameName_EN", SpriteOf("nameSprite"));
		Assert.Equal("Stage2_EN", SpriteOf("levelSprite2"));
		Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "ShareIcon9527.jpg")));
		Assert.False(Get<Renderer>("levelLock2").enabled);
		Assert.True(Get<Renderer>("levelLock3").enabled);
		// Tapping locked level 3 keeps the menu up. The hint background is gone 1.5 s later.
		Run("tap levelBtn3", "wait 1.2");
		Assert.NotNull(Find("UIRoot"));
		Assert.Equal(1f, Get<tk2dSprite>("hintSprite").color.a);
		Run("wait 1.5");
		Assert.Null(Find("hintBG"));

		// Reopening in the same test shows no hint. GameTest clears UISceneMgr.isShow before each
		// test so that every test sees it once.
		Open();
		Run("wait 0.1");
		Assert.Null(Find("hintBG"));
	}

	[Fact]
	public void ALevelButtonFadesInTheMaskAndLoadsThatLevel()
	{
		Open();
		Run("wait 1", "tap levelBtn1", "wait 0.5");
		Assert.Equal(GameModel.ADVENTURE, GlobalData.gameMode);
		Assert.Equal(1, GlobalData.curLevel);
		// The mask is partly faded in halfway through the load delay.
		Assert.InRange(Get<tk2dSprite>("Mask").color.a, 0.3f, 0.7f);
		Run("wait 0.6");
		Assert.NotNull(Find("GameUI"));
	}

	[Fact]
	public void TheEndlessButtonLoadsTheGameInEndlessMode()
	{
		Open();
		Run("wait 1", "tap endlessBtn", "wait 1.1");
		Assert.Equal(GameModel.ENDLESS, GlobalData.gameMode);
		Assert.NotNull(Find("GameUI"));
	}

	[Fact]
	public void QuitEndsTheProgram()
	{
		Open();
		Run("tap quitBtn");
		Assert.True(Host.quit);
	}

	[Fact]
	public void ShareSendsAShareTextTheIconAndTheTitle()
	{
		Open();
		Run("tap shareBtn");
		string icon = Path.Combine(Application.persistentDataPath, "ShareIcon9527.jpg");
		Assert.Contains(UISceneMgr.shareStr, text => log.ToString().Contains("UmengShare share: 不要停下来！八分音符酱♪ | " + text + " | " + icon));
	}

	[Fact]
	public void TheHiddenRankButtonStillShowsTheBoards()
	{
		Open();
		UISceneMgr.instance.rankBtn.gameObject.SetActive(true);
		Run("tap rankBtn");
		Assert.Contains("Leaderboards:", log.ToString());
	}

	[Fact]
	public void TheShopOpensClosesAndMarksWhatIsNoLongerNeeded()
	{
		// hasBuy1 marks shopItem2 as bought, so an item's index is one more than its pref suffix.
		// The unpaid test below pairs them the same way.
		PlayerPrefs.SetInt("UnLockNum", 3);
		PlayerPrefs.SetInt("hasBuy1", 1);
		Open();
		Run("tap shopBtn");
		Assert.NotNull(Find("shopPanel"));
		Assert.Equal("NotNeedBuy", ItemPart<tk2dSprite>("shopItem1", "Unit").spriteName);
		Assert.Equal("HasBuy", ItemPart<tk2dSprite>("shopItem2", "Unit").spriteName);
		Assert.Equal(string.Empty, ItemPart<TextMesh>("shopItem2", "NumText").text);
		Assert.Equal("3", ItemPart<TextMesh>("shopItem3", "NumText").text);
		// A not-needed item starts no payment and opens no result panel.
		Run("tap shopItem1", "wait 0.1");
		Assert.DoesNotContain("[pay]", log.ToString());
		Assert.Null(Find("buyResultPanel"));
		Run("tap backBtn");
		Assert.Null(Find("shopPanel"));
	}

	[Fact]
	public void AnUnpaidOrderFailsAndUnlocksNothing()
	{
		Open();
		Run("tap shopBtn", "tap shopItem2");
		// The order shows BuyPay with confirm disabled. With answerPaid false, it turns to BuyFail
		// a moment later and re-enables confirm, and nothing is unlocked.
		Assert.Contains("[pay] 解锁第三关 for 2", log.ToString());
		Assert.Equal("BuyPay", SpriteOf("buyResultSprite"));
		Assert.False(Get<tk2dUIItem>("buyResultConfirmBtn").enabled);
		Run("wait 0.1");
		Assert.Equal("BuyFail", SpriteOf("buyResultSprite"));
		Assert.True(Get<tk2dUIItem>("buyResultConfirmBtn").enabled);
		Assert.Equal(1, GlobalData.unLockNum);
		Assert.Equal(0, PlayerPrefs.GetInt("hasBuy1"));
		Run("tap buyResultConfirmBtn");
		Assert.Null(Find("buyResultPanel"));
	}

	[Fact]
	public void APaidOrderUnlocksAndSurvivesARestart()
	{
		// Makes the pay SDK answer each order as paid.
		com.tj.sdk.TJPay.answerPaid = true;
		Open();
		// After buying items 1 and 3, the unlock count is 2, revives are 10 and level 2's lock is
		// hidden.
		Run("tap shopBtn", "tap shopItem1", "wait 0.1", "tap shopItem3", "wait 0.1");
		Assert.Equal("BuySuccess", SpriteOf("buyResultSprite"));
		Assert.Equal(2, GlobalData.unLockNum);
		Assert.Equal(10, GlobalData.reviveTimes);
		Assert.False(Get<Renderer>("levelLock2").enabled);
		Assert.Equal("HasBuy", ItemPart<tk2dSprite>("shopItem3", "Unit").spriteName);

		// The new process shares persistentDataPath, and its screen dump shows the saved revives,
		// locks and shop sprites.
		string restarted = RunExample("wait 1\ntap shopBtn\nscreen\n", "en_US.UTF-8");
		Assert.Contains("免费复活次数: 10", restarted);
		Assert.DoesNotContain("levelLock2", restarted);
		Assert.Contains("levelLock3", restarted);
		Assert.Contains("shopItem3 [btn2]\n      Unit [HasBuy]", restarted);
		Assert.Contains("shopItem2 [btn2]\n      Unit [price]", restarted);
	}
}
