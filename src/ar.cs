[System.Serializable]
public class ar:UnityEngine.MonoBehaviour {
	public ScreenEffect screenEffect;

	private AnimPlane[] commands; 

	private float xs = default(float);

	private Timer timer;

	private int lastPressedControl = -1;
	
	private int nextScene = -1;

	private bool btnEnable = true;

	private int backScene = -1;

	private int selectIndex = -1;

	public UnityEngine.GameObject[] elementArray;

	public UnityEngine.GameObject[] elementSelect;


	public virtual void Awake ()
	{
		var self = (ar) (object)this;
		timer = (Timer) (object) ((UnityEngine.Component) this).GetComponent(typeof(Timer));
		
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

		commands[0] = (AnimPlane)(object) UnityEngine.GameObject.Find("/Animation Planes/Back").GetComponent(typeof(AnimPlane));
		commands[0].SetId(GameConstants.KMenuShopBack);
		commands[0].SetHitRect(Utils.Map3DPlaneTo2D(((UnityEngine.Component)commands[0]).gameObject, 84*xs, 70*xs));	

		var iter = 1;
		iter = 1;
		for (; iter < 5; iter++) {
            commands[iter] = (AnimPlane) (object) elementArray[iter - 1].GetComponent(typeof(AnimPlane));
			commands[iter].SetId(GameConstants.KMenuShopSelect);
			commands[iter].SetHitRect(Utils.Map3DPlaneTo2D(((UnityEngine.Component)commands[iter]).gameObject, 588*xs, 76*xs));
		}

		backScene = GameConstants.KMenuFreeCoinsBackScene;

		self.SetSelectBg();
	}

	public virtual void Start ()
	{
		if(timer != (UnityEngine.Object)null)
			timer.Reset();

		nextScene = -1;
        screenEffect.FlashOff("black", 0.5f);
	}

	public virtual void Update ()
	{
		var self = (ar) (object)this;
		if (btnEnable) 
		{
			UnityEngine.Vector2 i = (UnityEngine.Vector2) UnityEngine.Input.mousePosition;
			i.y = UnityEngine.Screen.height - i.y;
			var k = default(int);
			var control = default(int);
			
			UnityEngine.Rect[] rects = new UnityEngine.Rect[commands.Length];
			k=0;
			for(; k<rects.Length; k++)
			{
				ref UnityEngine.Rect a = ref rects[k]; a = commands[k].GetHitRect();;
			}
			
			if(UnityEngine.Input.GetMouseButtonDown(0))
			{				
				lastPressedControl = -1;
				control = Utils.HitTest(i, rects);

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
							int backSceneVar = backScene;
							if(backSceneVar == 0)
							{
								self.GotoScene(GameConstants.KScreenShop);
								GameConstants.KMenuComeFromFreeCoins = 1;
							}
							else if(backSceneVar == 1)
								self.GotoScene(GameConstants.KScreenHome);
							else if(backSceneVar == 2)
								self.GotoScene(GameConstants.KScreenStage);
							else if(backSceneVar == 3)
								self.GotoScene(GameConstants.KScreenLevel);
							else if(backSceneVar == 4)
								self.GotoScene(GameConstants.KScreenGame);
							else
								self.GotoScene(GameConstants.KScreenHome);
						}
						else
						{
							selectIndex = control - 1;
							self.SetSelectBg();
							self.GetFreeCoins();
						}
					}
				}

				lastPressedControl = -1;
			}
		}
		else
			lastPressedControl = -1;

		if(UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Escape))
		{
			Utils.PlaySfx("click", 1.0f);
			GotoScene(GameConstants.KScreenHome);
		}
	}
	
	private void GetFreeCoins ()
	{
		string freeCoinsName = null;
		var index = (int) selectIndex;
		if(index != 0)
		{
			if(index == 1)
			{
                freeCoinsName = "1000";
			}
			else if(index == 2)
			{
				freeCoinsName = "2000";
			}
			else if(index == 3)
			{
				freeCoinsName = "5500";
			}
		}
		else
		{
			freeCoinsName = "500";
		}
		
		((GetCoin) (object) ((UnityEngine.Component)UnityEngine.GameObject.Find("GetFreeCoins").transform).GetComponent(typeof(GetCoin))).Get(freeCoinsName);
	}

	public virtual void GotoScene (int scene)
	{
		if(nextScene >= 0)
			return;

        screenEffect.FlashOn("black", 0.3f);

		nextScene = scene;
		timer.AddTimer(TimerId.KScreenTransitionDelay, 0.4f);
	}

	private void SetSelectBg ()
	{
		var k = default(int);

		for (k = 0; k < elementSelect.Length; k++) {
			if(k == selectIndex)
				((UnityEngine.Component)elementSelect[k].transform).renderer.enabled = true;
			else
				((UnityEngine.Component)elementSelect[k].transform).renderer.enabled = false;
		}
	}
	
	public virtual void OnTimer (TimerId id)
		{
		var self = (ar) (object)this;
		if(id == TimerId.KScreenTransitionDelay)
		{
			if(nextScene >= 0)
				StartCoroutine_Auto(self.LoadScene(nextScene));
		}
	}

	private System.Collections.IEnumerator LoadScene (int scene)
	{
		if(scene >= GameConstants.KScreenStage && scene <= GameConstants.KScreenGame)
			screenEffect.ShowInfoLoading(); // for long loading screens
		
		UnityEngine.AsyncOperation async = UnityEngine.Application.LoadLevelAsync(nextScene);
		yield return async;
		
	}

}
