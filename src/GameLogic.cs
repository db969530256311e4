/*
 * Starts each level from the one that GameLevelManager marks as current, and keeps the complete
 * popup out of view at y 200 until PromptAndShowCompletePopup is called. Leaving the screen takes
 * two steps. First, GotoScene fades to black and sets a 0.4 s timer. Then OnTimer, sent by the
 * Timer on this object, starts the coroutine that shows the loading picture and loads the scene.
 * Once nextScene is set, later GotoScene calls do nothing.
 */
using System;
using System.Collections;
using UnityEngine;

// The game screen's controller, with what the unlock tip and the rate-us prompt call.
[Serializable]
public class GameLogic : MonoBehaviour
{
	public GameLevelManager gameLevelManager;

	public ScreenEffect screenEffect;

	public GameObject completePopup;

	[NonSerialized]
	public bool showGUI;

	private GameLevelInfo curLevel;

	private Timer timer;

	private int nextScene;

	public GameLogic()
	{
		showGUI = true;
		nextScene = -1;
	}

	public virtual void Awake()
	{
		// The Timer must be on this same object, and Awake fetches it here so that GotoScene can
		// use it.
		timer = (Timer)GetComponent(typeof(Timer));
	}

	public virtual void Start()
	{
		Reset();
	}

	// Starts the current level over.
	public virtual void Reset()
	{
		curLevel = gameLevelManager.GetContinueGameLevel();
		completePopup.transform.position = new Vector3(0, 200, 0);
		// Level numbers are printed from 1, so world 0, index 4 prints Play level 1-5.
		print("Play level " + ((int)curLevel.difficulty + 1) + "-" + (curLevel.level + 1));
	}

	public virtual void OnMenuCommand(int id)
	{
		if (id == GameConstants.KMenuLevelMenu)
		{
			LevelSelector.isOtherComeInFlag = true;
			GotoScene(GameConstants.KScreenLevel);
		}
	}

	public virtual void PromptAndShowCompletePopup()
	{
		completePopup.transform.position = new Vector3(0, 0, -1);
	}

	public virtual void OnTimer(TimerId id)
	{
		if (id == TimerId.KScreenTransitionDelay && nextScene >= 0)
		{
			StartCoroutine(LoadScene(nextScene));
		}
	}

	private void GotoScene(int scene)
	{
		if (nextScene < 0)
		{
			screenEffect.FlashOn("black", 0.3f);
			nextScene = scene;
			timer.AddTimer(TimerId.KScreenTransitionDelay, 0.4f);
		}
	}

	private IEnumerator LoadScene(int scene)
	{
		screenEffect.ShowInfoLoading();
		AsyncOperation async = Application.LoadLevelAsync(scene);
		yield return async;
	}
}
