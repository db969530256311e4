// The rules that the jobs rest on.
using System;
using UnityEngine;
using Xunit;

public class RuleTests
{
	[Fact]
	public void LevelsOpenInOrderAndStaySaved()
	{
		// With CurDifficulty 1 and CurLevel 17, completing the current level writes
		// Level1_17Status.
		Play.Scene("game", ("CurDifficulty", 1), ("CurLevel", 17));
		GameLevelManager manager = Play.Get<GameLevelManager>("Game Manager");
		// With no saved keys every world starts with its first level open and its second locked.
		for (int world = 0; world < GameLevelManager.KWorldCount; world++)
		{
			UnityScript.Lang.Array levels = (UnityScript.Lang.Array)manager.GetGameLevel()[world];
			Assert.Equal(GameConstants.KMaxLevel, levels.length);
			Assert.Equal(GameLevelStatus.Unlocked, ((GameLevelInfo)levels[0]).status);
			Assert.Equal(GameLevelStatus.Locked, ((GameLevelInfo)levels[1]).status);
		}
		manager.OnCurrentLevelComplete();
		Assert.Equal((int)GameLevelStatus.Completed, PlayerPrefs.GetInt("Level1_17Status"));
		manager.UnlockNumLevel(2, 5);
		manager.SetLevelComplete(GameDifficulty.FantasyWorld);
		// A fresh manager's levels show that the changes above were saved.
		UnityScript.Lang.Array saved = new GameObject("Another").AddComponent<GameLevelManager>().GetGameLevel();
		Assert.Equal(GameLevelStatus.Unlocked, ((GameLevelInfo)((UnityScript.Lang.Array)saved[2])[5]).status);
		Assert.Equal(GameLevelStatus.Locked, ((GameLevelInfo)((UnityScript.Lang.Array)saved[2])[4]).status);
		Assert.Equal(GameLevelStatus.Unlocked, ((GameLevelInfo)((UnityScript.Lang.Array)saved[0])[17]).status);
		Assert.Equal(GameLevelStatus.Locked, ((GameLevelInfo)((UnityScript.Lang.Array)saved[1])[1]).status);
	}

	[Fact]
	public void LevelSelectOpensOnTheWorldChosenOrTheLevelJustPlayed()
	{
		Play.Scene("level", () =>
		{
			// KBigLevel picks the world's background, and the saved open level 5 becomes the
			// selection.
			GameConstants.KBigLevel = 2;
			PlayerPrefs.SetInt("Level2_5Status", 1);
		});
		Assert.Equal("world bg2", Play.Texture("/Animation Planes/Bg"));
		Assert.Equal(5, Play.Get<ScrollMenuLayout>("Level Selector").GetCurSel());
		Play.Scene("level", () =>
		{
			// With the flag raised the saved difficulty and level win, KBigLevel follows them, and
			// the flag is cleared.
			LevelSelector.isOtherComeInFlag = true;
			PlayerPrefs.SetInt("CurDifficulty", 1);
			PlayerPrefs.SetInt("CurLevel", 3);
		});
		Assert.Equal("world bg1", Play.Texture("/Animation Planes/Bg"));
		Assert.Equal(3, Play.Get<ScrollMenuLayout>("Level Selector").GetCurSel());
		Assert.Equal(1, GameConstants.KBigLevel);
		Assert.False(LevelSelector.isOtherComeInFlag);
	}

	[Fact]
	public void TheThirdWorldCostsMore()
	{
		Play.Scene("level", () =>
		{
			GameConstants.KBigLevel = 2;
			// World index 2 prices a level at KLittleLevel3: one coin short opens the gold dialog,
			// the exact amount buys it.
			PlayerPrefs.SetInt("TotalCoin", GameConstants.KLittleLevel3 - 1);
		});
		Play.Run(JobTests.OpenTip);
		Play.Run("press DifficultTip Buyonelevel");
		Assert.Equal(0f, Play.Pos("GoldDialog").y);
		PlayerPrefs.SetInt("TotalCoin", GameConstants.KLittleLevel3);
		Play.Run("press DifficultTip Buyonelevel");
		Assert.Equal(0, PlayerPrefs.GetInt("TotalCoin"));
		Assert.Equal((int)GameLevelStatus.Unlocked, PlayerPrefs.GetInt("Level2_1Status"));

		Play.Scene("stage", ("TotalCoin", GameConstants.KEnterBigLevel3));
		// Setting bigLevel to 2 on the tip makes the price KEnterBigLevel3 and opens world 3.
		Play.Get<DifficultTipLevelCtrl>("DifficultTip").bigLevel = 2;
		Play.Run("press DifficultTip Buynextscene");
		Assert.Equal(0, PlayerPrefs.GetInt("TotalCoin"));
		Assert.Equal(1, PlayerPrefs.GetInt("Level3Enter"));
		Assert.False(Play.Shown("Animation Planes/Selector/Lock2"));
	}

	[Fact]
	public void APanelShowsTwoDigitNumbersStarsAndAClampedScore()
	{
		Play.Scene("level", ("Level0_11Status", 2), ("Level0_11Star", 3), ("Level0_11Score", 123456));
		// Level index 11 draws as thumb12 with digits 1 2, three lit stars, and 123456 clamped to
		// 99999.
		Assert.Contains("panel thumb12 label digit1 digit2 star1 star1 star1 digit9 digit9 digit9 digit9 digit9", Play.Drawn());
		LevelPanel survival = new LevelPanel(Play.Get<LevelSelector>("Level Selector"), 1);
		// Index -1 draws the survival image; the score 42 pads to 00042.
		survival.SetLevelInfo(-1, GameLevelStatus.Unlocked, 0, 42);
		survival.SetPos(new Vector2(480, 300));
		GUI.drawn.Clear();
		survival.Draw();
		Assert.Equal("panel survival digit0 digit0 digit0 digit4 digit2", Play.Drawn());
	}

	[Fact]
	public void AShortDragIsATapAndALongOneSettlesOnTheNearest()
	{
		Play.Scene("level", ("Level0_3Status", 1));
		ScrollMenuLayout layout = Play.Get<ScrollMenuLayout>("Level Selector");
		// A 5-pixel drag counts as a tap on the centred level and loads the game.
		Assert.Contains("load scene " + GameConstants.KScreenGame, Play.Run("drag 480 250 475 250", "wait 0.5"));
		// A 310-pixel drag left settles on index 4, whose panel is drawn with x near 298.
		Play.Run("drag 480 250 170 250", "wait 0.5");
		Assert.Equal(4, layout.GetCurSel());
		Assert.Contains(GUI.drawn, drawn => drawn.image.name == "panel" && Math.Abs(drawn.rect.x - 298) < 0.5f);
		// An overlong drag stops at the last level, KMaxLevel - 1.
		Play.Run("drag 480 250 -10000 250");
		Assert.Equal(GameConstants.KMaxLevel - 1, layout.GetCurSel());
	}

	[Fact]
	public void HitTestAndScreenRects()
	{
		Rect[] rects = { new Rect(0, 0, 10, 10), new Rect(5, 5, 10, 10) };
		// HitTest returns the first rect containing the point: (6, 6) is in both, so 0; (12, 12)
		// only in the second, so 1; (10, 20) in none, so -1.
		Assert.Equal(0, Utils.HitTest(new Vector2(6, 6), rects));
		Assert.Equal(1, Utils.HitTest(new Vector2(12, 12), rects));
		Assert.Equal(-1, Utils.HitTest(new Vector2(10, 20), rects));
		Play.Scene("freecoins");
		GameObject back = GameObject.Find("/Animation Planes/Back");
		// Map3DPlaneTo2D centres the size on the screen point and flips y: a rect at (22, 13)
		// sized 84 x 70 puts Back at 64 across and 640 - 13 - 35 = 592 up, the tap point 64, 48.
		Assert.Equal("(22, 13, 84, 70)", Utils.Map3DPlaneTo2D(back, 84, 70).ToString());
		// With Back as anchor, Offer1's own position is ignored: 64 - 5 = 59 and 48 - 5 = 43.
		Assert.Equal("(59, 43, 10, 10)", Utils.Map3DPlaneTo2D(GameObject.Find("Offer1"), back, 10, 10).ToString());
	}

	[Fact]
	public void TheTimerFiresOnceItsTimeHasPassed()
	{
		Play.Scene("level");
		// With Time.deltaTime fixed at 1/30 s, the back tap's delay has not run out after 0.3 s
		// but has after 0.5 s.
		Assert.DoesNotContain("load scene", Play.Run("tap 64 48", "wait 0.3"));
		Assert.Contains("load scene", Play.Run("wait 0.2"));
	}

	[Fact]
	public void ADisabledBackButtonMissesATap()
	{
		Play.Scene("level");
		Play.Run(JobTests.OpenTip);
		// The open tip disables Back, whose empty hit rect misses the tap; GotoRechange hides the
		// tip and Back works again.
		Assert.DoesNotContain("load scene", Play.Run("tap 64 48", "wait 0.5"));
		Play.Run("press DifficultTip GotoRechange");
		Assert.Contains("load scene " + GameConstants.KScreenStage, Play.Run("tap 64 48", "wait 0.5"));
	}
}
