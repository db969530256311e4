using System;

// The three worlds, then Survival.
[Serializable]
public enum GameDifficulty
{
	FantasyWorld,
	UnderSea,
	IceAge,
	Survival
}
