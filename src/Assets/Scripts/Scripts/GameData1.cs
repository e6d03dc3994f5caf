/*
 * Holds per-match and login data for three player slots, and keeps its object across scene loads
 * unless testMode is set. Outside test mode, Awake also adds the network game manager and finds
 * the audio controller. The Contar methods bump a slot's counters in playerGameStats, and for
 * kills, deaths, shots and hits they also recompute the ratios. CalcularPosiciones then ranks the
 * three slots by pairwise comparison.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class GameData1 : MonoBehaviour
{
	public bool testMode = false;
	
	public string gameType = "";
	
	public bool juegoIniciado = false;
	
	public int[] gamePlayerNumbers = new int[] {-1, -1, -1};
	public int[] playerNaveSeleccionada;

	// Cuestiones Login
	public string[] playerNames = new string[] {"", "", ""};
	public string[] playerTypes = new string[] {"", "", ""};
	public int[] playerLevels = new int[] {-1, -1, -1};
	public bool[] playerLevelUps = new bool[] {false, false, false};
	public int[] playerXPs = new int[] {-1, -1, -1};
	public int[] playerXPsAchieved = new int[] {0, 0, 0};
	public int[] playerMaxTrainingLevels = new int[] {-1, -1, -1};

	public PlayerGameStats[] playerGameStats;
	
	public NetworkGameManager ngm1;
	public AudioController1 ac1;
	
	private float timerSerialize = 0.0f;
	private float tiempoSerialize = 0.0f;	
	
	public virtual void Awake()
	{
		if(!this.testMode)
        {
            UnityEngine.Object.DontDestroyOnLoad(this.gameObject);
			playerNaveSeleccionada = new int[] {-1, -1, -1};
			playerGameStats = new PlayerGameStats[3];
			
			ngm1 = (NetworkGameManager) this.gameObject.AddComponent(typeof(NetworkGameManager));
			ac1 = (AudioController1) UnityEngine.GameObject.FindGameObjectWithTag("AudioController").GetComponent(typeof(AudioController1));
		}
	}
	
	public virtual void Start()
	{
	}
	
	public virtual void Update()
	{
	}
	
	public virtual void OnGUI()
	{
	}
	
	public virtual void ResetGameData()
	{
		playerNaveSeleccionada = new int[] {-1, -1, -1};
		// playerGameStats holds structs, so Reset is called on each array element in place rather
		// than on a copy.
		playerGameStats[0].Reset();
		playerGameStats[1].Reset();
		playerGameStats[2].Reset();
	}
	
	public virtual void ContarKill(int pN)
	{
		playerGameStats[pN].numberKills = playerGameStats[pN].numberKills + 1;
		CalcularRatios(pN);
	}
	
	public virtual void ContarDeath(int pN)
	{
		playerGameStats[pN].numberDeaths = playerGameStats[pN].numberDeaths + 1;
		CalcularRatios(pN);
	}
	
	public virtual void ContarShot(int pN)
	{
		playerGameStats[pN].numberShots = playerGameStats[pN].numberShots + 1;
		CalcularRatios(pN);
	}
	
	public virtual void ContarHit(int pN)
	{
		playerGameStats[pN].numberHits = playerGameStats[pN].numberHits + 1;
		CalcularRatios(pN);
	}
	
	public virtual void ContarSpecialHit(int pN)
	{
		// Special hits and items do not feed any ratio, so no recalculation follows.
		playerGameStats[pN].numberSpecialHits = playerGameStats[pN].numberSpecialHits + 1;
	}
	
	public virtual void ContarItemCollected(int pN)
	{
		playerGameStats[pN].numberItemsCollected = playerGameStats[pN].numberItemsCollected + 1;
	}
	
	public virtual void CalcularRatios(int pN)
	{
		if (playerGameStats[pN].numberDeaths > 0) {
			// A ratio of -1 marks no deaths or no shots yet. For example, 3 kills and 2 deaths
			// give 1.5, and 4 hits from 10 shots give 0.4.
			playerGameStats[pN].killsToDeathsRate = (1.0f*playerGameStats[pN].numberKills / (1.0f*playerGameStats[pN].numberDeaths));
		}
		else {
			playerGameStats[pN].killsToDeathsRate = -1;
		}
		
		if (playerGameStats[pN].numberShots > 0) {
			playerGameStats[pN].hitRate = ((1.0f*playerGameStats[pN].numberHits) / (1.0f*playerGameStats[pN].numberShots));
		}
		else {
			playerGameStats[pN].hitRate = -1;
		}
	}
	
	public virtual void CalcularPosiciones()
	{
		int ordenKills = 0;
		int[] matrizPuntuacion = new int[3];
		int lMaxPuntuacion = 0;
		int pMaxPuntuacion = 0;
		UnityScript.Lang.Array parametrosDesempate = new UnityScript.Lang.Array();
		
		// Each slot earns a point for every other slot it beats in CompararPlayers, so scores run
		// from 0 to 2, and ties give no points. lMaxPuntuacion and pMaxPuntuacion track the first
		// slot to reach the highest score.
		for(int p1 = 0; p1 < 3; p1++)
		{
			for(int p2 = 0; p2 < 3; p2++)
			{
				if(p2 != p1)
				{
					ordenKills = CompararPlayers(p1, p2);
					
					if(ordenKills != -1)
						if(ordenKills == p1)
						{
							matrizPuntuacion[p1] = matrizPuntuacion[p1] + 1;
							if(matrizPuntuacion[p1] > lMaxPuntuacion)
							{
								lMaxPuntuacion = matrizPuntuacion[p1];
								pMaxPuntuacion = p1;
							}
						}
				}
			}
		}
		
		// When nobody beat both others, the leader is the lowest-numbered slot with the top score;
		// scores of 1, 1, 0 put slot 0 first.
		if(lMaxPuntuacion != 2) //Empates
		{
			parametrosDesempate.Clear();
			
			for(int p = 0; p < 3; p++)
			{
				if(matrizPuntuacion[p] == lMaxPuntuacion)
					parametrosDesempate.Push(p);
			}
			
			pMaxPuntuacion = (int)parametrosDesempate[0];
		}
		
		playerGameStats[pMaxPuntuacion].finalPosition = 1;
		
		parametrosDesempate.Clear();
		
		for(int p = 0; p < 3; p++)
		{
			if(p != pMaxPuntuacion)
				parametrosDesempate.Push(p);
		}
		
		// The two remaining slots are ordered by score, and equal scores give both of them second
		// place.
		if(matrizPuntuacion[(int)parametrosDesempate[0]] != 
			matrizPuntuacion[(int)parametrosDesempate[1]])
		{
			if(matrizPuntuacion[(int)parametrosDesempate[0]] > 
				matrizPuntuacion[(int)parametrosDesempate[1]])
			{
				playerGameStats[(int)parametrosDesempate[0]].finalPosition = 2;
				playerGameStats[(int)parametrosDesempate[1]].finalPosition = 3;
			}
			else
			{
				playerGameStats[(int)parametrosDesempate[1]].finalPosition = 2;
				playerGameStats[(int)parametrosDesempate[0]].finalPosition = 3;
			}		
		}
		else
		{
			playerGameStats[(int)parametrosDesempate[0]].finalPosition = 2;
			playerGameStats[(int)parametrosDesempate[1]].finalPosition = 2;
		}
	}
	
	/// <summary>
	/// The tie-break order is more kills, then fewer deaths, then higher hitRate. For example, 5
	/// kills and 2 deaths beat 5 kills and 3 deaths, so p1 is returned. A slot with no shots has
	/// hitRate -1 and so loses to any slot that has fired.
	/// </summary>
	public virtual int CompararPlayers(int p1, int p2) //Devuelve el player con mayor puntuación desde el punto de vista de orden de kills. -1 significa empate.
	{
		//Calculamos ranking de posición en base a
		//Kills
		//Deaths
		//Ratio de acierto
		
		if(playerGameStats[p1].numberKills == playerGameStats[p2].numberKills)
		{
			if(playerGameStats[p1].numberDeaths == playerGameStats[p2].numberDeaths)
			{
				if(playerGameStats[p1].hitRate == playerGameStats[p2].hitRate)
				{
					return -1;
				}
				else if(playerGameStats[p1].hitRate > playerGameStats[p2].hitRate)
				{
					return p1;
				}
				else
				{
					return p2;
				}
			}
			else if(playerGameStats[p1].numberDeaths < playerGameStats[p2].numberDeaths)
			{
				return p1;
			}
			else
			{
				return p2;
			}
		}
		else if(playerGameStats[p1].numberKills > playerGameStats[p2].numberKills)
		{
			return p1;
		}
		else
		{
			return p2;
		}
	}
}
