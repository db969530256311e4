/*
 * Runs the level-select screen's back button, music, device orientation and scene changes. Awake
 * picks a UI scale from the screen profile, places the Back and Difficulty planes from per-profile
 * X tables, and registers the Back label as the only hit-tested command. Update turns mouse
 * presses into command clicks, and Escape leads back to the stage screen. GotoScene starts a black
 * flash, records the target, stops the music and arms a 0.4 s timer. OnTimer then loads that scene
 * asynchronously. A nextScene of -1 means no change is pending, and Start sets it back to -1.
 */
using System;
using UnityEngine;

[Serializable]
public class LevelMenu : MonoBehaviour
{
	public LevelSelector levelSelector;

	public GameLevelManager gameLevelManager;

	public GameSettingManager gameSettingManager;

	public ScreenEffect screenEffect;

	public Texture2D[] texDifficulty;

	private AnimPlane[] commands;

	private float scale;

	private Timer timer;

	private int lastPressedControl;

	private int nextScene;

	private AudioSource bgMusic;

	private ScreenOrientation orientation;

	public LevelMenu()
	{
		lastPressedControl = -1;
		nextScene = -1;
		orientation = (ScreenOrientation)(-1);
	}

	public virtual void Awake()
	{
		timer = (Timer)GetComponent(typeof(Timer));
		bgMusic = (AudioSource)GetComponent(typeof(AudioSource));
		scale = Utils.GetScreenResProfile();
		// Profiles at or above KScreenRes640960 get scale 1.3, KScreenRes320480 gets 0.5, and any
		// other profile gets 1. For example, scale 1.3 makes the Back hit rect 260x260.
		if (!(scale >= GameConstants.KScreenRes640960))
		{
			scale = (float)((scale != GameConstants.KScreenRes320480) ? ((float)1) : 0.5);
		}
		else
		{
			scale = (float)1.3;
		}
		GameObject gameObject = GameObject.Find("/Animation Planes/Back");
		float num = GameConstants.KUIBackPosX[Utils.GetScreenResProfile()];
		Vector3 localPosition = gameObject.transform.localPosition;
		localPosition.x = num;
		gameObject.transform.localPosition = localPosition;
		GameObject gameObject2 = GameObject.Find("/Animation Planes/Difficulty");
		float num4 = GameConstants.KUIStageDifficultyPosX[Utils.GetScreenResProfile()];
		Vector3 localPosition2 = gameObject2.transform.localPosition;
		localPosition2.x = num4;
		gameObject2.transform.localPosition = localPosition2;
		commands = new AnimPlane[1];
		commands[0] = (AnimPlane)GameObject.Find("/Animation Planes/Back/Label").GetComponent(typeof(AnimPlane));
		commands[0].SetId(GameConstants.KMenuBack);
		commands[0].SetHitRect(Utils.Map3DPlaneTo2D(commands[0].gameObject, GameObject.Find("/Animation Planes/Back"), (float)(200 * scale), (float)(200 * scale)));
		// The banner is shown unless the stored "AD" int is exactly 1. A missing key reads as 0,
		// so the banner is shown.
		if (PlayerPrefs.GetInt("AD") != 1)
		{
			AndroidPlugin.ShowHideAdBanner(true);
		}
		else
		{
			AndroidPlugin.ShowHideAdBanner(false);
		}
	}

	public virtual void Start()
	{
		Utils.AccumulateScreenEnter(GameConstants.KScreenLevel);
		if (gameSettingManager.IsMusicEnabled())
		{
			bgMusic.Play();
		}
		else
		{
			bgMusic.Stop();
		}
		if (timer != null)
		{
			timer.Reset();
		}
		nextScene = -1;
		screenEffect.FlashOff("black", (float)0.5);
	}

	public virtual void Update()
	{
		int num = default(int);
		int num2 = default(int);
		Vector2 v = Input.mousePosition;
		// Input.mousePosition counts y from the bottom, but the hit rects use a top-left origin,
		// so y is flipped.
		v.y = Screen.height - v.y;
		Rect[] array = new Rect[commands.Length];
		num = 0;
		while (num < array.Length)
		{
			array[num] = commands[num].GetHitRect();
			num++;
		}
		if (Input.GetMouseButtonDown(0))
		{
			// A press that misses every control leaves lastPressedControl at -1, so the matching
			// release does nothing.
			lastPressedControl = -1;
			num2 = Utils.HitTest(v, array);
			if (num2 >= 0)
			{
				lastPressedControl = num2;
				commands[lastPressedControl].Click();
				Utils.PlaySfx("click", (float)1);
			}
		}
		else if (Input.GetMouseButtonUp(0))
		{
			if (lastPressedControl >= 0)
			{
				num2 = Utils.HitTest(v, array);
				// A command runs only when the release lands on the same control that was pressed.
				// Dragging off the control cancels it.
				if (num2 == lastPressedControl)
				{
					ExecuteMenu(lastPressedControl);
				}
			}
			lastPressedControl = -1;
		}
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Utils.PlaySfx("click", (float)1);
			GotoScene(GameConstants.KScreenStage);
		}
	}

	/// <summary>
	/// Follows the device between the two landscape orientations. Screen.orientation is written
	/// only when it differs, so unchanged frames set nothing.
	/// </summary>
	public virtual void FixedUpdate()
	{
		if (Input.deviceOrientation == DeviceOrientation.LandscapeLeft && Screen.orientation != ScreenOrientation.Landscape)
		{
			Screen.orientation = ScreenOrientation.Landscape;
		}
		if (Input.deviceOrientation == DeviceOrientation.LandscapeRight && Screen.orientation != ScreenOrientation.LandscapeRight)
		{
			Screen.orientation = ScreenOrientation.LandscapeRight;
		}
	}

	public virtual void OnTimer(TimerId id)
	{
		// Only the transition-delay timer acts here, and only while a scene change is pending.
		if (id == TimerId.KScreenTransitionDelay && nextScene >= 0)
		{
			StartCoroutine(LoadScene(nextScene));
		}
	}

	public virtual void GotoMatch(GameLevelInfo info)
	{
		gameLevelManager.SetCurGameLevel(info);
		GotoScene(GameConstants.KScreenGame);
	}

	private void ExecuteMenu(int idx)
	{
		int id = commands[idx].GetId();
		if (id == GameConstants.KMenuBack)
		{
			GotoScene(GameConstants.KScreenStage);
		}
	}

	private void SetDifficultyAndLevel(int diff, int level, bool anim)
	{
		levelSelector.SetDifficulty((GameDifficulty)diff, level, anim);
	}

	private void GotoScene(int scene)
	{
		// While a change is pending, further requests such as a repeated Escape or Back are
		// ignored, so the first target wins.
		if (nextScene < 0)
		{
			screenEffect.FlashOn("black", (float)0.3);
			nextScene = scene;
			bgMusic.Stop();
			timer.AddTimer(TimerId.KScreenTransitionDelay, (float)0.4);
		}
	}

	private System.Collections.IEnumerator LoadScene(int scene)
	{
		// The loading info is shown only for scene ids from KScreenStage through KScreenGame
		// inclusive.
		if (scene >= GameConstants.KScreenStage && scene <= GameConstants.KScreenGame)
		{
			screenEffect.ShowInfoLoading();
		}
		// The load uses the nextScene field, which GotoScene set before arming the timer.
		AsyncOperation async = Application.LoadLevelAsync(nextScene);
		yield return async;
	}

	public virtual void Main()
	{
	}
}
