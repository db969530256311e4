/*
 * A level's state, saved by GameLevelManager as its int value: Locked 0, Unlocked 1 and Completed
 * 2.
 */
using System;

[Serializable]
public enum GameLevelStatus
{
	Locked,
	Unlocked,
	Completed
}
