/*
 * Holds fixed ids for screens, resolution profiles and menu commands, together with level and gold
 * thresholds. Beside them are a few static fields that the scripts set and read to carry state
 * from one screen to the next, such as which scene the shop or free-coins screen returns to.
 * Because those fields are static, they keep their values across scene loads.
 */
using System;

[Serializable]
public class GameConstants
{
	public const int KScreenHome = 0;

	public const int KScreenStage = 1;

	public const int KScreenLevel = 2;

	public const int KScreenGame = 3;

	public const int KScreenShop = 4;

	public const int KScreenRes320480 = 0;

	public const int KScreenRes640960 = 1;

	public static float[] KUIBackPosX = new float[] { -13.5f, -13 };

	public static float[] KUIStageDifficultyPosX = new float[] { 12, 11.5f };

	public const int KMenuBack = 0;

	public const int KMenuShopBack = 1;

	public const int KMenuShopSelect = 2;

	public const int KMenuShopScrollBarBtn = 3;

	public const int KMenuLevelMenu = 4;

	/// <summary>
	/// GameLevelManager builds this many levels in each world, at indices 0 to 17.
	/// </summary>
	public const int KMaxLevel = 18;

	public const int KLittleLevel = 500;

	public const int KLittleLevel3 = 1000;

	public const int KAllLevel = 5000;

	public const int KAllLevel3 = 8000;

	public const int KEnterBigLevel2 = 10000;

	public const int KEnterBigLevel3 = 15000;

	public static bool IsChinaMobile = false;

	public const string RateAddress = "market://details?id=com.gamesgraphicsmedia.game";

	// The world of the level select, 0 to 2.
	public static int KBigLevel = 0;

	// 3 game, 4 stage, 5 level, as the unlock tip sets it.
	public static int KMenuShopBackScene = 0;

	// 0 shop, 1 home, 2 stage, 3 level, 4 game.
	public static int KMenuFreeCoinsBackScene = 0;

	public static int KMenuComeFromFreeCoins = 0;

	public static int DifficultTipTimes = 0;
}
