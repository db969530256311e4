/*
 * Music counts as on when the Music key is missing, and as off for any stored value other than 1.
 */
using System;
using UnityEngine;

[Serializable]
public class GameSettingManager : MonoBehaviour
{
	public virtual bool IsMusicEnabled()
	{
		return PlayerPrefs.GetInt("Music", 1) == 1;
	}
}
