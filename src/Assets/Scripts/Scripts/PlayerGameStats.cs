/*
 * Per-player match statistics kept as a struct, so GameData1 updates the elements of its array in
 * place.
 */
using System;

[Serializable]
public struct PlayerGameStats
{
	public int finalPosition;
	public int numberKills;
	public int numberDeaths;
	public float killsToDeathsRate;
	public int numberShots;
	public int numberHits;
	public float hitRate;
	public int numberSpecialHits;
	public int numberItemsCollected;
	
	public void Initialize(int _finalPosition, int _numberKills, int _numberDeaths, float _killsToDeathsRate, int _numberShots, int _numberHits, float _hitRate, int _numberSpecialHits, int _numberItemsCollected)
	{
		finalPosition = _finalPosition;
		numberKills = _numberKills;
		numberDeaths = _numberDeaths;
		killsToDeathsRate = _killsToDeathsRate;
		numberShots = _numberShots;
		numberHits = _numberHits;
		hitRate = _hitRate;
		numberSpecialHits = _numberSpecialHits;
		numberItemsCollected = _numberItemsCollected;
	}
	
	public void Reset()
	{
		finalPosition = 0;
		numberKills = 0;
		numberDeaths = 0;
		// Ratios reset to -1, the value CalcularRatios uses when there are no deaths or no shots
		// to divide by, while counts and finalPosition go to 0.
		killsToDeathsRate = -1;
		numberShots = 0;
		numberHits = 0;
		hitRate = -1;
		numberSpecialHits = 0;
		numberItemsCollected = 0;
	}
}
