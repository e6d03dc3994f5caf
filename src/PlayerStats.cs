/*
 * One player's tallies for one game mode; PlayerData1 loads, saves and resets them, with -1
 * marking unset float fields.
 */
using UnityEngine;

[System.Serializable]
public struct PlayerStats {
	
	public int numberGamesPlayed;
	public int numberGames1st;
	public int numberGames2nd;
	public int numberGames3rd;
	public int numberKills;
	public int numberDeaths;
	public float killsToDeathsRate;
	public float meanNumberShots;
	public float hitRate;
	public float meanNumberSpecialHits;
	public float meanNumberItemsCollected;
	
}
