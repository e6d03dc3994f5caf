/*
 * Coordinates ship selection for up to three players over a legacy Unity network session, with the
 * server deciding every pick. Start fills the GameData1 slots from the local profile and from
 * bots, according to the game type. A pick is sent to the server, which broadcasts a buffered
 * confirmation that each peer applies to naveElegida, jugadorAsignado and the gray ship models.
 * Once the pick count reaches ngm1.numeroJugadores, the server's one-second timer gives free ships
 * to bots and asks every peer to confirm. When enough confirmations are counted, IniciarJuego
 * fades out and loads "Juego1" three seconds later.
 */
using UnityEngine;

[System.Serializable]
public class ControllerPlayerSelect : MonoBehaviour{
	public int[] playerNumber;
	/// <summary>
	/// Indexed by ship (0 to 2), this holds the number of the player who took that ship, or -1. The
	/// GUI builds its rows from it.
	/// </summary>
	public int[] jugadorAsignado;
	public string[] playerName;
	public string[] tipoJugador;
	/// <summary>
	/// Holds one flag per ship, set once that ship is taken. RotarNaves refuses to aim at a taken
	/// ship.
	/// </summary>
	private bool[] naveElegida = new bool[3];
	private PlayerData1 pd1;
	private GameData1 gd1;
	public AudioController1 ac1;
	
	private Camera Camara1;
	public Rect rectLimitesPantalla;
	
	public FPS FPSScript;
	
	public Nave2[] nave;
	public Nave2[] naveGris;
	public GameObject Position1;
	/// <summary>
	/// Current and target carousel angles, in degrees. Update eases the current angle toward the
	/// target.
	/// </summary>
	private float anguloSeleccion;
	private float anguloSeleccionDest;
	
	private int navesCargadas;
	/// <summary>
	/// Index (0 to 2) of the ship the local player is aiming at. It is sent with every pick
	/// request.
	/// </summary>
	private int naveEnLaMira;
	
	/// <summary>
	/// Set once the local player's own pick is confirmed. It locks rotation and the select button.
	/// </summary>
	public bool seleccionTerminada;
	public bool asignandoBots;
	public int cuentaSelecciones;
	public bool esperandoConfirmacion;
	public int cuentaConfirmacionesInicioJuego;
	public bool partidaLista;
	
	private float timer1;
	private float tiempo1 = 1;
	
	private float timerExit1;
	private float tiempoExit1 = 3;
	
	private ScreenTransition1 ScrTrans1;
	private bool pantallaIniciada;
	private bool pantallaSaliendo;
	
	
	
    public virtual void  Start (){
		Camara1 = GameObject.Find("Main Camera").camera;
		
		ScrTrans1 = (ScreenTransition1)GetComponent(typeof(ScreenTransition1));
		
		DeterminarLimitesPantalla();
		
		pd1 = (PlayerData1)GameObject.FindGameObjectWithTag("PlayerData").GetComponent(typeof(PlayerData1));
		gd1 = (GameData1)GameObject.FindGameObjectWithTag("GameData").GetComponent(typeof(GameData1));
		ac1 = (AudioController1)GameObject.FindGameObjectWithTag("AudioController").GetComponent(typeof(AudioController1));
				
		jugadorAsignado = new int[]{-1, -1, -1};
		
		gd1.juegoIniciado = false;
		ac1.LoadMusicTrack(1);
		ac1.FadeIn(2);
		
		gd1.ResetGameData();
		
		// Local versus-bots mode. Slot 0 is the local human from the selected profile; slots 1 and
		// 2 are bots that copy that profile's level and XP, with a max training level of 6.
		if(gd1.gameType == GameType.GT_15KD_v2B){
				pd1.gamePlayerNumber = 0;
				
				gd1.playerNames[0] = pd1.playerNames[pd1.selectedPlayerIndex];
				gd1.playerTypes[0] = PlayerType.human;
				gd1.playerLevels[0] = pd1.playerLevels[pd1.selectedPlayerIndex];
				gd1.playerLevelUps[0] = false;
				gd1.playerXPs[0] = pd1.playerXPs[pd1.selectedPlayerIndex];
				gd1.playerXPsAchieved[0] = 0;
				gd1.playerMaxTrainingLevels[0] = pd1.playerMaxTrainingLevels[pd1.selectedPlayerIndex];
				gd1.playerNaveSeleccionada[0] = -1;
				
				gd1.playerNames[1] = "Bot Player 1";
				gd1.playerTypes[1] = PlayerType.bot;
				gd1.playerLevels[1] = pd1.playerLevels[pd1.selectedPlayerIndex];
				gd1.playerLevelUps[1] = false;
				gd1.playerXPs[1] = pd1.playerXPs[pd1.selectedPlayerIndex];
				gd1.playerXPsAchieved[1] = 0;
				gd1.playerMaxTrainingLevels[1] = 6;
				gd1.playerNaveSeleccionada[1] = -1;
				
				gd1.playerNames[2] = "Bot Player 2";
				gd1.playerTypes[2] = PlayerType.bot;
				gd1.playerLevels[2] = pd1.playerLevels[pd1.selectedPlayerIndex];
				gd1.playerLevelUps[2] = false;
				gd1.playerXPs[2] = pd1.playerXPs[pd1.selectedPlayerIndex];
				gd1.playerXPsAchieved[2] = 0;
				gd1.playerMaxTrainingLevels[2] = 6;
				gd1.playerNaveSeleccionada[2] = -1;
				
		}else if(gd1.gameType == GameType.GT_15KD_2PvB){
				// Only the server numbers the players: itself as 0 and the first connection as 1.
				// Each peer then broadcasts its own profile through CPS_AsignarNumeroJugador. Slot
				// 2 is a bot, broadcast buffered so that peers joining later receive it too.
				if(Network.isServer){
					CPS_AsignarNumeroJugador(0);
					networkView.RPC("CPS_AsignarNumeroJugador",Network.connections[0], 1);
					
					gd1.playerNames[0] = pd1.playerNames[pd1.selectedPlayerIndex];
					gd1.playerTypes[0] = PlayerType.human;
					gd1.playerLevels[0] = pd1.playerLevels[pd1.selectedPlayerIndex];
					gd1.playerLevelUps[0] = false;
					gd1.playerXPs[0] = pd1.playerXPs[pd1.selectedPlayerIndex];
					gd1.playerXPsAchieved[0] = 0;
					gd1.playerMaxTrainingLevels[0] = pd1.playerMaxTrainingLevels[pd1.selectedPlayerIndex];
					gd1.playerNaveSeleccionada[0] = -1;
					
					gd1.playerNames[2] = "Bot Player 1";
					gd1.playerTypes[2] = PlayerType.bot;
					gd1.playerLevels[2] = pd1.playerLevels[pd1.selectedPlayerIndex];
					gd1.playerLevelUps[2] = false;
					gd1.playerXPs[2] = pd1.playerXPs[pd1.selectedPlayerIndex];
					gd1.playerXPsAchieved[2] = 0;
					gd1.playerMaxTrainingLevels[2] = 6;
					gd1.playerNaveSeleccionada[2] = -1;
					
					networkView.RPC("CPS_SendPlayerData", RPCMode.AllBuffered, 
						2, gd1.playerNames[2], PlayerType.bot, gd1.playerLevels[2], gd1.playerXPs[2], gd1.playerMaxTrainingLevels[2] );
				}
				
		}else if(gd1.gameType == GameType.GT_15KD_3P){
				// Three humans: connections 0 and 1 receive player numbers 1 and 2, so two
				// connections must exist.
				if(Network.isServer){
					CPS_AsignarNumeroJugador(0);
					networkView.RPC("CPS_AsignarNumeroJugador",Network.connections[0], 1);
					networkView.RPC("CPS_AsignarNumeroJugador",Network.connections[1], 2);
					
					gd1.playerNames[0] = pd1.playerNames[pd1.selectedPlayerIndex];
					gd1.playerTypes[0] = PlayerType.human;
					gd1.playerLevels[0] = pd1.playerLevels[pd1.selectedPlayerIndex];
					gd1.playerLevelUps[0] = false;
					gd1.playerXPs[0] = pd1.playerXPs[pd1.selectedPlayerIndex];
					gd1.playerXPsAchieved[0] = 0;
					gd1.playerMaxTrainingLevels[0] = pd1.playerMaxTrainingLevels[pd1.selectedPlayerIndex];
					gd1.playerNaveSeleccionada[0] = -1;
				}
		}
		
		
		
    }
	
	
    public virtual void  Update (){
		// On the first Update after Start, the gray ship models are hidden and the fade-in starts,
		// once only.
		if( pantallaIniciada == false ){
			pantallaIniciada = true;
			naveGris[0].Activar(false);
			naveGris[1].Activar(false);
			naveGris[2].Activar(false);
			
			ScrTrans1.FadeIn(0.3f);
		}
		
		// If another player has just taken the aimed ship, the aim moves left, or right if the
		// left ship is taken too. If both neighbours are taken, the aim stays.
		if(naveElegida[naveEnLaMira] == true && seleccionTerminada == false ){
			if( RotarNaves(-1) == false )  RotarNaves(1);
		}
		if(Input.GetKeyDown("left") && seleccionTerminada == false ){
			RotarNaves(-1);
		}
		if(Input.GetKeyDown("right") && seleccionTerminada == false ){
			RotarNaves(1);
		}
		
		// Exponential easing: each frame closes about 3 times deltaTime of the remaining angle
		// gap.
		anguloSeleccion = Mathf.Lerp(anguloSeleccion, anguloSeleccionDest, Time.deltaTime*3);
		// Ships sit 120 degrees apart on a circle of radius 20 around Position1 in the XZ plane.
		// At angle 0, ship 0 is at +20 z and ship 1 is at about +17.3 x and -10 z.
		for(int i=0; i<nave.Length; i++){
			nave[i].pos0.x = Position1.transform.position.x + 20*Mathf.Sin( (anguloSeleccion+120*i) / 57.3f );
			nave[i].pos0.z = Position1.transform.position.z + 20*Mathf.Cos( (anguloSeleccion+120*i) / 57.3f );
			naveGris[i].pos0.x = Position1.transform.position.x + 20*Mathf.Sin( (anguloSeleccion+120*i) / 57.3f );
			naveGris[i].pos0.z = Position1.transform.position.z + 20*Mathf.Cos( (anguloSeleccion+120*i) / 57.3f );
		}
		
		// The server checks for pending bot assignment once a second, rather than inside the RPC
		// that completed the human picks.
		if(Network.isServer && Time.time > timer1){
			timer1 += tiempo1;
			if (asignandoBots == true) ElegirBots();
		}
		
		if(pantallaSaliendo){
				if(Time.time > timerExit1){
					// Pushing the exit timer far ahead makes the scene load happen only once.
					timerExit1 += 11111111111111111;
					Application.LoadLevel("Juego1");
				}
		}
    }
	
    /// <summary>
    /// Steps the aim one ship with wraparound and turns the carousel 120 degrees with the opposite
    /// sign; from ship 0 with -1, it tries ship 2. If that neighbour is taken, it changes nothing
    /// and returns false.
    /// </summary>
    public virtual bool  RotarNaves ( int direccion  ){
		int i = 0;
		bool cambio = false;
		switch(direccion){
			case -1 :
				i = naveEnLaMira - 1;
				if(i < 0)   i += 3;
				if(naveElegida[i] == false){
					naveEnLaMira = i;
					anguloSeleccionDest += 120;
					ac1.PlayFX(0);
					cambio = true;
				}
				break;
			case 1 :
				i = naveEnLaMira + 1;
				if(i > 2)  i -= 3;
				if(naveElegida[i] == false){
					naveEnLaMira = i;
					anguloSeleccionDest -= 120;
					ac1.PlayFX(0);
					cambio = true;
				}
				break;
		}
		return cambio;
    }
	
    /// <summary>
    /// The server handles its own request directly, while clients send theirs to the server, so a
    /// single place decides who gets each ship.
    /// </summary>
    public virtual void  ElegirNave (){
		if(Network.isServer){
			CPS_SolicitarSeleccion(pd1.gamePlayerNumber, naveEnLaMira);
		}else{
			networkView.RPC("CPS_SolicitarSeleccion", RPCMode.Server, pd1.gamePlayerNumber, naveEnLaMira);
		}
    }
	
    /// <summary>
    /// Each bot slot without a ship gets the lowest-index free ship. The flag is then cleared so
    /// this runs only once, and every peer is asked to confirm the start.
    /// </summary>
    public virtual void  ElegirBots (){
		for(int i=0; i<3; i++){
			if(gd1.playerTypes[i] == PlayerType.bot && gd1.playerNaveSeleccionada[i] == -1){
				for(int j=0; j<3; j++){
					if(naveElegida[j] == false){
						networkView.RPC("CPS_ConfirmarSeleccion", RPCMode.AllBuffered, i, j);
						break;
					}
				}
			}
		}
		asignandoBots = false;
		networkView.RPC("CPS_PedirConfirmacionInicioPartida", RPCMode.AllBuffered);
    }
	
    public virtual void  ConfirmarInicioJuego (){
		// Clearing the flag first greys out the start button, so this screen cannot send a second
		// confirmation.
		esperandoConfirmacion = false;
		if(Network.isServer){
			CPS_ConfirmarInicioPartida();
		}else{
			networkView.RPC("CPS_ConfirmarInicioPartida", RPCMode.Server);
		}
    }
	
	 [RPC]
    public virtual void  IniciarJuego (){
		// Update loads "Juego1" after tiempoExit1 (3 seconds), which outlasts both the 0.5-second
		// screen fade and the 2-second music fade started here.
		timerExit1 = Time.time + tiempoExit1;
		pantallaSaliendo = true;
		ScrTrans1.FadeOut(0.5f);
		ac1.FadeOut(2);
    }
	
    public virtual void  DeterminarLimitesPantalla (){
		// Finds the world-space rectangle visible at z = 0 by casting rays through the bottom-left
		// and top-right screen corners. If a ray misses the plane, that corner stays at the
		// origin.
		Plane GroundLevel1 = new Plane(new Vector3(0,0,1), Vector3.zero);
		Vector3 limite1 = new Vector3();
		Vector3 limite2 = new Vector3();
		Ray ClickedRay1 = new Ray();
		float Distance1 = 0f;
		
		/// OJO!! Esto funciona solo si vemos la escena de frente, es decir exactamente en el eje Z.
		GroundLevel1 = new Plane(new Vector3(0,0,1), Vector3.zero);
		Distance1 = 0f;
		ClickedRay1 = Camara1.ScreenPointToRay(new Vector3(0,0,0));
		if ( GroundLevel1.Raycast(ClickedRay1, out Distance1)) limite1 = ClickedRay1.GetPoint(Distance1);
		
		Distance1 = 0f;
		ClickedRay1 = Camara1.ScreenPointToRay(new Vector3(Camara1.pixelWidth, Camara1.pixelHeight, 0));
		if ( GroundLevel1.Raycast(ClickedRay1, out Distance1)) limite2 = ClickedRay1.GetPoint(Distance1);
		
		// x comes from the top-right hit, and width is the bottom-left x minus that x. y comes
		// from the bottom-left hit, and height runs up to the top-right y.
		rectLimitesPantalla.x = limite2.x;
		rectLimitesPantalla.y = limite1.y;
		rectLimitesPantalla.width = limite1.x - limite2.x;
		rectLimitesPantalla.height = limite2.y - limite1.y;
    }
	
    public virtual Vector3  PuntoAleatorioEnPantalla (){
		// Picks a random point within the middle 80 percent of the rectangle on each axis. For x
		// of -20 and width 40, the result lies between -16 and 16.
		float xPos = rectLimitesPantalla.x + (0.1f + Random.value*0.8f) * rectLimitesPantalla.width;
		float yPos = rectLimitesPantalla.y + (0.1f + Random.value*0.8f) * rectLimitesPantalla.height;
		return new Vector3(xPos, yPos, 0);
	}
	
	
	
	
	[RPC]
	public virtual void  CPS_AsignarNumeroJugador ( int pN  ){
		  // Runs on the peer being numbered. It stores its own player number and broadcasts its
		  // profile buffered, so every peer, including later ones, fills that slot.
		  pd1.gamePlayerNumber = pN;
		  
		  networkView.RPC("CPS_SendPlayerData", RPCMode.AllBuffered, 
						   pN, pd1.playerNames[pd1.selectedPlayerIndex], PlayerType.human, pd1.playerLevels[pd1.selectedPlayerIndex], 
						   pd1.playerXPs[pd1.selectedPlayerIndex], pd1.playerMaxTrainingLevels[pd1.selectedPlayerIndex] );
	}
	
	private bool JugadorValido ( int n ){
		// Bounds check on player numbers received over the network, before they index the
		// per-player arrays.
		return n >= 0 && n < naveElegida.Length;
	}
	
	private bool NaveValida ( int n ){
		// The ship index must fit every per-ship array that the confirmation writes.
		return n >= 0 && n < naveElegida.Length && n < jugadorAsignado.Length && n < nave.Length && n < naveGris.Length;
	}
	
	 [RPC]
    public virtual void  CPS_SendPlayerData ( int _playerNumber, string _playerName, string _playerType, int _playerLevel, int _playerXP, int _playerMaxTrainingLevel  ){
		// Runs on every peer: it overwrites one slot with the sent profile and clears that slot's
		// game stats and ship choice.
		if(!JugadorValido(_playerNumber)) return;
		gd1.playerNames[_playerNumber] = _playerName;
		gd1.playerTypes[_playerNumber] = _playerType;
		gd1.playerLevels[_playerNumber] = _playerLevel;
		gd1.playerLevelUps[_playerNumber] = false;
		gd1.playerXPs[_playerNumber] = _playerXP;
		gd1.playerXPsAchieved[_playerNumber] = 0;
		gd1.playerMaxTrainingLevels[_playerNumber] = _playerMaxTrainingLevel;
		gd1.playerGameStats[_playerNumber].Reset();
		gd1.playerNaveSeleccionada[_playerNumber] = -1;
	}
	
	 [RPC]
    public virtual void  CPS_SolicitarSeleccion ( int _playerNumber, int _naveSeleccionada  ){
		// Server-side decision: a request for a free ship is broadcast as confirmed, and a request
		// for a taken ship is dropped with no reply.
		if(!JugadorValido(_playerNumber) || !NaveValida(_naveSeleccionada)) return;
		if(naveElegida[_naveSeleccionada] == false){
			networkView.RPC("CPS_ConfirmarSeleccion", RPCMode.AllBuffered, _playerNumber, _naveSeleccionada);
		}
	}
	
	 [RPC]
    public virtual void  CPS_ConfirmarSeleccion ( int _playerNumber, int _naveSeleccionada  ){
		// Runs on every peer. The local player's own pick locks its controls, while another
		// player's pick swaps that ship for its gray model.
		if(!JugadorValido(_playerNumber) || !NaveValida(_naveSeleccionada)) return;
		gd1.playerNaveSeleccionada[_playerNumber] = _naveSeleccionada;
		naveElegida[_naveSeleccionada] = true;
		jugadorAsignado[_naveSeleccionada] = _playerNumber;
		if(_playerNumber == pd1.gamePlayerNumber){
			seleccionTerminada = true;
		}else{
			nave[_naveSeleccionada].Activar(false);
			naveGris[_naveSeleccionada].Activar(true);
		}
		cuentaSelecciones++;
		// Bot picks are counted too. With 2 humans, the second human pick starts bot assignment,
		// and the bots' picks push the count past 2 without starting it again.
		if(Network.isServer && cuentaSelecciones == gd1.ngm1.numeroJugadores){
			asignandoBots = true;
		}
	}
	
	
	 [RPC]
    public virtual void  CPS_PedirConfirmacionInicioPartida (){
		esperandoConfirmacion = true;
	}
	
	
	 [RPC]
    public virtual void  CPS_ConfirmarInicioPartida (){
		// Runs on the server. When the count reaches the player count, it broadcasts IniciarJuego
		// to every peer.
		cuentaConfirmacionesInicioJuego++;
		if(cuentaConfirmacionesInicioJuego == gd1.ngm1.numeroJugadores){
			networkView.RPC("IniciarJuego", RPCMode.AllBuffered);
		}
	}
	
	
    
}
