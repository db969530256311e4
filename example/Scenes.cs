// The game's scenes as Unity would load them: the objects with the names, children, components and
// links that the scripts look up, and blank placeholder textures of plausible sizes for their art.
using System;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// The scene's one level manager, settings and screen effect, made in Load before any builder
	/// runs so that each builder can link them into its components.
	/// </summary>
	private static GameLevelManager levelManager;

	private static GameSettingManager settings;

	private static ScreenEffect effect;

	// Builds the scene (level, game, stage, shop or freecoins), wakes it and runs its first frame.
	public static void Load(string scene)
	{
		// Made first, as Camera.main takes the first object in Engine.objects that has a Camera.
		Obj("Main Camera", 0, 0, -10).AddComponent<Camera>();
		// Utils.PlaySfx looks sounds up at /Sfx/name, so the click sound sits under this root.
		Obj("Sfx");
		Obj("Sfx/click").AddComponent<AudioSource>();
		effect = Obj("Screen Effect").AddComponent<ScreenEffect>();
		effect.texFlash = Tex("flash", 4, 4);
		effect.texLoading = Tex("loading", 256, 64);
		levelManager = Obj("Game Manager").AddComponent<GameLevelManager>();
		settings = levelManager.gameObject.AddComponent<GameSettingManager>();
		switch (scene)
		{
			case "level":
				Level();
				break;
			case "game":
				Game();
				break;
			case "stage":
				Stage();
				break;
			case "shop":
				Shop();
				break;
			case "freecoins":
				FreeCoins();
				break;
			default:
				// An unknown name throws before anything is woken, after the shared objects are
				// already made.
				throw new ArgumentException("no scene " + scene + ": level, game, stage, shop or freecoins");
		}
		Engine.Wake();
		Engine.Frame();
	}

	private static void Level()
	{
		Obj("Animation Planes");
		Obj("Animation Planes/Back", 0, 8.5f);
		Plane("Animation Planes/Back/Label", 0, 0, 128, 128).AddComponent<AnimPlane>();
		Plane("Animation Planes/Difficulty", 0, 8.5f, 256, 64);
		// Three backgrounds, one per world, since LevelSelectBgCtrl.SetBg indexes texBg by the
		// world number 0 to 2.
		Plane("Animation Planes/Bg", 0, 0, 960, 640).AddComponent<LevelSelectBgCtrl>().texBg = Texs("world bg", 3, 960, 640);
		// Type 5 at y 40, which builds the tip out of view; the game scene uses type 3 and the
		// stage scene type 4.
		DifficultTipLevelCtrl tip = Tip(5, 40);
		GameObject menuObject = Obj("Level Menu");
		// Timer sends OnTimer only to the object it sits on, so it goes beside the script that is
		// to receive it.
		menuObject.AddComponent<Timer>();
		menuObject.AddComponent<AudioSource>();
		LevelMenu menu = menuObject.AddComponent<LevelMenu>();
		GameObject selectorObject = Obj("Level Selector");
		// ScrollMenuLayout sends its messages to its own object, which here also holds
		// LevelSelector.
		selectorObject.AddComponent<ScrollMenuLayout>();
		selectorObject.AddComponent<Timer>();
		LevelSelector selector = selectorObject.AddComponent<LevelSelector>();
		selector.gameLevelManager = levelManager;
		selector.levelMenu = menu;
		selector.diffecultTip = tip;
		selector.texLevelBg = Tex("panel", 280, 320);
		selector.texLevelLabel = Tex("label", 96, 40);
		selector.texLevelLock = Tex("lock", 200, 150);
		selector.texLevelSurvival = Tex("survival", 200, 150);
		selector.texStar = Texs("star", 2, 48, 48);
		selector.texDigit = Texs("digit", 10, 32, 48);
		// The menu and the selector are linked both ways, while the tip only gets the selector.
		menu.levelSelector = selector;
		menu.gameLevelManager = levelManager;
		menu.gameSettingManager = settings;
		menu.screenEffect = effect;
		menu.texDifficulty = Texs("difficulty", 3, 256, 64);
		tip.levelSelector = selector;
	}

	private static void Game()
	{
		GameObject logicObject = Obj("Game Logic");
		logicObject.AddComponent<Timer>();
		GameLogic logic = logicObject.AddComponent<GameLogic>();
		logic.gameLevelManager = levelManager;
		logic.screenEffect = effect;
		// Starts out of view at y 200; GameLogic.Reset puts it back there, and
		// PromptAndShowCompletePopup brings it to the origin at z -1.
		logic.completePopup = Plane("Complete Popup", 0, 200, 512, 384);
		// Type 3 at y 0, so this tip is in view from the start.
		DifficultTipLevelCtrl tip = Tip(3, 0);
		tip.gameLogic = logic;
		tip.screenControl = Obj("Screen Control").AddComponent<ScreenControl>();
		tip.LuckyGameObject = Plane("Lucky", 0, 0, 512, 384);
		Plane("ItemSMSDialog", 0, 0, 512, 384);
		Plane("GiveStar", 0, 0, 512, 384).AddComponent<GiveStarCtrl>().gameLogic = logic;
	}

	private static void Stage()
	{
		Obj("Animation Planes");
		Obj("Animation Planes/Back", -13, 8.5f);
		Plane("Animation Planes/Back/Label", 0, 0, 128, 128).AddComponent<AnimPlane>();
		Obj("Animation Planes/Selector");
		Plane("Animation Planes/Selector/Lock1", 0, 0, 96, 96);
		Plane("Animation Planes/Selector/Lock2", 8, 0, 96, 96);
		GameObject menu = Obj("Stage Menu");
		menu.AddComponent<StageMenu>();
		Tip(4, 0).layout = menu.AddComponent<CircularMenuLayout>();
	}

	private static void Shop()
	{
		GameObject shop = Plane("Shop", 0, 0, 512, 384);
		BuyGold buyGold = shop.AddComponent<BuyGold>();
		buyGold.scriptWithMethodToInvoke = Obj("ShopMenu");
		Plane("Shop/ButtonReplay", -4, -4, 128, 64).AddComponent<UIButton>();
		Obj("Shop/SMS");
		Plane("Shop/SMS/MordGold", 0, -4, 128, 64).AddComponent<UIButton>();
		Plane("Shop/SMS/SendSMS", 4, -4, 128, 64).AddComponent<UIButton>();
		ChangeChinese item = Obj("ShopItem", 0, -7).AddComponent<ChangeChinese>();
		item.getChineseTexture = Tex("buy zh", 256, 64);
		Plane("ShopItem/GoldEleBuy", 0, 0, 256, 64);
		Text("ShopItem/price", 4, 0, "$0.99");
		Text("ShopItem/item", -4, 0, "Remove ads");
		Dialog dialog = Plane("Dialog", 0, 2, 512, 256).AddComponent<Dialog>();
		// The Shop object, which holds BuyGold, is the target given for methodYes and methodNo.
		dialog.scriptWithMethodToInvoke = shop;
		dialog.methodYes = "GoToGold";
		dialog.methodNo = "GoBack";
		dialog.text = "Get more gold coins?";
		dialog.word = Text("Dialog/Word", 0, 1, "").gameObject;
		// btn[0] is No and btn[1] is Yes, and each gets its own AnimPlane.
		dialog.btn = new GameObject[] { Plane("Dialog/No", -3, -2, 88, 52), Plane("Dialog/Yes", 3, -2, 103, 50) };
		dialog.btn[0].AddComponent<AnimPlane>();
		dialog.btn[1].AddComponent<AnimPlane>();
	}

	private static void FreeCoins()
	{
		Obj("Animation Planes");
		Plane("Animation Planes/Back", -13, 8.5f, 84, 70).AddComponent<AnimPlane>();
		GameObject[] offers = new GameObject[4];
		GameObject[] selects = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			// The offers stack down the screen at y 4, 1, -2 and -5, and each has a slightly
			// larger Select plane under it at the same place.
			offers[i] = Plane("Offer" + (i + 1), 0, 4 - i * 3, 588, 76);
			offers[i].AddComponent<AnimPlane>();
			selects[i] = Plane("Offer" + (i + 1) + "/Select", 0, 0, 600, 84);
		}
		GameObject screen = Obj("Free Coins");
		screen.AddComponent<Timer>();
		// The four offers and their Select planes go to this component in the same order, index
		// for index.
		ar freeCoins = screen.AddComponent<ar>();
		freeCoins.screenEffect = effect;
		freeCoins.elementArray = offers;
		freeCoins.elementSelect = selects;
		Obj("GetFreeCoins").AddComponent<GetCoin>();
	}

	// The unlock tip, with its numbered and named children, out of view at y 40 or in view at 0.
	private static DifficultTipLevelCtrl Tip(int type, float y)
	{
		GameObject tipObject = Obj("DifficultTip", 0, y);
		tipObject.AddComponent<Timer>();
		tipObject.AddComponent<AudioSource>();
		DifficultTipLevelCtrl tip = tipObject.AddComponent<DifficultTipLevelCtrl>();
		tip.DifficultyTipType = type;
		tip.gameLevelManager = levelManager;
		tip.screenEffect = effect;
		tip.numTexture = Texs("num", 10, 32, 48);
		// Seven buttons in a row at x = i * 3 - 9, from -9 to 9, all at y -4.
		string[] buttons = "SMS ButtonLittlelevel2 ButtonLittlelevel3 ButtonBiglevel2 ButtonBiglevel3 ButtonLevel2 ButtonLevel3".Split(' ');
		for (int i = 0; i < buttons.Length; i++)
		{
			Plane("DifficultTip/" + buttons[i], i * 3 - 9, -4, 128, 64).AddComponent<UIButton>();
		}
		// Twelve pictures at x = i * 1.5 - 9, from -9 to 7.5, all at y 2.
		string[] pictures = "FantasyWorld UnderSea IceAge 1 2 3 Number11 Number12 Number21 Number22 Number31 Number32".Split(' ');
		for (int i = 0; i < pictures.Length; i++)
		{
			Plane("DifficultTip/" + pictures[i], i * 1.5f - 9, 2, 64, 48);
		}
		// A root object rather than a child of the tip, placed at y 40 and z 1, which is out of
		// view like a tip built at y 40.
		tip.DialogGameObject = Obj("GoldDialog", 0, 40, 1);
		tip.DialogGameObject.AddComponent<DialogCtrl>();
		Text("GoldDialog/Word", 0, 0, "");
		return tip;
	}

	// An object at a path ("Parent/Child") with that local position.
	private static GameObject Obj(string path, float x = 0, float y = 0, float z = 0)
	{
		// Everything after the last slash is the name, and everything before it is the parent's
		// path, which is looked up with Find.
		int slash = path.LastIndexOf('/');
		GameObject gameObject = new GameObject(path.Substring(slash + 1));
		if (slash >= 0)
		{
			// The parent must already be built and active: Find returns null otherwise, and this
			// line then throws NullReferenceException.
			gameObject.transform.parent = GameObject.Find(path.Substring(0, slash)).transform;
		}
		// The position is relative to the parent, so Label at 0, 0 under Back at 0, 8.5 ends up at
		// 0, 8.5.
		gameObject.transform.localPosition = new Vector3(x, y, z);
		return gameObject;
	}

	// An object that shows a blank texture named after it.
	private static GameObject Plane(string path, float x, float y, int width, int height)
	{
		GameObject gameObject = Obj(path, x, y);
		// The texture takes the object's own name rather than its path, so look prints a texture
		// such as SendSMS.
		gameObject.AddComponent<Renderer>().material.mainTexture = Tex(gameObject.name, width, height);
		return gameObject;
	}

	private static TextMesh Text(string path, float x, float y, string text)
	{
		GameObject gameObject = Obj(path, x, y);
		// Text objects get a Renderer with no texture, so look reports them by their text.
		gameObject.AddComponent<Renderer>();
		TextMesh mesh = gameObject.AddComponent<TextMesh>();
		mesh.text = text;
		return mesh;
	}

	private static Texture2D Tex(string name, int width, int height)
	{
		Texture2D texture = new Texture2D(width, height);
		texture.name = name;
		return texture;
	}

	private static Texture2D[] Texs(string name, int count, int width, int height)
	{
		Texture2D[] textures = new Texture2D[count];
		for (int i = 0; i < count; i++)
		{
			// The names run name0, name1 and so on, so Texs("digit", 10, ...) gives digit0 to
			// digit9.
			textures[i] = Tex(name + i, width, height);
		}
		return textures;
	}
}
