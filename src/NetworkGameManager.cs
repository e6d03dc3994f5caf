using UnityEngine;

/// <summary>
/// Invoked once a match starts, either directly from OnServerInitialized or through
/// NPM_IniciarPartida.
/// </summary>
public delegate void GameCallback();

/// <summary>
/// Matchmaking through Unity's legacy Network and MasterServer. The status string decides how
/// disconnects and events are handled.
/// </summary>
[System.Serializable]
public class NetworkGameManager : MonoBehaviour {
	
	/*********** OPERATIVE VARS *************/
	
	// Connection
	
	// Menu game manager vars
	public string connectionIP = "127.0.0.1";
	public int connectionPort = 25001;
	public string status = NetworkStatus.Disconnected;
	public string gameType = "";
	public string gameName = "";
	public int numeroJugadores = 0;
	
	// Control Vars
	public bool serverRegistered = false;
	public bool listandoHosts = false;
	public HostData[] hostData;
	public bool partidaEncontrada = false;
	public bool esperandoJugadores = false;
	public bool esperandoConfirmacion = false;
	public int jugadoresConfirmados = 0;
	public bool partidaLista = false;
	
	public GameCallback callback;
	
	// References
	public PlayerData1 pd1;
	public GameData1 gd1;
	public AudioController1 ac1;
	
	/************ BUILT IN COMPONENT CALLBACKS *************/
	
	public virtual void Update () {
	}
	public virtual void Start () {
		pd1 = (PlayerData1)GameObject.FindGameObjectWithTag("PlayerData").GetComponent(typeof(PlayerData1));
		ac1 = (AudioController1)GameObject.FindGameObjectWithTag("AudioController").GetComponent(typeof(AudioController1));
		gd1 = (GameData1)GetComponent(typeof(GameData1));
	}
	public virtual void RefreshHostList (){
		// Clears the stale list. listandoHosts makes HostListReceived act only on a list this
		// object asked for.
		hostData = null;
		MasterServer.ClearHostList();
		MasterServer.RequestHostList(gameType);
		listandoHosts = true;
		Debug.Log("Buscando hosts registrados.");
	}
	public virtual void OnServerInitialized (){
		
		Debug.Log("Server inicializado.");
		// Selecciona el Case de acuerdo con el Game Type
		if (gameType == NetworkGameType.GT_15KD_v2B){
			// Si es el servidor ya conectado al juego lo Registra directamente
			partidaEncontrada = true;
			esperandoJugadores = false;
			// Cambia de Estado
			status = NetworkStatus.StartingGame;
			
			// Arranca la rutina necesaria
			callback();
		}
	}
	public virtual void OnConnectedToServer (){
		// Cuando se conecta al server
		Debug.Log("Conectado al servidor.");
	}
	public virtual void OnDisconnectedFromServer ( NetworkDisconnection info  ){
		Debug.Log("Disconnected from server: "+info);
		// Cancelar busqueda dependiendo del estado
		if (status == NetworkStatus.LookingForPlayers){
			// NPM_CancelarPartida zeroes numeroJugadores and sets Disconnected. Both are restored
			// so the search can resume with the same player count.
			int temp = numeroJugadores;
			NPM_CancelarPartida();
			status = NetworkStatus.LookingForPlayers;
			numeroJugadores = temp;

			RefreshHostList();
		}else if (status == NetworkStatus.WaitingConfirmation){
			NPM_CancelarPartida();
		}else if (status != NetworkStatus.Disconnected && status != NetworkStatus.EndingGame){
			NPM_CancelarPartida();
			Application.LoadLevel("Bicicletas");
		}
	}
	public virtual void OnPlayerConnected ( NetworkPlayer player  ){
		Debug.Log ("Nuevo jugador conectado.");
		Debug.Log(Network.connections.Length);
		// connections does not include the server itself, so the match is full when
		// numeroJugadores-1 clients have joined. For 3 players, it fires on the second client.
		// AllBuffered also delivers it to later joiners.
		if (Network.connections.Length == numeroJugadores-1) networkView.RPC("NPM_PartidaEncontrada",RPCMode.AllBuffered);
	}
	public virtual void OnPlayerDisconnected ( NetworkPlayer player  ){
		Debug.Log ("Jugador " + " desconectado.");
		// A player leaving during the search is tolerated, and the server keeps waiting.
		if (status == NetworkStatus.LookingForPlayers){
			return;
		}else if (status == NetworkStatus.WaitingConfirmation){
			NPM_CancelarPartida();
		}else if (status != NetworkStatus.Disconnected && status != NetworkStatus.EndingGame){
			NPM_CancelarPartida();
			Application.LoadLevel("Bicicletas");
		}
	}
	public virtual void OnMasterServerEvent ( MasterServerEvent mse  ){
		Debug.Log(mse);
		switch(mse){
			case MasterServerEvent.HostListReceived:			// The Master Server successfully gave us the host list,
				if (listandoHosts){
					listandoHosts = false;
					hostData = MasterServer.PollHostList();
					
					// Buscando hosts desocupados con la cantidad de jugadores necesaria
					bool found = false;
					if (hostData.Length > 0){
						Debug.Log("Listando "+hostData.Length+" hosts.");
						foreach(HostData h in hostData){
							// Joins the first host with a free slot. If none is found, this
							// instance becomes a host itself.
							if (h.connectedPlayers < numeroJugadores){
								// Conenctar a este host
								found = true;
								Network.Connect(h);
								break;
							}
								
							
						}
						// Si no encuentra crea una nueva partida (arranca un server abierto)
						if (!found){
							RegistrarServer();
						}
					}else{
						RegistrarServer();
						
					}
				}
				
				break;
			case MasterServerEvent.RegistrationSucceeded: 		// Successfully registered the server
				// The guard keeps repeated registration events from setting esperandoJugadores
				// again after later state changes.
				if (!serverRegistered){
					serverRegistered = true;
					esperandoJugadores = true;
				}
				
				break;
		}
	}
	
	/********** ROUTINES *************/
	// Servidor a la espera de jugadores
	public virtual void RegistrarServer (){
		// Inicializa el server y lo registra para que lo contacten
		// Lo inicializa abierto
		Network.InitializeServer(numeroJugadores, connectionPort, !Network.HavePublicAddress());
		
		// Generando código único de juego
		gameName = "game "+RandomCode(10);
		
		// Se registra en el servidor Central
		MasterServer.RegisterHost(gameType, gameName, "");
		Debug.Log("No se encuentran hosts. Intentando registrarse. "+gameName);
		
	}
	public virtual void OnFailedToConnectToMasterServer ( NetworkConnectionError info  ){
		Debug.Log("Could not connect to master server: "+info);
		// Detener la busqueda de partida.
		CancelarBusquedaPartida();
	}
	
	
	/************* NPM (Network Player Manager) ROUTINES ***************/
	
	// Busca una partida en linea o arranca un servidor de partida
	public virtual void BuscarPartida ( string _gameType , GameCallback _callback  ){
		
		// Cambia de estado
		status = NetworkStatus.LookingForPlayers;
		
		// Inicializa variables
		serverRegistered = false;
		partidaEncontrada = false;
		
		// El callback function
		callback = _callback;
		
		// Confirmacion
		jugadoresConfirmados = 0;
		
		// Establece las reglas de acuerdo con el tipo de juego
		if (_gameType == GameType.GT_15KD_v2B){
			gameType = NetworkGameType.GT_15KD_v2B;
			// One human plays against bots, so the server starts locally without registering.
			// OnServerInitialized then starts the game.
			numeroJugadores = 1; 	// Numero de jugadores de humanos que se necesitan para poder arrancar.
			
			// Inicializa una nueva red con el número de usuarios requerido
			Network.InitializeServer(numeroJugadores, connectionPort, !Network.HavePublicAddress());
			Debug.Log("Inicializando server");
			
		}else if (_gameType == GameType.GT_15KD_2PvB){
			gameType = NetworkGameType.GT_15KD_2PvB;
			numeroJugadores = 2; 	// Numero de jugadores de humanos que se necesitan para poder arrancar.
			RefreshHostList();
			
		}else if (_gameType == GameType.GT_15KD_3P){
			gameType = NetworkGameType.GT_15KD_3P;
			numeroJugadores = 3; 	// Numero de jugadores de humanos que se necesitan para poder arrancar.
			RefreshHostList();
		}
	}
	public virtual void CancelarBusquedaPartida (){
		NPM_CancelarPartida();
	}
	public virtual void ConfirmarPartida (){
		// Actualiza la variable local
		esperandoConfirmacion = false;
		
		// The host counts itself directly, and clients send their confirmation to the server.
		if (Network.isServer)
			NPM_ConfirmarPartida(networkView.owner);
		else
			networkView.RPC("NPM_ConfirmarPartida",RPCMode.Server,networkView.owner);
	}	
	/***** NPM_RPC ****/
	// Informar a todos los clientes que la partida ya se ha encontrado
	[RPC]
	public virtual void NPM_PartidaEncontrada (){
		esperandoJugadores = false;
		esperandoConfirmacion = true;
		status = NetworkStatus.WaitingConfirmation;
		ac1.PlayFX(2);
	}
	// Confirmar el juego en todos los servidores
	[RPC]
	public virtual void NPM_ConfirmarPartida ( NetworkPlayer nP  ){
		if (Network.isServer){
			// Counted only on the server. Each call adds one, and the start RPC fires only when
			// the count equals numeroJugadores exactly.
			jugadoresConfirmados ++;
			
			if (jugadoresConfirmados == numeroJugadores)
				networkView.RPC("NPM_IniciarPartida",RPCMode.AllBuffered);
		}
	}
	[RPC]
	public virtual void NPM_IniciarPartida (){
		status = NetworkStatus.StartingGame;
		
		// Arranca la rutina necesaria
		callback();
	}
	[RPC]
	public virtual void NPM_CancelarPartida (){
		// Borrar el numero de jugador del jugador local en la network
		pd1.gamePlayerNumber = -1;
		// Cambia el estado si no estaba desconectado previamente
		if (status != NetworkStatus.Disconnected){
			status = NetworkStatus.Disconnected;
			
			// Corta la conexión
			Network.Disconnect();
			
			// Desregistra el server
			MasterServer.UnregisterHost();
		}
		
		listandoHosts = false;
		serverRegistered = false;
		partidaEncontrada = false;
		esperandoJugadores = false;
		esperandoConfirmacion = false;
		jugadoresConfirmados = 0;
		partidaLista = false;
		// Callers that resume searching must restore this, as OnDisconnectedFromServer does.
		numeroJugadores = 0;
		
	}
	// Actualizar estadísticas a todos los participantes del juego
	[RPC]
	public virtual void NPM_SyncGameStats ( int _playerNumber , int finalPosition , int numberKills , int numberDeaths , float killsToDeathsRate , int numberShots , int numberHits , float hitRate , int numberSpecialHits , int numberItemsCollected  ){
		// Setea estadísticas de un jugador en particular.
		if (gd1.playerGameStats == null || _playerNumber < 0 || _playerNumber >= gd1.playerGameStats.Length){
			Debug.Log("Numero de jugador invalido: "+_playerNumber);
			return;
		}
		gd1.playerGameStats[_playerNumber].Initialize(finalPosition, numberKills, numberDeaths, killsToDeathsRate, numberShots, numberHits, hitRate, numberSpecialHits, numberItemsCollected);
	}
	
	
	// Generacion de string T
	public virtual string RandomCode ( int numDigitos  ){
		string codigo = "";
		int digito;
		for ( int i = 0; i < numDigitos; i++ ){
			// Each pass appends floor(value*10). For example, 0.37 gives 3.
			digito = (int)Mathf.Floor(Random.value*10);
			codigo += digito.ToString();
		}
		return codigo;
	}
}
