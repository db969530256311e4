/*
 * Shows the scrolling carousel of LevelPanel cards, one per KMaxLevel slot, laid out by a
 * ScrollMenuLayout on the same object. Awake builds the panels, sets up the layout band, and calls
 * SetLevel to choose the starting difficulty and card. The ScrollMenuLayout_ callbacks push item
 * positions and scales into the panels and report taps. Update animates the panels and OnGUI draws
 * them. Tapping an unlocked card starts a match through levelMenu. Tapping a locked card hides the
 * selector and shows the DifficultTip object with the nearest unlocked level number. haveSetTip
 * and isOtherComeInFlag are static, so they outlive this instance.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class LevelSelector : MonoBehaviour
{
	public GameLevelManager gameLevelManager;

	public LevelMenu levelMenu;

	public DifficultTipLevelCtrl diffecultTip;

	public Texture2D texLevelBg;

	public Texture2D texLevelLabel;

	public Texture2D texLevelLock;

	public Texture2D texLevelSurvival;

	public Texture2D[] texStar;

	public Texture2D[] texDigit;

	[NonSerialized]
	public Texture2D[] texLevelThumb;

	private bool visible;

	private ScrollMenuLayout layout;

	private LevelPanel[] levels;

	private float scale;

	private GameDifficulty diff;

	private Timer timer;

	[NonSerialized]
	public static bool haveSetTip;

	private int curDifficulty;

	[NonSerialized]
	public static bool isOtherComeInFlag;

	public LevelSelector()
	{
		visible = true;
	}

	static LevelSelector()
	{
	}

	/// <summary>
	/// Disabling the layout component also stops its input and layout handling while the cards are
	/// hidden.
	/// </summary>
	public virtual void SetVisible(bool visible)
	{
		this.visible = visible;
		layout.enabled = visible;
	}

	public virtual void HideLittleLevel()
	{
		gameObject.active = false;
		AndroidPlugin.ShowHideAdBanner(false);
		AnimPlane animPlane = (AnimPlane)GameObject.Find("/Animation Planes/Back/Label").GetComponent(typeof(AnimPlane));
		animPlane.SetEnabled(false);
	}

	public virtual void ShowLittleLevelNoValue()
	{
		gameObject.active = true;
		GameObject.Find("DifficultTip").transform.position = new Vector3((float)0, (float)40, (float)0);
		if (PlayerPrefs.GetInt("AD") != 1)
		{
			AndroidPlugin.ShowHideAdBanner(true);
		}
		AnimPlane animPlane = (AnimPlane)GameObject.Find("/Animation Planes/Back/Label").GetComponent(typeof(AnimPlane));
		animPlane.SetEnabled(true);
		haveSetTip = false;
	}

	public virtual void ShowLittleLevel(int level)
	{
		gameObject.active = true;
		GameObject.Find("DifficultTip").transform.position = new Vector3((float)0, (float)40, (float)0);
		if (PlayerPrefs.GetInt("AD") != 1)
		{
			AndroidPlugin.ShowHideAdBanner(true);
		}
		AnimPlane animPlane = (AnimPlane)GameObject.Find("/Animation Planes/Back/Label").GetComponent(typeof(AnimPlane));
		animPlane.SetEnabled(true);
		haveSetTip = false;
		// A level of 0 or less leaves the current selection as it is.
		if (level > 0)
		{
			SetCurSel(level);
		}
	}

	public virtual void SetDifficulty(GameDifficulty diff, int level, bool anim)
	{
		this.diff = diff;
		UnityScript.Lang.Array array = gameLevelManager.GetGameLevel();
		// The level count for this difficulty sets how many carousel items exist. Panels beyond
		// that count are hidden.
		int num = (array[(int)diff] as UnityScript.Lang.Array).length;
		layout.SetItemCount(num);
		for (int i = 0; i < levels.Length; i++)
		{
			if (i < num)
			{
				GameLevelInfo gameLevelInfo = (array[(int)diff] as UnityScript.Lang.Array)[i] as GameLevelInfo;
				levels[i].SetVisible(true);
				// Survival cards get index -1, which switches the panel to its survival look: no
				// label, number or stars.
				levels[i].SetLevelInfo((diff != GameDifficulty.Survival) ? i : (-1), gameLevelInfo.status, gameLevelInfo.achieveStar, gameLevelInfo.bestScore);
			}
			else
			{
				levels[i].SetVisible(false);
			}
		}
		layout.SetCurSel(level, anim);
	}

	private void SetCurSel(int level)
	{
		layout.SetCurSel(level, true);
		layout.UpdateLayout();
	}

	public virtual void Awake()
	{
		scale = Utils.GetScreenResProfile();
		if (!(scale >= GameConstants.KScreenRes640960))
		{
			// Profiles at or above KScreenRes640960 get scale 1.3, KScreenRes320480 gets 0.67, and
			// any other profile gets 1. The panels receive this as their baseScale.
			scale = (float)((scale != GameConstants.KScreenRes320480) ? ((float)1) : 0.67);
		}
		else
		{
			scale = (float)1.3;
		}
		layout = (ScrollMenuLayout)GetComponent(typeof(ScrollMenuLayout));
		timer = (Timer)GetComponent(typeof(Timer));
		texLevelThumb = new Texture2D[GameConstants.KMaxLevel];
		levels = new LevelPanel[GameConstants.KMaxLevel];
		for (int i = 0; i < levels.Length; i++)
		{
			levels[i] = new LevelPanel(this, scale);
		}
		// The carousel band spans the screen width and is as tall as the scaled card background.
		// It is centered at 39% of screen height, with items spaced 400 * scale apart.
		layout.Init(new Rect((float)0, (float)Screen.height * (float)0.39 - (float)((Texture)texLevelBg).height * (float)0.5 * scale, (float)Screen.width, (float)((Texture)texLevelBg).height * scale), true, levels.Length, 400 * scale, (float)0.7, true);
		SetLevel();
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		for (int i = 0; i < levels.Length; i++)
		{
			levels[i].Animate();
		}
	}

	public virtual void SetLevel()
	{
		GameLevelInfo gameLevelInfo = null;
		// The default path scans KBigLevel's list from the last index down and stops at the first
		// card that is not locked. If every card is locked, the scan ends on index 0.
		if (!isOtherComeInFlag)
		{
			int num = 1;
			while (num <= GameConstants.KMaxLevel)
			{
				UnityScript.Lang.Array array = (UnityScript.Lang.Array)gameLevelManager.GetGameLevel()[GameConstants.KBigLevel];
				gameLevelInfo = array[GameConstants.KMaxLevel - num] as GameLevelInfo;
				if (gameLevelInfo.status != GameLevelStatus.Locked)
				{
					break;
				}
				num++;
			}
		}
		else
		{
			gameLevelInfo = gameLevelManager.GetContinueGameLevel();
			isOtherComeInFlag = false;
		}
		curDifficulty = (int)gameLevelInfo.difficulty;
		// KBigLevel is overwritten with the chosen difficulty, and LevelPanel.Draw uses it to
		// choose the thumbnail folder.
		GameConstants.KBigLevel = curDifficulty;
		((LevelSelectBgCtrl)GameObject.Find("/Animation Planes/Bg").GetComponent(typeof(LevelSelectBgCtrl))).SetBg(curDifficulty);
		SetDifficulty((GameDifficulty)curDifficulty, gameLevelInfo.level, false);
	}

	public virtual void OnGUI()
	{
		if (!visible)
		{
			return;
		}
		LevelPanel[] array = levels;
		int i = 0;
		int length = array.Length;
		while (i < length)
		{
			array[i].Draw();
			i++;
		}
	}

	public virtual void ScrollMenuLayout_OnSelClicked(object args)
	{
		Vector2 vector = (Vector2)args;
		int curSel = layout.GetCurSel();
		// Only a tap inside the currently selected card's hit rect counts. Taps on neighbouring
		// cards are ignored here.
		if (levels[curSel].GetHitRect().Contains(vector))
		{
			UnityScript.Lang.Array array = gameLevelManager.GetGameLevel();
			UnityScript.Lang.Array array2 = (UnityScript.Lang.Array)array[(int)diff];
			GameLevelInfo gameLevelInfo = array2[curSel] as GameLevelInfo;
			if (gameLevelInfo.status == GameLevelStatus.Locked)
			{
				// haveSetTip blocks repeat tips until ShowLittleLevel or ShowLittleLevelNoValue
				// clears it.
				if (!haveSetTip)
				{
					haveSetTip = true;
					HideLittleLevel();
					AndroidPlugin.ShowHideAdBanner(false);
					GameObject gameObject = GameObject.Find("DifficultTip");
					gameObject.transform.position = new Vector3((float)0, (float)0, (float)0);
					((DifficultTipLevelCtrl)gameObject.transform.GetComponent(typeof(DifficultTipLevelCtrl))).bigLevel = curDifficulty;
					((DifficultTipLevelCtrl)gameObject.transform.GetComponent(typeof(DifficultTipLevelCtrl))).ReSetType();
					GameLevelInfo gameLevelInfo2 = null;
					// This walks back from curSel - 1 toward index 1 for the nearest unlocked
					// card, and passes its 1-based number. For example, with curSel 5 and index 3
					// unlocked, num ends at 2 and 4 is sent. If the loop runs to the end without
					// finding one, num equals curSel and 1 is sent.
					int num = 1;
					while (num < curSel)
					{
						GameLevelInfo gameLevelInfo3 = array2[curSel - num] as GameLevelInfo;
						gameLevelInfo2 = gameLevelInfo3;
						if (gameLevelInfo2.status != GameLevelStatus.Locked)
						{
							break;
						}
						num++;
					}
					diffecultTip.SetLittleLevelNum(curSel - num + 1);
				}
			}
			else
			{
				levels[curSel].Click();
				levelMenu.GotoMatch(gameLevelInfo);
				Utils.PlaySfx("click", (float)1);
			}
		}
	}

	public virtual void ScrollMenuLayout_OnSelChanged()
	{
	}

	public virtual void ScrollMenuLayout_OnLayoutUpdate(object args)
	{
		// Items are matched to panels by index, so the layout must report at most levels.Length
		// items.
		ScrollMenuLayoutItem[] array = (ScrollMenuLayoutItem[])args;
		for (int i = 0; i < array.Length; i++)
		{
			levels[i].SetPos(array[i].GetPos());
			levels[i].SetScale(array[i].GetScale());
		}
	}

	public virtual void Main()
	{
	}
}
