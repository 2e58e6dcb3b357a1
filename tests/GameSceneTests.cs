/*
 * Drives the game scene end to end through the GameTest harness. Each test opens the menu and taps
 * a level or endless button to reach the scene. It then places the hero, fires scene events or
 * taps UI with script commands, and checks sprites, panels, camera state, physics and the captured
 * log. Every test starts from the state the GameTest constructor resets, so a revive count or ad
 * fill set before Play lasts only for that test. The wait lengths are picked to land just before
 * or just after the scene's fades and delays.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class GameSceneTests : GameTest
{
	/// <summary>
	/// Resolved through the hero's static instance, so it is only usable once Play has loaded the
	/// scene.
	/// </summary>
	private static Transform Hero
	{
		get { return HeroCtrl.instance.transform; }
	}

	/// <summary>
	/// Velocity is zeroed before the teleport so the hero carries no leftover motion past the
	/// placed x during the next wait. y and z are always reset to 0.
	/// </summary>
	private static void PlaceHero(float x)
	{
		Hero.GetComponent<Rigidbody>().velocity = Vector3.zero;
		Hero.position = new Vector3(x, 0f, 0f);
	}

	/// <summary>
	/// The scene's camera singleton. Its private flags and positions are read through Field.
	/// </summary>
	private static CameraMove_zh Camera
	{
		get { return MonoSingleton<CameraMove_zh>.Instance; }
	}

	[Fact]
	public void OpeningTheLevelSetsItsSpritesMusicGravityMaskAndBanner()
	{
		Play("levelBtn1");
		Assert.Equal("Back_EN", SpriteOf("backSprite"));
		Assert.Equal("Time_EN", SpriteOf("timeSprite"));
		Assert.True(GameSoundMgr.Instance.bgSound.isPlaying);
		// Opening a level is expected to lower gravity to -2 on y.
		Assert.Equal(-2f, Physics.gravity.y);
		// Banner visibility is checked through the text the SDK prints into the captured log.
		Assert.Contains("TJSDK ShowBanner = True", log.ToString());
		// One second after the scene loads, the mask should have faded fully out.
		Run("wait 1");
		Assert.Equal(0f, Get<tk2dSprite>("Mask").color.a);
	}

	[Fact]
	public void TheCameraFollowsRightOnlyAndEndlessModeAddsChunks()
	{
		Play("endlessBtn");
		Assert.Equal("Distance_EN", SpriteOf("timeSprite"));
		// The camera follows the hero right to x 4. When the hero then moves back to 1, the camera
		// stays at 4.
		PlaceHero(4f);
		Run("wait 0.02");
		Assert.Equal(4f, Camera.transform.position.x);
		PlaceHero(1f);
		Run("wait 0.02");
		Assert.Equal(4f, Camera.transform.position.x);
		// Near the map end, a chunk is expected at x 100 and mapEndPos at 120, which is 20 units
		// past the chunk's start.
		PlaceHero(95f);
		Run("wait 0.02");
		Assert.Equal(120f, MapLoader.instance.mapEndPos);
		Assert.Equal(100f, Find("EndlessChunk").transform.position.x);
	}

	[Fact]
	public void CameraTriggersShakeAndPlacementsDoWhatTheyAre()
	{
		Play("levelBtn1");
		Run("touch Camera FarMarker");
		Assert.True((bool)Field(Camera, "IsFar"));
		// After the close, center and finish markers, the camera should have IsFar cleared, a
		// center offset of 2 on y, the finish flag set and a stop x of 82.5.
		Run("touch Camera CloseMarker", "touch Camera CenterMarker", "touch Camera FinishMarker", "touch Camera FinishJumpMarker");
		Assert.False((bool)Field(Camera, "IsFar"));
		Assert.Equal(2f, Camera.CenterOffset.y);
		Assert.True((bool)Field(Camera, "IsFinish"));
		Assert.True(Camera.IsEnd());
		Assert.Equal(82.5f, ((Vector3)Field(Camera, "CameraStopPos")).x);

		// Two shakes start from different positions. StopShake is expected to put the camera back
		// where it was before the first shake, at (4, 1, -10).
		Camera.transform.position = new Vector3(4f, 1f, -10f);
		Camera.ShakeCamera(0.5f, 0.1f);
		Camera.transform.position = new Vector3(5f, 2f, -10f);
		Camera.ShakeCamera(0.5f, 0.1f);
		Camera.StopShake();
		Assert.Equal(new Vector3(4f, 1f, -10f), Camera.transform.position);
		// A revive point at x 9 leaves the camera at x 0, while one at 30 moves it to 30.
		Camera.CheckReviveMgr(new Vector3(9f, 0f, 0f));
		Assert.Equal(0f, Camera.transform.position.x);
		Camera.CheckReviveMgr(new Vector3(30f, 0f, 0f));
		Assert.Equal(30f, Camera.transform.position.x);
		// ForceToEnd is expected to place the camera at the hero plus (1, 1.5) with z -10. Hero
		// (40, 1) gives (41, 2.5), and the center offset also becomes 2.5.
		Hero.position = new Vector3(40f, 1f, 0f);
		Camera.ForceToEnd();
		Assert.Equal(new Vector3(41f, 2.5f, -10f), Camera.transform.position);
		Assert.Equal(2.5f, Camera.CenterOffset.y);
	}

	[Fact]
	public void BackStopsTheMusicHidesTheBannerAndReturnsToTheMenu()
	{
		Play("levelBtn1");
		// Back plays the button sound, stops the music and hides the banner. 1.2 s later the mask
		// is partly faded in, and a second after that the menu's UIRoot exists.
		Run("tap backBtn");
		Assert.True(GameSoundMgr.Instance.btnSound.isPlaying);
		Assert.False(GameSoundMgr.Instance.bgSound.isPlaying);
		Assert.Contains("TJSDK ShowBanner = False", log.ToString());
		Run("wait 1.2");
		Assert.InRange(Get<tk2dSprite>("Mask").color.a, 0.3f, 0.7f);
		Run("wait 1");
		Assert.NotNull(Find("UIRoot"));
	}

	[Fact]
	public void DeathOpensTheRevivePanelAndConfirmRevivesEverything()
	{
		Play("levelBtn1");
		// A floor the hero touches has fallen below -2 within three seconds.
		Run("touch DropFloor Hero", "wait 3");
		Assert.True(Find("DropFloor").transform.position.y < -2f);
		Hero.position = new Vector3(30f, 0f, 0f);
		// The revive panel is absent 0.7 s after death but present at 0.9 s, and showing it sets
		// timeScale to 0.
		Run("event heroDie", "wait 0.7");
		Assert.Null(Find("revivePanel"));
		Run("wait 0.2");
		Assert.Equal(0f, Time.timeScale);
		// With the one revive GameTest grants, the count reads 1 and only the confirm button is
		// offered.
		Assert.Equal("1", Get<TextMesh>("reviveTimesText").text);
		Assert.NotNull(Find("reviveConfirmBtn"));
		Assert.Null(Find("reviveWatchAdBtn"));
		// Confirming closes the panel and restores timeScale. It returns the hero and camera to
		// near x 0 and puts the dropped floor back at (10, -2, 0), where it stays.
		Run("tap reviveConfirmBtn", "wait 0.1");
		Assert.Null(Find("revivePanel"));
		Assert.Equal(1f, Time.timeScale);
		Assert.InRange(Hero.position.x, 0f, 1f);
		Assert.InRange(Camera.transform.position.x, 0f, 1f);
		Assert.Equal(new Vector3(10f, -2f, 0f), Find("DropFloor").transform.position);
		Run("wait 3");
		Assert.Equal(-2f, Find("DropFloor").transform.position.y);

		// The second death finds no revives left. An interstitial is requested, the count reads 0
		// and confirm is gone. Closing the panel brings up the over panel.
		Run("event heroDie", "wait 1");
		Assert.Contains("TJSDK ShowInsert", log.ToString());
		Assert.Equal("0", Get<TextMesh>("reviveTimesText").text);
		Assert.Null(Find("reviveConfirmBtn"));
		Run("tap reviveCloseBtn", "wait 0.4");
		Assert.NotNull(Find("overobj"));
	}

	[Fact]
	public void RevivesOf900OrMoreAreNotSpent()
	{
		// With 999 revives, the count still reads 999 after a revive and a second death.
		GlobalData.reviveTimes = 999;
		Play("levelBtn1");
		Run("event heroDie", "wait 1", "tap reviveConfirmBtn", "event heroDie", "wait 1");
		Assert.Equal("999", Get<TextMesh>("reviveTimesText").text);
	}

	[Fact]
	public void WithNoRevivesLeftAClosedAdRevivesAtMostFiveTimes()
	{
		GlobalData.reviveTimes = 0;
		// GameTest resets AD_FILL to null before every test, so this fill lasts only for this
		// test.
		Environment.SetEnvironmentVariable("AD_FILL", "all");
		Play("levelBtn1");
		// Each of five deaths offers the ad button as btn2, and tapping it revives. On the sixth
		// death the button shows btn3 and its item is disabled.
		for (int i = 0; i < 5; i++)
		{
			Run("event heroDie", "wait 1");
			Assert.Equal("btn2", SpriteOf("reviveWatchAdBtn"));
			Run("tap reviveWatchAdBtn", "wait 0.1");
			Assert.Null(Find("revivePanel"));
		}
		Run("event heroDie", "wait 1");
		Assert.Equal("btn3", SpriteOf("reviveWatchAdBtn"));
		Assert.False(Get<tk2dUIItem>("reviveWatchAdBtn").enabled);
	}

	[Fact]
	public void AFailedAdShowsTheNoAdTextWhichFadesOnceTheGameRuns()
	{
		GlobalData.reviveTimes = 0;
		Play("levelBtn1");
		// With no ad fill, tapping the ad button shows noAdText fully opaque and leaves the panel
		// open. Once the panel is closed, the text fades to 0 within 2.1 s.
		Run("event heroDie", "wait 1", "tap reviveWatchAdBtn", "wait 0.1");
		Assert.Equal(1f, Get<TextMesh>("noAdText").color.a);
		Assert.NotNull(Find("revivePanel"));
		Run("tap reviveCloseBtn", "wait 2.1");
		Assert.Equal(0f, Get<TextMesh>("noAdText").color.a);
	}

	[Fact]
	public void TheAdventureOverPanelShowsProgressSharesAndGoesBack()
	{
		Play("levelBtn1");
		// In adventure mode, a hero at x 50 is expected to read as 50%.
		PlaceHero(50f);
		Run("event overRun", "wait 0.3");
		Assert.Equal("levelText_1", SpriteOf("endTitleText"));
		Assert.Equal("50%", Get<TextMesh>("overProgerssText").text);
		Assert.Null(Find("finishobj"));
		// Share writes a capture jpg into persistentDataPath. The log must then contain some
		// shareStr entry followed by " | " and the picture path. The predicate form of Contains
		// passes if any entry matches.
		Run("tap overShareBtn");
		string picture = Path.Combine(Application.persistentDataPath, "ShareCapture.jpg");
		Assert.True(File.Exists(picture));
		Assert.Contains(UISceneMgr.shareStr, text => log.ToString().Contains(text + " | " + picture));
		Run("tap overBackAdBtn", "wait 2.1");
		Assert.NotNull(Find("UIRoot"));
	}

	[Fact]
	public void TheEndlessOverPanelShowsTheDistanceAndRestartReloads()
	{
		Play("endlessBtn");
		// Endless progress is the hero's x to two decimals, so 12.345 prints as 12.35.
		PlaceHero(12.345f);
		Run("event overRun", "wait 0.3");
		Assert.Equal("levelText_0", SpriteOf("endTitleText"));
		Assert.Equal("12.35", Get<TextMesh>("overProgerssText").text);
		// The panel manager is captured before the restart so the test can check, after the
		// reload, that this instance was destroyed. A destroyed Unity object compares equal to
		// null only through its overloaded ==, which is why the check uses panels == null rather
		// than Assert.Null.
		GamePanelMgr panels = GamePanelMgr.instance;
		// Splitting on the hide text counts the banner hides. Restart must add exactly one.
		int hides = log.ToString().Split("ShowBanner = False").Length;
		Run("tap overRestartBtn");
		Assert.Equal(hides + 1, log.ToString().Split("ShowBanner = False").Length);
		Run("wait 3.1");
		Assert.True(panels == null);
		Assert.NotNull(Find("Panels"));
	}

	[Fact]
	public void FinishingShowsTheTimeRanksItAndUnlocksOnlyFromTheHighestLevel()
	{
		Play("levelBtn1");
		// Finishing after about 2 s shows the finish panel instead of the over panel, with
		// TimeCtrl's time to two decimals.
		Run("wait 2", "event finishRun", "wait 1");
		Assert.Null(Find("overobj"));
		Assert.Equal(TimeCtrl.instance.time.ToString("0.00"), Get<TextMesh>("finishTimeText").text);
		Assert.InRange(TimeCtrl.instance.time, 2.1f, 2.3f);
		// The score is the time in hundredths truncated to long, so 2.15 s would report 215.
		GameCenterMgr.Instance.ShowLeaderboardUI();
		Assert.Contains("level1: " + (long)(TimeCtrl.instance.time * 100f), log.ToString());
		// Finishing level 1 while it is the highest unlocked raises UnLockNum from 1 to 2. Back on
		// the menu, level 2 is then unlocked.
		Assert.Equal(2, PlayerPrefs.GetInt("UnLockNum"));
		Run("tap overBackAdBtn", "wait 2.1");
		Assert.False(Get<Renderer>("levelLock2").enabled);
		Assert.True(Get<tk2dUIItem>("levelBtn2").enabled);

		// Finishing level 1 again, now below the highest unlocked level, leaves UnLockNum at 2.
		Run("tap levelBtn1", "wait 1.2", "event finishRun");
		Assert.Equal(2, PlayerPrefs.GetInt("UnLockNum"));
	}

	[Fact]
	public void TheHintPanelShowsOncePerScene()
	{
		Play("levelBtn1");
		GamePanelMgr.instance.ShowHintPanel();
		Assert.NotNull(Find("hintPanel"));
		Run("tap hintConfirmBtn");
		Assert.Null(Find("hintPanel"));
		// The second request in the same scene shows nothing.
		GamePanelMgr.instance.ShowHintPanel();
		Assert.Null(Find("hintPanel"));
	}

	[Fact]
	public void FloorsDropAndMoveAndParticlesRemoveThemselves()
	{
		Play("levelBtn1");
		Assert.NotNull(Find("Dust"));
		// A touched floor holds at y -2 for about 2.4 s and then drops. By then the Dust particles
		// are gone.
		Run("touch DropFloor Hero", "wait 2.4");
		Assert.Equal(-2f, Find("DropFloor").transform.position.y);
		Run("wait 0.2");
		Assert.True(Find("DropFloor").transform.position.y < -2f);
		Assert.Null(Find("Dust"));

		// A leftUp_RightDown mover should keep x + y near 0. The MoveFloor, which starts at x 20,
		// should swing within about 18.4 to 21.6 over 200 steps of 0.02, or 4 s.
		GameObject diagonal = new GameObject("Diagonal");
		diagonal.AddComponent<FloorMove>().moveDirction = MoveDirection.leftUp_RightDown;
		Transform move = Find("MoveFloor").transform;
		float minX = 20f;
		for (int i = 0; i < 200; i++)
		{
			Run("wait 0.02");
			minX = Math.Min(minX, move.position.x);
			Assert.InRange(move.position.x, 18.4f, 21.6f);
			Assert.InRange(diagonal.transform.position.x + diagonal.transform.position.y, -0.01f, 0.01f);
		}
		Assert.True(minX < 18.6f && move.position.x != 20f);
		Assert.InRange(diagonal.transform.position.x, -1.6f, 1.6f);
		// A mover placed at x 500 is expected to stay at 500.
		GameObject far = new GameObject("FarFloor");
		far.transform.position = new Vector3(500f, 0f, 0f);
		far.AddComponent<FloorMove>();
		Run("wait 0.1");
		Assert.Equal(500f, far.transform.position.x);
	}
}
