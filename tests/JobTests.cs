// One test a job of JOBS.md, each through the example's scene as a user runs it.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test starts from Play.Scene, which clears PlayerPrefs, drawn textures, input and the static
/// flags, so no test relies on state left by another.
/// </summary>
public class JobTests
{
	// From the first level, one panel on, and a tap on the locked level 2.
	public static readonly string[] OpenTip = { "drag 800 250 280 250", "wait 0.5", "tap 480 250" };

	[Fact]
	public void LevelSelectOpensOnTheFurthestOpenLevel()
	{
		Play.Scene("level", ("Level0_2Status", 1), ("Level0_2Star", 2), ("Level0_2Score", 4321), ("AD", 1), ("Music", 0));
		// Level index 2 is drawn as thumb3 and digit3, its two stars as star1 star1 star0, the
		// score 4321 padded to five digits as digit0 digit4 digit3 digit2 digit1, and the next
		// level as a locked panel labelled digit4.
		Assert.Contains("panel thumb3 label digit3 star1 star1 star0 digit0 digit4 digit3 digit2 digit1 panel lock label digit4", Play.Drawn());
		Assert.Equal("world bg0", Play.Texture("/Animation Planes/Bg"));
		// AD at 1 keeps the banner hidden and Music at 0 keeps the menu music off; the next scene
		// sets neither key, so both read 0 from PlayerPrefs and banner and music come on.
		Assert.False(AndroidPlugin.bannerShown);
		Assert.False(Play.Get<AudioSource>("Level Menu").isPlaying);
		// GUI.drawn holds only the latest frame's OnGUI draws, so the flash must still be drawn
		// partly transparent right after the scene is built.
		Assert.Contains(GUI.drawn, drawn => drawn.image.name == "flash" && drawn.alpha < 1);
		Play.Scene("level");
		Assert.True(AndroidPlugin.bannerShown);
		Assert.True(Play.Get<AudioSource>("Level Menu").isPlaying);
	}

	[Fact]
	public void ADragScrollsAndATapOnTheCentredOpenPanelPlaysIt()
	{
		Play.Scene("level", ("Level0_1Status", 1), ("Level0_2Status", 1));
		// Dragging right scrolls to an earlier level; the tap at the centre then picks level index
		// 1, which CurLevel records.
		Play.Run("drag 280 250 800 250", "wait 0.5", "tap 480 250");
		Assert.Contains(GUI.drawn, drawn => drawn.image.name == "panel" && drawn.rect.width > 364.5f);
		Assert.Equal(1, PlayerPrefs.GetInt("CurLevel"));
		Assert.Contains("load scene " + GameConstants.KScreenGame, Play.Run("wait 0.5"));
	}

	[Fact]
	public void BackOrEscapeLeavesForTheStageScene()
	{
		Play.Scene("level");
		// The tap at 64, 48 lands on the Back plane, whose screen rect HitTestAndScreenRects
		// checks as (22, 13, 84, 70).
		Assert.Contains("load scene " + GameConstants.KScreenStage, Play.Run("tap 64 48", "wait 0.5"));
		Play.Scene("level");
		Assert.Contains("load scene " + GameConstants.KScreenStage, Play.Run("key Escape", "wait 0.5"));
	}

	[Fact]
	public void ALockedLevelOpensTheUnlockTip()
	{
		Play.Scene("level");
		Play.Run(OpenTip);
		// A y of 0 puts the tip in view; the tests read 40 as hidden again.
		Assert.Equal(0f, Play.Pos("DifficultTip").y);
		Assert.Null(GameObject.Find("Level Selector"));
		// AnimPlane.GetHitRect answers a zero-sized rect while the plane is disabled, so the Back
		// label cannot be tapped with the tip open.
		Assert.Equal(0f, Play.Get<AnimPlane>("/Animation Planes/Back/Label").GetHitRect().width);
		Assert.False(AndroidPlugin.bannerShown);
		// Level index 1 shows as num2; the argument 11 needs a second digit, so Number32 appears.
		Assert.Equal("num2", Play.Texture("DifficultTip/Number31"));
		Play.Run("press DifficultTip SetLittleLevelNum 11");
		Assert.True(Play.Shown("DifficultTip/Number32"));
	}

	[Fact]
	public void CoinsUnlockALevelOrTheDialogAsksForMore()
	{
		Play.Scene("level", ("TotalCoin", GameConstants.KLittleLevel));
		Play.Run(OpenTip);
		Play.Run("press DifficultTip Buyonelevel", "wait 0.5");
		Assert.Equal(0, PlayerPrefs.GetInt("TotalCoin"));
		Assert.Equal((int)GameLevelStatus.Unlocked, PlayerPrefs.GetInt("Level0_1Status"));
		// The tip is back at 40 and level index 1 now draws its thumbnail, thumb2, instead of a
		// lock.
		Assert.Equal(40f, Play.Pos("DifficultTip").y);
		Assert.Contains("panel thumb2", Play.Drawn());

		// One coin short of KAllLevel: the gold dialog opens, the shop's return scene is set to 5
		// and no coins are taken.
		Play.Scene("level", ("TotalCoin", GameConstants.KAllLevel - 1));
		Play.Run(OpenTip);
		Play.Run("press DifficultTip Buyalllevel");
		Assert.Equal(0f, Play.Pos("GoldDialog").y);
		Assert.StartsWith("Would you want", Play.Get<TextMesh>("GoldDialog/Word").text);
		Assert.Equal(5, GameConstants.KMenuShopBackScene);
		Assert.Equal(GameConstants.KAllLevel - 1, PlayerPrefs.GetInt("TotalCoin"));

		// In the game scene the purchase completes level 0, unlocks level 1 and loads the level
		// select with isOtherComeInFlag raised.
		Play.Scene("game", ("TotalCoin", GameConstants.KLittleLevel));
		string output = Play.Run("press DifficultTip Buyonelevelgame", "wait 0.5");
		Assert.Equal((int)GameLevelStatus.Completed, PlayerPrefs.GetInt("Level0_0Status"));
		Assert.Equal((int)GameLevelStatus.Unlocked, PlayerPrefs.GetInt("Level0_1Status"));
		Assert.Contains("load scene " + GameConstants.KScreenLevel, output);
		Assert.True(LevelSelector.isOtherComeInFlag);
	}

	[Fact]
	public void CoinsOpenTheNextWorld()
	{
		// Exactly KEnterBigLevel2 coins open the second world; SetStarNum 35 hides digit 1 and
		// shows 3 and 5 on digits 2 and 3.
		Play.Scene("stage", ("TotalCoin", GameConstants.KEnterBigLevel2));
		Play.Run("press DifficultTip SetStarNum 35", "press DifficultTip Buynextscene");
		Assert.Equal(new[] { false, true, true }, new[] { "1", "2", "3" }.Select(n => Play.Shown("DifficultTip/" + n)));
		Assert.Equal("num3 num5", Play.Texture("DifficultTip/2") + " " + Play.Texture("DifficultTip/3"));
		Assert.Equal(1, PlayerPrefs.GetInt("Level2Enter"));
		Assert.False(Play.Shown("Animation Planes/Selector/Lock1"));
		Assert.Equal(0, PlayerPrefs.GetInt("TotalCoin"));
		Assert.Equal(40f, Play.Pos("DifficultTip").y);

		Play.Scene("stage", ("TotalCoin", GameConstants.KEnterBigLevel2 - 1));
		Play.Run("press DifficultTip Buynextscene");
		Assert.Equal(0f, Play.Pos("GoldDialog").y);
		Assert.Equal(4, GameConstants.KMenuShopBackScene);
		Assert.Equal(0, PlayerPrefs.GetInt("Level2Enter"));
	}

	[Fact]
	public void TheTipsOtherButtonsInTheLevelSelect()
	{
		Play.Scene("level");
		Assert.Contains("AndroidPlugin.Purchase removead", Play.Run("press DifficultTip ADYes"));
		Assert.Equal(0, PlayerPrefs.GetInt("AD"));
		Assert.Null(GameObject.Find("DifficultTip"));

		Play.Scene("level");
		Play.Run(OpenTip);
		// GotoRechange asks for an SMS charge, hides the tip and brings the level selector back.
		Assert.Contains("AndroidPlugin.SMSCharge smscharge1000", Play.Run("press DifficultTip GotoRechange"));
		Assert.Equal(40f, Play.Pos("DifficultTip").y);
		Assert.NotNull(GameObject.Find("Level Selector"));
		Assert.Null(GameObject.Find("DifficultTip/SMS"));
		// The SMS object only appears once IsChinaMobile is set and ReSetType runs again;
		// Play.Scene clears the flag for later tests.
		GameConstants.IsChinaMobile = true;
		Play.Run("press DifficultTip ReSetType");
		Assert.NotNull(GameObject.Find("DifficultTip/SMS"));
		Assert.False(Play.Get<UIButton>("DifficultTip/ButtonLittlelevel2").controlIsEnabled);
		Assert.Contains("load scene " + GameConstants.KScreenShop, Play.Run("press DifficultTip GotoGetMoreGold", "wait 0.5"));
		Assert.Equal(5, GameConstants.KMenuShopBackScene);
	}

	[Fact]
	public void TheTipsOtherButtonsInTheGame()
	{
		Play.Scene("game");
		// SetLittleLevelGameNum takes two numbers, each shown one higher: 4 as num5, and 11 as 12
		// across Number21 and Number22.
		Play.Run("press DifficultTip GotoRechange3000", "press DifficultTip GotoRechangeItem", "press DifficultTip SetLittleLevelGameNum 4 11");
		Assert.Equal(200f, Play.Pos("Lucky").y);
		Assert.Equal(60f, Play.Pos("ItemSMSDialog").y);
		Assert.Equal("num5 num1 num2", string.Join(" ", new[] { "Number11", "Number21", "Number22" }.Select(n => Play.Texture("DifficultTip/" + n))));
		// A one-digit first number leaves Number12 hidden; swapping the arguments below makes it
		// 12 and shows it.
		Assert.False(Play.Shown("DifficultTip/Number12"));
		Play.Run("press DifficultTip SetLittleLevelGameNum 11 4");
		Assert.True(Play.Shown("DifficultTip/Number12"));
		Play.Run("press DifficultTip SetBuySuccess removead");
		Assert.Equal(1, PlayerPrefs.GetInt("AD"));
		Assert.Contains("load scene " + GameConstants.KScreenShop, Play.Run("press DifficultTip GoToShop", "wait 0.5"));
	}

	[Fact]
	public void TheCoinShopAsksThePlugInAndCreditsWhatItSells()
	{
		Play.Scene("shop");
		Assert.Contains("fail:1000", Play.Run("press Shop Buy 1000"));
		Assert.Equal(0, PlayerPrefs.GetInt("TotalCoin"));
		Assert.Equal(0f, Play.Pos("Shop").y);
		Play.Run("press Shop Buy smscharge1000");
		Assert.Equal(60f, Play.Pos("Shop").y);
		Play.Run("press Shop SetBuySuccess 1000", "press Shop SetBuySuccess removead");
		Assert.Equal(1000, PlayerPrefs.GetInt("TotalCoin"));
		Assert.Equal(1000, PlayerPrefs.GetInt("HaveGotCoin"));
		Assert.True(GoldEle.changeCoin);
		Assert.Equal(1, PlayerPrefs.GetInt("AD"));
		// Engine.Send prints this only when a receiver is required and no behaviour of the target
		// has a method of that name.
		Assert.Contains("SendMessage BuyItem has no receiver!", Play.Run("press Shop BuyItem"));
		// The text false is converted to bool by Engine.Call before CtrlButton runs.
		Play.Run("press Shop CtrlButton false");
		Assert.False(Play.Get<UIButton>("Shop/SMS/SendSMS").controlIsEnabled);
	}

	[Fact]
	public void AFreeCoinOfferIsAskedOfThePlugIn()
	{
		Play.Scene("freecoins");
		Assert.Contains("AndroidPlugin.GetFreeCoin 1000\nfail:1000", Play.Run("tap 480 288"));
		Assert.Equal(new[] { false, true, false, false }, Enumerable.Range(1, 4).Select(i => Play.Shown("Offer" + i + "/Select")));
		Play.Run("press GetFreeCoins GetFreeCoinsSuccess 5500");
		Assert.Equal(5500, PlayerPrefs.GetInt("TotalCoin"));
		Assert.Contains("load scene " + GameConstants.KScreenShop, Play.Run("tap 64 48", "wait 0.5"));
		Play.Scene("freecoins");
		Assert.Contains("load scene " + GameConstants.KScreenHome, Play.Run("key Escape", "wait 0.5"));
	}

	[Fact]
	public void TheDialogSendsNoOrYesAndGoes()
	{
		Play.Scene("shop");
		Assert.Equal("Get more gold coins?", Play.Get<TextMesh>("Dialog/Word").text);
		// Either button sends its message to a target with no receiver, which Engine.Send reports,
		// and the dialog is gone afterwards.
		Assert.Contains("SendMessage GoToGold has no receiver!", Play.Run("tap 576 320"));
		Assert.Null(GameObject.Find("Dialog"));
		Play.Scene("shop");
		Assert.Contains("SendMessage GoBack has no receiver!", Play.Run("tap 384 320"));
		Assert.Null(GameObject.Find("Dialog"));
		Assert.Equal(60f, Play.Pos("Shop").y);
	}

	[Fact]
	public void TheRateUsPromptSavesTheAnswerAndShowsTheCompletePopup()
	{
		Play.Scene("game");
		// Yes opens the rating page, saves GiveStar as 1, brings up the Complete Popup and moves
		// the prompt to 200.
		Assert.Contains("AndroidPlugin.Rate " + GameConstants.RateAddress, Play.Run("press GiveStar ButtonYes"));
		Assert.Equal(1, PlayerPrefs.GetInt("GiveStar"));
		Assert.Equal(0f, Play.Pos("Complete Popup").y);
		Assert.Equal(200f, Play.Pos("GiveStar").y);
		Play.Run("press GiveStar ButtonLater");
		Assert.Equal(0, PlayerPrefs.GetInt("GiveStar"));
		Play.Run("press GiveStar ButtonNo");
		Assert.Equal(1, PlayerPrefs.GetInt("GiveStar"));
	}

	[Fact]
	public void TheShopItemTurnsChineseOnAChineseSystem()
	{
		// Application.systemLanguage reads LANG on every call, so setting it before each
		// Play.Scene switches the language; the finally block restores the runner's value.
		string lang = Environment.GetEnvironmentVariable("LANG");
		try
		{
			Environment.SetEnvironmentVariable("LANG", "zh_CN.UTF-8");
			Play.Scene("shop");
			Assert.Equal("buy zh", Play.Texture("ShopItem/GoldEleBuy"));
			TextMesh price = Play.Get<TextMesh>("ShopItem/price");
			// ChineseFont and ChineseMaterial come from Resources.Load, which names each loaded
			// object after its file.
			Assert.Equal("￥4.00 ChineseFont ChineseMaterial", price.text + " " + price.font.name + " " + Play.Get<Renderer>("ShopItem/price").material.name);
			Environment.SetEnvironmentVariable("LANG", "en_US.UTF-8");
			Play.Scene("shop");
			Assert.Equal("GoldEleBuy", Play.Texture("ShopItem/GoldEleBuy"));
			Assert.Equal("$0.99", Play.Get<TextMesh>("ShopItem/price").text);
		}
		finally
		{
			Environment.SetEnvironmentVariable("LANG", lang);
		}
	}
}
