using UnityEngine;

/// <summary>
/// Profile data for six local player slots. It survives scene loads and is persisted with
/// PlayerPrefsX.
/// </summary>
[System.Serializable]
public class PlayerData1 : MonoBehaviour {
	
	public bool testMode = false;
	
	// Variables identificadoras del jugador
	public int selectedPlayerIndex = -1;      // El indice que indica cuál es el jugador actual
	public  string[] playerNames;             // Nombres de todos los jugadores del equipo actual
	public int[] playerLevels;                // Nivel actual de cada jugador
	public int[] playerXPs;                   // Puntos de experiencia acumulados por cada jugador
	public int[] playerMaxTrainingLevels;     // Nivel máximo de entrenamiento que ha completado cada jugador
	public int[] playerSoundFxSettings;       // Configuración de intensidad de efectos de sonido de cada jugador
	public int[] playerMusicSettings;         // Configuración de intensidad de musica de cada jugador
	public int[] playerGraphicQSettings;      // Configuración de calidad de graficos de cada jugador.
	
	// Estadisticas por tipo de juego
	public PlayerStats[] playerStatss_15KD_v2B;          // Estadisticas del Modo de Juego 15 kilómetros de desierto vs Bot
	public PlayerStats[] playerStatss_15KD_2PvB;         // Estadisticas del Modo de Juego 15 kilómetros de desierto dos jugadores vs Bot
	public PlayerStats[] playerStatss_15KD_3P;           // Estadisticas del Modo de Juego 15 kilómetros de desierto 3 jugadores
	
	// Control de la Network
	public int gamePlayerNumber;
	
	public virtual void Awake (){
		// Inicializa sin jugador seleccionado
		selectedPlayerIndex = -1;
		// In testMode nothing is allocated or loaded, and the object is destroyed on scene change,
		// so the inspector values are used as they are.
		if (!testMode){
			// No la destruyas al cargar un nuevo nivel
			DontDestroyOnLoad(this.gameObject);
			
			// Must be allocated before LoadPlayerPrefs, because it writes into these arrays by
			// index.
			playerStatss_15KD_v2B = new PlayerStats[6];
			playerStatss_15KD_2PvB = new PlayerStats[6];
			playerStatss_15KD_3P = new PlayerStats[6];
			
			LoadPlayerPrefs();
		}
		
	}
	public virtual void Start (){
		
	}
	public virtual void Update (){
		
	}
	public virtual void OnGUI (){
		
	}
	
	public virtual void LoadPlayerPrefs (){
		// These defaults must match what DeletePlayer writes back: name empty, level 1, XP 0,
		// training 1, sound and music 7, graphics 3.
		playerNames                  = PlayerPrefsX.GetStringArray("PlayerNames", "",6);             // Nombres de todos los jugadores del equipo actual
		playerLevels             	 = PlayerPrefsX.GetIntArray("PlayerLevels", 1,6);               // Nivel actual de cada jugador
		playerXPs                    = PlayerPrefsX.GetIntArray("PlayerXPs",0,6);                   // Puntos de experiencia acumulados por cada jugador
		playerMaxTrainingLevels      = PlayerPrefsX.GetIntArray("PlayerMaxTrainingLevels",1,6);     // Nivel máximo de entrenamiento que ha completado cada jugador
		
		
		playerSoundFxSettings  		 = PlayerPrefsX.GetIntArray("PlayerSoundFxSettings",0x7,6);       // Configuración de intensidad de efectos de sonido de cada jugador
		playerMusicSettings  		 = PlayerPrefsX.GetIntArray("PlayerMusicSettings",0x7,6);       // Configuración de intensidad de musica de cada jugador
		playerGraphicQSettings  	 = PlayerPrefsX.GetIntArray("PlayerGraphicQSettings",0x3,6);       // Configuración de calidad de graficos de cada jugador.
		
		string varStr=null;
		  // Estadisticas
		int i;                         //Int32
		int j;                         //Int32
		int[] temp_numberGamesPlayed = null;//Int32[]
		int[] temp_numberGames1st = null;//Int32[]
		int[] temp_numberGames2nd = null;//Int32[]
		int[] temp_numberGames3rd = null;//Int32[]
		int[] temp_numberKills = null;//Int32[]
		int[] temp_numberDeaths = null;//Int32[]
		float[] temp_killsToDeathsRate = null;//Single[]
		float[] temp_meanNumberShots = null;//Single[]
		float[] temp_hitRate = null;//Single[]
		float[] temp_meanNumberSpecialHits = null;//Single[]
		float[] temp_meanNumberItemsCollected = null;//Single[]
		PlayerStats[] tempPlayerStats = null;//PlayerStats[]
		
		
		// The three modes share one layout. varStr prefixes the keys, and tempPlayerStats refers
		// to the field's own array, so writes land in the field.
		for(j=0; j<3; j++) {
			switch (j) {
				case 0:
					varStr = "PlayerStats_15KD_v2B_";
					tempPlayerStats = playerStatss_15KD_v2B;
					break;
				case 1:
					varStr = "PlayerStats_15KD_2PvB_";
					tempPlayerStats = playerStatss_15KD_2PvB;
					break;
				case 2:
					varStr = "PlayerStats_15KD_3P_";
					tempPlayerStats = playerStatss_15KD_3P;
					break;
		   }
		 
		   // Keys look like "PlayerStats_15KD_v2B_numberKills". Save must build the same names.
		   temp_numberGamesPlayed       = PlayerPrefsX.GetIntArray(varStr+"numberGamesPlayed",0,6);
		   temp_numberGames1st          = PlayerPrefsX.GetIntArray(varStr+"numberGames1st",0,6);
		   temp_numberGames2nd          = PlayerPrefsX.GetIntArray(varStr+"numberGames2nd",0,6);
		   temp_numberGames3rd          = PlayerPrefsX.GetIntArray(varStr+"numberGames3rd",0,6);
		   temp_numberKills             = PlayerPrefsX.GetIntArray(varStr+"numberKills",0,6);
		   temp_numberDeaths            = PlayerPrefsX.GetIntArray(varStr+"numberDeaths",0,6);
		   // -1 marks a rate or mean with no data yet. DeletePlayer uses the same sentinel.
		   temp_killsToDeathsRate       = PlayerPrefsX.GetFloatArray(varStr+"killsToDeathsRate",-1,6);
		   temp_meanNumberShots         = PlayerPrefsX.GetFloatArray(varStr+"meanNumberShots",-1,6);
		   temp_hitRate                 = PlayerPrefsX.GetFloatArray(varStr+"hitRate",-1,6);
		   temp_meanNumberSpecialHits   = PlayerPrefsX.GetFloatArray(varStr+"meanNumberSpecialHits",-1,6);
		   temp_meanNumberItemsCollected= PlayerPrefsX.GetFloatArray(varStr+"meanNumberItemsCollected",-1,6);
		 
		 
		   // Assumes every loaded array and every stats array holds six entries.
		   for(i=0; i<6; i++) {
			   // PlayerStats is a struct, so writing through the array index changes the stored
			   // element itself.
			   tempPlayerStats[i].numberGamesPlayed      = temp_numberGamesPlayed[i];
			   tempPlayerStats[i].numberGames1st         = temp_numberGames1st[i];
			   tempPlayerStats[i].numberGames2nd         = temp_numberGames2nd[i];
			   tempPlayerStats[i].numberGames3rd         = temp_numberGames3rd[i];
			   tempPlayerStats[i].numberKills            = temp_numberKills[i];
			   tempPlayerStats[i].numberDeaths           = temp_numberDeaths[i];
			   tempPlayerStats[i].killsToDeathsRate      = temp_killsToDeathsRate[i];
			   tempPlayerStats[i].meanNumberShots        = temp_meanNumberShots[i];
			   tempPlayerStats[i].hitRate                = temp_hitRate[i];
			   tempPlayerStats[i].meanNumberSpecialHits  = temp_meanNumberSpecialHits[i];
			   tempPlayerStats[i].meanNumberItemsCollected = temp_meanNumberItemsCollected[i];
			}
		}
	}
	/// <summary>
	/// Key names must stay identical to LoadPlayerPrefs, or saved data will not be read back.
	/// </summary>
	public virtual void SavePlayerPrefs (){
		PlayerPrefsX.SetStringArray("PlayerNames",playerNames);             // Nombres de todos los jugadores del equipo actual
		PlayerPrefsX.SetIntArray("PlayerLevels",playerLevels);               // Nivel actual de cada jugador
		PlayerPrefsX.SetIntArray("PlayerXPs",playerXPs);                   // Puntos de experiencia acumulados por cada jugador
		PlayerPrefsX.SetIntArray("PlayerMaxTrainingLevels",playerMaxTrainingLevels);     // Nivel máximo de entrenamiento que ha completado cada jugador
		PlayerPrefsX.SetIntArray("PlayerSoundFxSettings",playerSoundFxSettings);       // Configuración de intensidad de efectos de sonido de cada jugador
		PlayerPrefsX.SetIntArray("PlayerMusicSettings",playerMusicSettings);         // Configuración de intensidad de musica de cada jugador
		PlayerPrefsX.SetIntArray("PlayerGraphicQSettings",playerGraphicQSettings);      // Configuración de calidad de graficos de cada jugador.
		
		// Variable para identificar la variable String a la que le voy a guardar los datos
		string varStr=null;
		  // Estadisticas por tipo de juego
		int i;                         //Int32
		int j;                         //Int32
		// Reused for all three modes. Every pass overwrites all six slots before saving, so no
		// values carry over between modes.
		int[] temp_numberGamesPlayed = new int[6];//Int32[]
		int[] temp_numberGames1st = new int[6];//Int32[]
		int[] temp_numberGames2nd = new int[6];//Int32[]
		int[] temp_numberGames3rd = new int[6];//Int32[]
		int[] temp_numberKills = new int[6];//Int32[]
		int[] temp_numberDeaths = new int[6];//Int32[]
		float[] temp_killsToDeathsRate = new float[6];//Single[]
		float[] temp_meanNumberShots = new float[6];//Single[]
		float[] temp_hitRate = new float[6];//Single[]
		float[] temp_meanNumberSpecialHits = new float[6];//Single[]
		float[] temp_meanNumberItemsCollected = new float[6];//Single[]
		PlayerStats[] tempPlayerStats = null;//PlayerStats[]
		
		
		for(j=0; j<3; j++) {
			switch (j) {
				case 0:
					varStr = "PlayerStats_15KD_v2B_";
					tempPlayerStats = playerStatss_15KD_v2B;
					break;
				case 1:
					varStr = "PlayerStats_15KD_2PvB_";
					tempPlayerStats = playerStatss_15KD_2PvB;
					break;
				case 2:
					varStr = "PlayerStats_15KD_3P_";
					tempPlayerStats = playerStatss_15KD_3P;
					break;
		   }
		 	for(i=0; i<6; i++) {
			   temp_numberGamesPlayed[i] = tempPlayerStats[i].numberGamesPlayed;
			   temp_numberGames1st[i] = tempPlayerStats[i].numberGames1st;
			   temp_numberGames2nd[i] = tempPlayerStats[i].numberGames2nd;
			   temp_numberGames3rd[i] = tempPlayerStats[i].numberGames3rd;
			   temp_numberKills[i] = tempPlayerStats[i].numberKills;
			   temp_numberDeaths[i] = tempPlayerStats[i].numberDeaths;
			   temp_killsToDeathsRate[i] = tempPlayerStats[i].killsToDeathsRate;
			   temp_meanNumberShots[i] = tempPlayerStats[i].meanNumberShots;
			   temp_hitRate[i] = tempPlayerStats[i].hitRate;
			   temp_meanNumberSpecialHits[i] = tempPlayerStats[i].meanNumberSpecialHits;
			   temp_meanNumberItemsCollected[i] = tempPlayerStats[i].meanNumberItemsCollected;
			}
		 
			PlayerPrefsX.SetIntArray(varStr+"numberGamesPlayed",temp_numberGamesPlayed);
			PlayerPrefsX.SetIntArray(varStr+"numberGames1st",temp_numberGames1st);
			PlayerPrefsX.SetIntArray(varStr+"numberGames2nd",temp_numberGames2nd);
			PlayerPrefsX.SetIntArray(varStr+"numberGames3rd",temp_numberGames3rd);
			PlayerPrefsX.SetIntArray(varStr+"numberKills",temp_numberKills);
			PlayerPrefsX.SetIntArray(varStr+"numberDeaths",temp_numberDeaths);
			PlayerPrefsX.SetFloatArray(varStr+"killsToDeathsRate",temp_killsToDeathsRate);
			PlayerPrefsX.SetFloatArray(varStr+"meanNumberShots",temp_meanNumberShots);
			PlayerPrefsX.SetFloatArray(varStr+"hitRate",temp_hitRate);
			PlayerPrefsX.SetFloatArray(varStr+"meanNumberSpecialHits",temp_meanNumberSpecialHits);
			PlayerPrefsX.SetFloatArray(varStr+"meanNumberItemsCollected",temp_meanNumberItemsCollected);
		}
		
	}
	/// <summary>
	/// selectedPlayerIndex must be 0..5. The -1 set in Awake throws IndexOutOfRangeException here.
	/// The slot is reset to the load defaults, and the whole profile is then saved at once.
	/// </summary>
	public virtual void DeletePlayer (){
		playerNames[selectedPlayerIndex] = "";// Nombres de todos los jugadores del equipo actual
		playerLevels[selectedPlayerIndex] = 1;                // Nivel actual de cada jugador
		playerXPs[selectedPlayerIndex] = 0;                   // Puntos de experiencia acumulados por cada jugador
		playerMaxTrainingLevels[selectedPlayerIndex] = 1;     // Nivel máximo de entrenamiento que ha completado cada jugador
		playerSoundFxSettings[selectedPlayerIndex] = 7;       // Configuración de intensidad de efectos de sonido de cada jugador
		playerMusicSettings[selectedPlayerIndex] = 7;         // Configuración de intensidad de musica de cada jugador
		playerGraphicQSettings[selectedPlayerIndex] = 3;      // Configuración de calidad de graficos de cada jugador.
		int j;
		// Estadisticas por tipo de juego
		PlayerStats[] tempPlayerStats = null;//PlayerStats[]
		
		
		for(j=0; j<3; j++) {
			switch (j) {
				case 0:
					tempPlayerStats = playerStatss_15KD_v2B;
					break;
				case 1:
					tempPlayerStats = playerStatss_15KD_2PvB;
					break;
				case 2:
					tempPlayerStats = playerStatss_15KD_3P;
					break;
			}
		 	// Changes go into the array element directly because the struct is indexed in place.
		 	tempPlayerStats[selectedPlayerIndex].numberGamesPlayed = 0;
		   tempPlayerStats[selectedPlayerIndex].numberGames1st = 0;
		   tempPlayerStats[selectedPlayerIndex].numberGames2nd = 0;
		   tempPlayerStats[selectedPlayerIndex].numberGames3rd = 0;
		   tempPlayerStats[selectedPlayerIndex].numberKills = 0;
		   tempPlayerStats[selectedPlayerIndex].numberDeaths = 0;
		   tempPlayerStats[selectedPlayerIndex].killsToDeathsRate = -1;
		   tempPlayerStats[selectedPlayerIndex].meanNumberShots = -1;
		   tempPlayerStats[selectedPlayerIndex].hitRate = -1;
		   tempPlayerStats[selectedPlayerIndex].meanNumberSpecialHits = -1;
		   tempPlayerStats[selectedPlayerIndex].meanNumberItemsCollected = -1;
		}
		SavePlayerPrefs();
		
	}
}
