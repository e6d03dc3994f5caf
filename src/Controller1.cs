/// <summary>
/// Runs a three-player networked match scene. Start finds the camera and the shared data objects,
/// measures the visible play area, builds the weighted item table and spawns players. Update then
/// waits out a countdown. During play, only the server drops a random skull pickup every eight
/// seconds and pushes player stats to the other peers every second. In the 15-kill game types, the
/// server also ends the match by RPC. Every playing peer refreshes its list of active skulls. After
/// FinalizarJuego, Update loads the results scene once the exit delay passes.
/// </summary>
[System.Serializable]
public class Controller1 : UnityEngine.MonoBehaviour {
    private UnityEngine.Camera Camara1;
    public UnityEngine.Rect rectLimitesPantalla;
    public FPS FPSScript;
    public PlayerData1 pd1;
    public GameData1 gd1;
    private AudioController1 ac1;
    public pantallaJuego1CuentaRegresiva cuentaRegresiva1;
    private ScreenTransition1 ScrTrans1;
    public UnityEngine.GameObject nave1;
    public UnityEngine.GameObject nave2;
    public UnityEngine.GameObject nave3;
    public UnityEngine.GameObject spawnPosition1;
    public UnityEngine.GameObject spawnPosition2;
    public UnityEngine.GameObject spawnPosition3;
    public UnityEngine.GameObject calavera1;
    public UnityEngine.GameObject calavera2;
    public UnityEngine.GameObject calavera3;
    public int localPlayerNumber;
    public UnityEngine.GameObject bot1;
    /// <summary>
    /// Bot objects that SpawnPlayer creates, one per bot slot.
    /// </summary>
    public UnityScript.Lang.Array listaBots;
    /// <summary>
    /// Rebuilt from the objects tagged Calavera on each refresh.
    /// </summary>
    public UnityScript.Lang.Array listaCalaverasActivas;
    public float tiempoRefreshListas1;
    /// <summary>
    /// The refresh deadline advances in fixed steps from its own value rather than from the current
    /// time.
    /// </summary>
    public float timerRefreshListas1;
    private float tiempoColocacionCalavera;
    private float timerCalavera;
    private int navesCargadas;
    private bool pantallaIniciada;
    private bool pantallaSaliendo;
    private float timerExit1;
    private float tiempoExit1;
    public bool juegoIniciado;
    private float tiempoCuentaRegresiva;
    private float timerCuentaRegresiva;
    private float tiempoSyncGameStats;
    private float timerSyncGameStats;
    public UnityScript.Lang.Array listaPonderadaItemsCalavera;
    public Controller1() {
        tiempoRefreshListas1 = 0.5f;
        tiempoColocacionCalavera = 8;
        tiempoExit1 = 2;
        tiempoCuentaRegresiva = 3;
        tiempoSyncGameStats = 1f;
    }
    public virtual void Start() {
        // Camara1 must be set before DeterminarLimitesPantalla, which casts rays through it.
        Camara1 = UnityEngine.GameObject.Find("Main Camera").camera;
        ScrTrans1 = GetComponent<ScreenTransition1>();
        pd1 = UnityEngine.GameObject.FindGameObjectWithTag("PlayerData").GetComponent<PlayerData1>();
        gd1 = UnityEngine.GameObject.FindGameObjectWithTag("GameData").GetComponent<GameData1>();
        ac1 = UnityEngine.GameObject.FindGameObjectWithTag("AudioController").GetComponent<AudioController1>();
        ac1.LoadMusicTrack(2);
        ac1.FadeIn(2);
        cuentaRegresiva1 = GetComponent<pantallaJuego1CuentaRegresiva>();
        DeterminarLimitesPantalla();
        InicializarListaItems();
        // Both lists exist before IniciarJuego runs, because SpawnPlayer pushes bots into
        // listaBots.
        listaBots = new UnityScript.Lang.Array();
        listaCalaverasActivas = new UnityScript.Lang.Array();
        timerCalavera = UnityEngine.Time.time + tiempoColocacionCalavera;
        IniciarJuego();
    }
    public virtual void Update() {
        if (!pantallaIniciada) {
            ScrTrans1.FadeIn(0.5f);
            pantallaIniciada = true;
        }
        if (!juegoIniciado) {
            // Play begins once the countdown deadline set in IniciarJuego passes. pantallaSaliendo
            // stops play from restarting after FinalizarJuego clears juegoIniciado.
            if (!(UnityEngine.Time.time <= timerCuentaRegresiva) && !pantallaSaliendo)
                juegoIniciado = true;
        }
         else {
            if (UnityEngine.Network.isServer) {
                if (!(UnityEngine.Time.time <= timerCalavera)) {
                    timerCalavera = UnityEngine.Time.time + tiempoColocacionCalavera;
                    ColocarCalavera();
                }
                if (!(UnityEngine.Time.time <= timerSyncGameStats)) {
                    timerSyncGameStats = UnityEngine.Time.time + tiempoSyncGameStats;
                    SyncGameStats();
                }
                // Only these three game types end at 15 kills. The check reads three stat slots.
                if (gd1.gameType == GameType.GT_15KD_v2B || gd1.gameType == GameType.GT_15KD_2PvB || gd1.gameType == GameType.GT_15KD_3P)
                    if (gd1.playerGameStats[0].numberKills >= 15 || gd1.playerGameStats[1].numberKills >= 15 || gd1.playerGameStats[2].numberKills >= 15) {
                        // Final positions are computed and sent before the end RPC, so the other
                        // peers hold them when the results scene reads finalPosition.
                        gd1.CalcularPosiciones();
                        SyncGameStats();
                        // AllBuffered also runs FinalizarJuego on the server itself. That clears
                        // juegoIniciado, so this block does not fire again on later frames.
                        networkView.RPC("FinalizarJuego", UnityEngine.RPCMode.AllBuffered);
                    }
            }
            if (!(UnityEngine.Time.time <= timerRefreshListas1)) {
                timerRefreshListas1 += tiempoRefreshListas1;
                DeterminarCalaverasActivas();
            }
        }
        // The level load fires once tiempoExit1 (2 s) has passed after FinalizarJuego.
        if (pantallaSaliendo && !(UnityEngine.Time.time <= timerExit1))
            UnityEngine.Application.LoadLevel("GameResults");
    }
    /// <summary>
    /// Finds the world rectangle seen on the z = 0 plane by casting rays through the bottom-left
    /// and top-right screen corners. x comes from the top-right hit, and width is bottom-left x
    /// minus top-right x. For example, corners (40, -30) and (-40, 30) give x = -40, y = -30, width
    /// 80, height 60. A ray that misses the plane leaves its corner at the origin.
    /// </summary>
    public virtual void DeterminarLimitesPantalla() {
        UnityEngine.Vector3 limite1 = new UnityEngine.Vector3();
        UnityEngine.Vector3 limite2 = new UnityEngine.Vector3();
        UnityEngine.Ray ClickedRay1;
        UnityEngine.Plane GroundLevel1 = new UnityEngine.Plane(new UnityEngine.Vector3(0, 0, 1), UnityEngine.Vector3.zero);
        float Distance1 = 0;
        ClickedRay1 = Camara1.ScreenPointToRay(new UnityEngine.Vector3(0, 0, 0));
        if (GroundLevel1.Raycast(ClickedRay1, out Distance1))
            limite1 = ClickedRay1.GetPoint(distance: Distance1);
        Distance1 = 0;
        ClickedRay1 = Camara1.ScreenPointToRay(new UnityEngine.Vector3(Camara1.pixelWidth, Camara1.pixelHeight, 0));
        if (GroundLevel1.Raycast(ClickedRay1, out Distance1))
            limite2 = ClickedRay1.GetPoint(distance: Distance1);
        rectLimitesPantalla.x = limite2.x;
        rectLimitesPantalla.y = limite1.y;
        rectLimitesPantalla.width = limite1.x - limite2.x;
        rectLimitesPantalla.height = limite2.y - limite1.y;
    }
    /// <summary>
    /// ItemPonderado is a struct, so each push stores a boxed copy, and reusing b does not change
    /// earlier entries. DisparoNormal has weight 0 and is never drawn; each of the other six has a
    /// one-in-six chance.
    /// </summary>
    public virtual void InicializarListaItems() {
        ItemPonderado b = new ItemPonderado();
        listaPonderadaItemsCalavera = new UnityScript.Lang.Array();
        b.tipo = "DisparoNormal";
        b.ponderacion = 0f;
        b.descripcion = "Photon Gun";
        listaPonderadaItemsCalavera.push(b);
        b.tipo = "LaserBeam";
        b.ponderacion = 1f;
        b.descripcion = "Laser Beam";
        listaPonderadaItemsCalavera.push(b);
        b.tipo = "HeatSeeker";
        b.ponderacion = 1f;
        b.descripcion = "Heatseeker";
        listaPonderadaItemsCalavera.push(b);
        b.tipo = "OutOfAmmo";
        b.ponderacion = 1f;
        b.descripcion = "Out of Ammo";
        listaPonderadaItemsCalavera.push(b);
        b.tipo = "Meteor";
        b.ponderacion = 1f;
        b.descripcion = "Meteor";
        listaPonderadaItemsCalavera.push(b);
        b.tipo = "BlackHole";
        b.ponderacion = 1f;
        b.descripcion = "Black Hole";
        listaPonderadaItemsCalavera.push(b);
        b.tipo = "Flamethrower";
        b.ponderacion = 1f;
        b.descripcion = "Flamethrower";
        listaPonderadaItemsCalavera.push(b);
    }
    public virtual void OnGUI() {
    }
    /// <summary>
    /// Each peer spawns only its own player slot. The server also spawns every bot among the three
    /// slots before the countdown starts.
    /// </summary>
    public virtual void IniciarJuego() {
        localPlayerNumber = pd1.gamePlayerNumber;
        SpawnPlayer(playerNumber: pd1.gamePlayerNumber, playerName: gd1.playerNames[pd1.gamePlayerNumber], tipoNave: gd1.playerNaveSeleccionada[pd1.gamePlayerNumber], tipoControl: gd1.playerTypes[pd1.gamePlayerNumber]);
        if (UnityEngine.Network.isServer) {
            for (int p = 0; p < 3; p++)
                if (gd1.playerTypes[p] == PlayerType.bot)
                    SpawnPlayer(playerNumber: p, playerName: gd1.playerNames[p], tipoNave: gd1.playerNaveSeleccionada[p], tipoControl: gd1.playerTypes[p]);
        }
        timerCuentaRegresiva = UnityEngine.Time.time + tiempoCuentaRegresiva;
        cuentaRegresiva1.IniciarCuenta();
    }
    /// <summary>
    /// Runs on every peer when the server sends it. It stops play, marks the network status as
    /// ending, fades out and arms the exit timer that Update waits on.
    /// </summary>
    [UnityEngine.RPC]
    public virtual void FinalizarJuego() {
        juegoIniciado = false;
        pantallaSaliendo = true;
        gd1.ngm1.status = NetworkStatus.EndingGame;
        timerExit1 = UnityEngine.Time.time + tiempoExit1;
        ScrTrans1.FadeOut(0.5f);
    }
    /// <summary>
    /// tipoNave 0, 1 or 2 picks both the ship prefab and its spawn point, and Network.Instantiate
    /// creates the ship on all peers. The buffered Inicializar RPC gives every peer the number,
    /// name and control type. A bot gets a local bot object linked both ways with its ship.
    /// </summary>
    [UnityEngine.RPC]
    public virtual void SpawnPlayer(int playerNumber, string playerName, int tipoNave, string tipoControl) {
        UnityEngine.GameObject objNave = null;
        Nave1 nave = null;
        if (tipoNave == 0)
            objNave = (UnityEngine.GameObject)UnityEngine.Network.Instantiate(nave1, position: spawnPosition1.transform.position, rotation: spawnPosition1.transform.rotation, group: 0);
        else if (tipoNave == 1)
            objNave = (UnityEngine.GameObject)UnityEngine.Network.Instantiate(nave2, position: spawnPosition2.transform.position, rotation: spawnPosition2.transform.rotation, group: 0);
        else if (tipoNave == 2)
            objNave = (UnityEngine.GameObject)UnityEngine.Network.Instantiate(nave3, position: spawnPosition3.transform.position, rotation: spawnPosition3.transform.rotation, group: 0);
        nave = objNave.GetComponent<Nave1>();
        objNave.networkView.RPC("Inicializar", UnityEngine.RPCMode.AllBuffered, new object[]{playerNumber, playerName, tipoControl});
        if (tipoControl == PlayerType.bot) {
            UnityEngine.GameObject objBot = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(bot1);
            Bot1 bot = objBot.GetComponent<Bot1>();
            bot.nave = nave;
            bot.controller = this;
            nave.bot = bot;
            listaBots.Push(objBot);
        }
    }
    /// <summary>
    /// Floor(value × 3) picks one of three skull prefabs. The skull is spawned on the network
    /// inside the play area and given a weighted random item type.
    /// </summary>
    public virtual void ColocarCalavera() {
        if (UnityEngine.Network.isServer) {
            int indice = (int)UnityEngine.Mathf.Floor(UnityEngine.Random.value * 3);
            UnityEngine.GameObject objCalavera = null;
            Calavera1 calavera = null;
            if (indice == 0)
                objCalavera = calavera1;
            else if (indice == 1)
                objCalavera = calavera2;
            else if (indice == 2)
                objCalavera = calavera3;
            calavera = ((UnityEngine.GameObject)UnityEngine.Network.Instantiate(objCalavera, position: PuntoAleatorioEnPantalla(), rotation: UnityEngine.Quaternion.identity, group: 0)).GetComponent<Calavera1>();
            calavera.tipo = ElegirItemPonderado(listaPonderadaItemsCalavera).tipo;
        }
    }
    public virtual void DeterminarCalaverasActivas() {
        listaCalaverasActivas.Clear();
        foreach (UnityEngine.GameObject calavera in UnityEngine.GameObject.FindGameObjectsWithTag("Calavera"))
            listaCalaverasActivas.Push(calavera);
    }
    /// <summary>
    /// Builds cumulative bounds from the normalized weights and returns the entry whose interval
    /// [limites[v], limites[v+1]) holds the random value. With this file's table the sum is 6 and
    /// the bounds run 0, 0, 1/6, 2/6 … 1, so 0.4 returns OutOfAmmo. If no interval matches, item
    /// still holds the last entry. An empty list returns a default item.
    /// </summary>
    public virtual ItemPonderado ElegirItemPonderado(UnityScript.Lang.Array lista) {
        ItemPonderado item = new ItemPonderado();
        int total = lista.length;
        float sumaPonderaciones = 0f;
        float[] limites = new float[total + 1];
        float azar;
        for (int v = 0; v < total; v++) {
            item = (ItemPonderado)lista[v];
            sumaPonderaciones += item.ponderacion;
        }
        limites[0] = 0;
        for (int v = 0; v < total; v++) {
            item = (ItemPonderado)lista[v];
            limites[v + 1] = limites[v] + item.ponderacion / sumaPonderaciones;
        }
        azar = UnityEngine.Random.value;
        for (int v = 0; v < total; v++)
            if (!(azar < limites[v]) && !(azar >= limites[v + 1])) {
                item = (ItemPonderado)lista[v];
                break;
            }
        return item;
    }
    /// <summary>
    /// Keeps a 10% margin on each side. With x = -40 and width 80, x falls in [-32, 32]. z is 0, on
    /// the plane used for the bounds.
    /// </summary>
    public virtual UnityEngine.Vector3 PuntoAleatorioEnPantalla() {
        float xPos = rectLimitesPantalla.x + (0.1f + UnityEngine.Random.value * 0.8f) * rectLimitesPantalla.width;
        float yPos = rectLimitesPantalla.y + (0.1f + UnityEngine.Random.value * 0.8f) * rectLimitesPantalla.height;
        return new UnityEngine.Vector3(xPos, yPos, 0);
    }
    /// <summary>
    /// Sends the stats of all three players to every other peer, buffered. The argument order must
    /// match the NPM_SyncGameStats receiver.
    /// </summary>
    public virtual void SyncGameStats() {
        for (int p = 0; p < 3; p++) {
            PlayerGameStats stats = gd1.playerGameStats[p];
            gd1.ngm1.networkView.RPC("NPM_SyncGameStats", UnityEngine.RPCMode.OthersBuffered, new object[]{p, stats.finalPosition, stats.numberKills, stats.numberDeaths, stats.killsToDeathsRate, stats.numberShots, stats.numberHits, stats.hitRate, stats.numberSpecialHits, stats.numberItemsCollected});
        }
    }
}
