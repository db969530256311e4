/*
 * Builds the level table on the first call to GetGameLevel, reading status, stars and score for
 * every level from PlayerPrefs keys such as Level1_4Status, and then keeps it for the object's
 * life. Changes go through Open and Save, which update the kept entry and write only its status
 * key back, so stars and score are read here but never written. The current level is kept in the
 * CurDifficulty and CurLevel keys rather than in a field.
 */
using System;
using UnityEngine;

// Each world's levels, kept in PlayerPrefs; the first level of each world is open from the start.
[Serializable]
public class GameLevelManager : MonoBehaviour
{
	public const int KWorldCount = 3;

	private UnityScript.Lang.Array gameLevel;

	// One Array of GameLevelInfo a world.
	public virtual UnityScript.Lang.Array GetGameLevel()
	{
		if (gameLevel == null)
		{
			gameLevel = new UnityScript.Lang.Array();
			for (int world = 0; world < KWorldCount; world++)
			{
				UnityScript.Lang.Array levels = new UnityScript.Lang.Array();
				for (int i = 0; i < GameConstants.KMaxLevel; i++)
				{
					GameLevelInfo info = new GameLevelInfo();
					info.difficulty = (GameDifficulty)world;
					info.level = i;
					info.status = (GameLevelStatus)PlayerPrefs.GetInt(Key(info, "Status"), (int)((i == 0) ? GameLevelStatus.Unlocked : GameLevelStatus.Locked));
					info.achieveStar = PlayerPrefs.GetInt(Key(info, "Star"));
					info.bestScore = PlayerPrefs.GetInt(Key(info, "Score"));
					levels.Add(info);
				}
				gameLevel.Add(levels);
			}
		}
		return gameLevel;
	}

	public virtual void SetCurGameLevel(GameLevelInfo info)
	{
		PlayerPrefs.SetInt("CurDifficulty", (int)info.difficulty);
		PlayerPrefs.SetInt("CurLevel", info.level);
	}

	// The level last made current.
	public virtual GameLevelInfo GetContinueGameLevel()
	{
		// Unity's PlayerPrefs.GetInt gives 0 for a missing key, so with nothing set this is the
		// first level of world 0.
		return GetLevel(PlayerPrefs.GetInt("CurDifficulty"), PlayerPrefs.GetInt("CurLevel"));
	}

	// The current level done and the next one opened.
	public virtual void OnCurrentLevelComplete()
	{
		GameLevelInfo info = GetContinueGameLevel();
		info.status = GameLevelStatus.Completed;
		Save(info);
		// At the last index, 17, no further level is opened.
		if (info.level + 1 < GameConstants.KMaxLevel)
		{
			Open(GetLevel((int)info.difficulty, info.level + 1));
		}
	}

	public virtual void UnlockNumLevel(int world, int index)
	{
		Open(GetLevel(world, index));
	}

	// Every level of the world open.
	public virtual void SetLevelComplete(GameDifficulty world)
	{
		for (int i = 0; i < GameConstants.KMaxLevel; i++)
		{
			Open(GetLevel((int)world, i));
		}
	}

	private GameLevelInfo GetLevel(int world, int index)
	{
		return ((UnityScript.Lang.Array)GetGameLevel()[world])[index] as GameLevelInfo;
	}

	private void Open(GameLevelInfo info)
	{
		// Unlocked and Completed levels are left alone, so a finished level never drops back to
		// Unlocked.
		if (info.status == GameLevelStatus.Locked)
		{
			info.status = GameLevelStatus.Unlocked;
			Save(info);
		}
	}

	private void Save(GameLevelInfo info)
	{
		PlayerPrefs.SetInt(Key(info, "Status"), (int)info.status);
	}

	private string Key(GameLevelInfo info, string field)
	{
		// World 1, level 4 and field Star give Level1_4Star, with worlds and levels counted from
		// 0.
		return "Level" + (int)info.difficulty + "_" + info.level + field;
	}
}
