/*
 * Holds one level's world, index, lock status, stars and best score.
 */
using System;

[Serializable]
public class GameLevelInfo
{
	public GameDifficulty difficulty;

	public int level;

	public GameLevelStatus status;

	public int achieveStar;

	public int bestScore;
}
