/// <summary>
/// Runs the free-coins menu screen. Awake binds a Back AnimPlane plus four AnimPlanes from
/// elementArray and hides every highlight, and Update hit-tests taps against them. Back goes to the
/// scene chosen by backScene. Tapping an offer highlights it and asks the GetCoin component on the
/// GetFreeCoins object for the matching amount. Scene changes go through GotoScene, which flashes
/// to black and sets a timer; the OnTimer callback then starts an async level load.
/// </summary>
[System.Serializable]
public class ar:UnityEngine.MonoBehaviour {
	public ScreenEffect screenEffect;

	private AnimPlane[] commands; 

	private float xs = default(float);

	private Timer timer;

	private int lastPressedControl = -1;
	
	/// <summary>
	/// Pending target scene. A value of -1 means no transition is under way, and any value of 0 or
	/// above makes GotoScene ignore further requests.
	/// </summary>
	private int nextScene = -1;

	private bool btnEnable = true;

	private int backScene = -1;

	/// <summary>
	/// Index into elementSelect of the highlighted offer. Because it starts at -1, the SetSelectBg
	/// call in Awake hides every highlight.
	/// </summary>
	private int selectIndex = -1;

	public UnityEngine.GameObject[] elementArray;

	public UnityEngine.GameObject[] elementSelect;


	public virtual void Awake ()
	{
		timer = (Timer) GetComponent(typeof(Timer));
		
		AndroidPlugin.ShowHideAdBanner(false);
		
		if(Utils.GetScreenResProfile() == GameConstants.KScreenRes320480)
		{
			xs = 0.5f;
		}
		else
		{
			xs = 1.0f;
		}

		commands = new AnimPlane[5];

		commands[0] = (AnimPlane) UnityEngine.GameObject.Find("/Animation Planes/Back").GetComponent(typeof(AnimPlane));
		commands[0].SetId(GameConstants.KMenuShopBack);
		commands[0].SetHitRect(Utils.Map3DPlaneTo2D(commands[0].gameObject, 84*xs, 70*xs));	

		// commands[1..4] come from elementArray[0..3], so elementArray needs at least four
		// entries.
		for (int iter = 1; iter < 5; iter++) {
            commands[iter] = (AnimPlane) elementArray[iter - 1].GetComponent(typeof(AnimPlane));
			commands[iter].SetId(GameConstants.KMenuShopSelect);
			commands[iter].SetHitRect(Utils.Map3DPlaneTo2D(commands[iter].gameObject, 588*xs, 76*xs));
		}

		// This value picks where Back leads: 0 is the shop (which also sets
		// KMenuComeFromFreeCoins), 1 home, 2 stage, 3 level, 4 game, and anything else home.
		backScene = GameConstants.KMenuFreeCoinsBackScene;

		SetSelectBg();
	}

	public virtual void Start ()
	{
		if(timer != null)
			timer.Reset();

		nextScene = -1;
        screenEffect.FlashOff("black", 0.5f);
	}

	public virtual void Update ()
	{
		if (btnEnable) 
		{
			UnityEngine.Vector2 i = (UnityEngine.Vector2) UnityEngine.Input.mousePosition;
			i.y = UnityEngine.Screen.height - i.y;
			var control = default(int);
			
			UnityEngine.Rect[] rects = new UnityEngine.Rect[commands.Length];
			for(int k=0; k<rects.Length; k++)
			{
				rects[k] = commands[k].GetHitRect();
			}
			
			if(UnityEngine.Input.GetMouseButtonDown(0))
			{				
				lastPressedControl = -1;
				control = Utils.HitTest(i, rects);

				// Stored even when the hit test returns -1, which the release check then skips.
				// Only Back plays its click animation and sound on press.
				lastPressedControl = control;
				if(control == 0)
				{
					commands[lastPressedControl].Click();
					Utils.PlaySfx("click", 1.0f);
				}
			}
			else if(UnityEngine.Input.GetMouseButtonUp(0))
			{
				if(lastPressedControl >= 0)
				{
					control = Utils.HitTest(i, rects);
					if(control == lastPressedControl)
					{
						if(control == 0)
						{
							if(backScene == 0)
							{
								GotoScene(GameConstants.KScreenShop);
								GameConstants.KMenuComeFromFreeCoins = 1;
							}
							else if(backScene == 1)
								GotoScene(GameConstants.KScreenHome);
							else if(backScene == 2)
								GotoScene(GameConstants.KScreenStage);
							else if(backScene == 3)
								GotoScene(GameConstants.KScreenLevel);
							else if(backScene == 4)
								GotoScene(GameConstants.KScreenGame);
							else
								GotoScene(GameConstants.KScreenHome);
						}
						else
						{
							// Offer controls 1..4 map to selectIndex 0..3, so tapping the second
							// offer gives 1 and requests "1000".
							selectIndex = control - 1;
							SetSelectBg();
							GetFreeCoins();
						}
					}
				}

				lastPressedControl = -1;
			}
		}
		else
			lastPressedControl = -1;

		// Escape goes home regardless of btnEnable, but it is still subject to the pending-scene
		// guard in GotoScene.
		if(UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Escape))
		{
			Utils.PlaySfx("click", 1.0f);
			GotoScene(GameConstants.KScreenHome);
		}
	}
	
	private void GetFreeCoins ()
	{
		string freeCoinsName = null;
		if(selectIndex != 0)
		{
			if(selectIndex == 1)
			{
                freeCoinsName = "1000";
			}
			else if(selectIndex == 2)
			{
				freeCoinsName = "2000";
			}
			else if(selectIndex == 3)
			{
				freeCoinsName = "5500";
			}
		}
		else
		{
			freeCoinsName = "500";
		}
		
		((GetCoin) UnityEngine.GameObject.Find("GetFreeCoins").transform.GetComponent(typeof(GetCoin))).Get(freeCoinsName);
	}

	public virtual void GotoScene (int scene)
	{
		if(nextScene >= 0)
			return;

        screenEffect.FlashOn("black", 0.3f);

		nextScene = scene;
		// The 0.4 s delay outlasts the 0.3 s flash started above.
		timer.AddTimer(TimerId.KScreenTransitionDelay, 0.4f);
	}

	private void SetSelectBg ()
	{
		for (int k = 0; k < elementSelect.Length; k++) {
			if(k == selectIndex)
				elementSelect[k].transform.renderer.enabled = true;
			else
				elementSelect[k].transform.renderer.enabled = false;
		}
	}
	
	public virtual void OnTimer (TimerId id)
		{
		if(id == TimerId.KScreenTransitionDelay)
		{
			if(nextScene >= 0)
				StartCoroutine_Auto(LoadScene(nextScene));
		}
	}

	private System.Collections.IEnumerator LoadScene (int scene)
	{
		// Shows the loading info only for scene numbers from KScreenStage to KScreenGame
		// inclusive.
		if(scene >= GameConstants.KScreenStage && scene <= GameConstants.KScreenGame)
			screenEffect.ShowInfoLoading(); // for long loading screens
		
		UnityEngine.AsyncOperation async = UnityEngine.Application.LoadLevelAsync(nextScene);
		yield return async;
		
	}

}
