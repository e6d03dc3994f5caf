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
    public UnityScript.Lang.Array listaBots;
    public UnityScript.Lang.Array listaCalaverasActivas;
    public float tiempoRefreshListas1;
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
        Camara1 = UnityEngine.GameObject.Find("Main Camera").camera;
        ScrTrans1 = GetComponent<ScreenTransition1>();
        pd1 = UnityEngine.GameObject.FindGameObjectWithTag("PlayerData").GetComponent<PlayerData1>();
        gd1 = (GameData1)UnityEngine.GameObject.FindGameObjectWithTag("GameData").GetComponent<GameData1>();
        ac1 = UnityEngine.GameObject.FindGameObjectWithTag("AudioController").GetComponent<AudioController1>();
        ac1.LoadMusicTrack(2);
        ac1.FadeIn((float)(2));
        cuentaRegresiva1 = GetComponent<pantallaJuego1CuentaRegresiva>();
        DeterminarLimitesPantalla();
        InicializarListaItems();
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
            if (!(UnityEngine.Time.time <= timerCuentaRegresiva) ? !pantallaSaliendo : false)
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
                string a = gd1.gameType;
                if (a == GameType.GT_15KD_v2B || a == GameType.GT_15KD_2PvB || a == GameType.GT_15KD_3P)
                    if (gd1.playerGameStats[0].numberKills >= 15 || gd1.playerGameStats[1].numberKills >= 15 || gd1.playerGameStats[2].numberKills >= 15) {
                        gd1.CalcularPosiciones();
                        SyncGameStats();
                        networkView.RPC("FinalizarJuego", UnityEngine.RPCMode.AllBuffered);
                    }
            }
            if (!(UnityEngine.Time.time <= timerRefreshListas1)) {
                timerRefreshListas1 += tiempoRefreshListas1;
                DeterminarCalaverasActivas();
            }
        }
        if (pantallaSaliendo ? !(UnityEngine.Time.time <= timerExit1) : false)
            UnityEngine.Application.LoadLevel("GameResults");
    }
    public virtual void DeterminarLimitesPantalla() {
        UnityEngine.Vector3 a;
        a = default(UnityEngine.Vector3);
        UnityEngine.Vector3 b;
        b = default(UnityEngine.Vector3);
        UnityEngine.Ray f;
        f = default(UnityEngine.Ray);
        UnityEngine.Plane g;
        g = default(UnityEngine.Plane);
        float i;
        i = default(float);
        g = new UnityEngine.Plane(new UnityEngine.Vector3((float)(0), (float)(0), (float)(1)), UnityEngine.Vector3.zero);
        i = 0;
        f = Camara1.ScreenPointToRay(new UnityEngine.Vector3((float)(0), (float)(0), (float)(0)));
        if (g.Raycast(f, out i))
            a = f.GetPoint(distance: i);
        i = 0;
        f = Camara1.ScreenPointToRay(new UnityEngine.Vector3(Camara1.pixelWidth, Camara1.pixelHeight, (float)(0)));
        if (g.Raycast(f, out i))
            b = f.GetPoint(distance: i);
        rectLimitesPantalla.x = b.x;
        rectLimitesPantalla.y = a.y;
        rectLimitesPantalla.width = a.x - b.x;
        rectLimitesPantalla.height = b.y - a.y;
    }
    public virtual void InicializarListaItems() {
        ItemPonderado a;
        a = default(ItemPonderado);
        ItemPonderado b = a;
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
    public virtual void IniciarJuego() {
        int a;
        a = default(int);
        localPlayerNumber = pd1.gamePlayerNumber;
        SpawnPlayer(playerNumber: pd1.gamePlayerNumber, playerName: gd1.playerNames[pd1.gamePlayerNumber], tipoNave: gd1.playerNaveSeleccionada[pd1.gamePlayerNumber], tipoControl: gd1.playerTypes[pd1.gamePlayerNumber]);
        if (UnityEngine.Network.isServer) {
            a = 0;
            for (; a < 3; a++)
                if (gd1.playerTypes[a] == PlayerType.bot)
                    SpawnPlayer(playerNumber: a, playerName: gd1.playerNames[a], tipoNave: gd1.playerNaveSeleccionada[a], tipoControl: gd1.playerTypes[a]);
        }
        timerCuentaRegresiva = UnityEngine.Time.time + tiempoCuentaRegresiva;
        cuentaRegresiva1.IniciarCuenta();
    }
    [UnityEngine.RPC]
    public virtual void FinalizarJuego() {
        juegoIniciado = false;
        pantallaSaliendo = true;
        gd1.ngm1.status = NetworkStatus.EndingGame;
        timerExit1 = UnityEngine.Time.time + tiempoExit1;
        ScrTrans1.FadeOut(0.5f);
    }
    [UnityEngine.RPC]
    public virtual void SpawnPlayer(int playerNumber, string playerName, int tipoNave, string tipoControl) {
        UnityEngine.GameObject a = null;
        Nave1 b = null;
        int f = tipoNave;
        if (f == 0)
            a = (UnityEngine.GameObject)UnityEngine.Network.Instantiate((UnityEngine.Object)nave1, position: spawnPosition1.transform.position, rotation: spawnPosition1.transform.rotation, group: 0);
        else if (f == 1)
            a = (UnityEngine.GameObject)UnityEngine.Network.Instantiate((UnityEngine.Object)nave2, position: spawnPosition2.transform.position, rotation: spawnPosition2.transform.rotation, group: 0);
        else if (f == 2)
            a = (UnityEngine.GameObject)UnityEngine.Network.Instantiate((UnityEngine.Object)nave3, position: spawnPosition3.transform.position, rotation: spawnPosition3.transform.rotation, group: 0);
        b = (Nave1)a.GetComponent<Nave1>();
        a.networkView.RPC("Inicializar", UnityEngine.RPCMode.AllBuffered, new object[]{playerNumber, playerName, tipoControl});
        if (tipoControl == PlayerType.bot) {
            UnityEngine.GameObject g = (UnityEngine.GameObject)UnityEngine.Object.Instantiate((UnityEngine.Object)bot1);
            Bot1 i = (Bot1)g.GetComponent<Bot1>();
            i.nave = b;
            i.controller = this;
            b.bot = i;
            listaBots.Push(g);
        }
    }
    public virtual void ColocarCalavera() {
        if (UnityEngine.Network.isServer) {
            int a = (int)UnityEngine.Mathf.Floor(UnityEngine.Random.value * 3);
            UnityEngine.GameObject f = null;
            Calavera1 g = null;
            int i = a;
            if (i == 0)
                f = calavera1;
            else if (i == 1)
                f = calavera2;
            else if (i == 2)
                f = calavera3;
            g = (Calavera1)((UnityEngine.GameObject)UnityEngine.Network.Instantiate((UnityEngine.Object)f, position: PuntoAleatorioEnPantalla(), rotation: UnityEngine.Quaternion.identity, group: 0)).GetComponent<Calavera1>();
            g.tipo = ElegirItemPonderado(a: listaPonderadaItemsCalavera).tipo;
        }
    }
    public virtual void DeterminarCalaverasActivas() {
        listaCalaverasActivas.Clear();
        int a = 0;
        UnityEngine.GameObject[] b = UnityEngine.GameObject.FindGameObjectsWithTag("Calavera");
        for (int f = ((System.Array)b).Length; a < f; a++)
            listaCalaverasActivas.Push(b[a]);
    }
    public virtual ItemPonderado ElegirItemPonderado(UnityScript.Lang.Array a) {
        ItemPonderado b;
        b = default(ItemPonderado);
        ItemPonderado f = b;
        int g = a.length;
        float i = 0f;
        float[] r = new float[g + 1];
        int v;
        v = default(int);
        float w;
        w = default(float);
        v = 0;
        for (; v < g; v++) {
            f = (ItemPonderado)a[v];
            i += f.ponderacion;
        }
        r[0] = 0;
        v = 0;
        for (; v < g; v++) {
            f = (ItemPonderado)a[v];
            r[v + 1] = r[v] + f.ponderacion / i;
        }
        w = UnityEngine.Random.value;
        v = 0;
        for (; v < g; v++)
            if (!(w < r[v]) ? !(w >= r[v + 1]) : false) {
                f = (ItemPonderado)a[v];
                break;
            }
        return f;
    }
    public virtual UnityEngine.Vector3 PuntoAleatorioEnPantalla() {
        float a = rectLimitesPantalla.x + (0.1f + UnityEngine.Random.value * 0.8f) * rectLimitesPantalla.width;
        float b = rectLimitesPantalla.y + (0.1f + UnityEngine.Random.value * 0.8f) * rectLimitesPantalla.height;
        return new UnityEngine.Vector3(x: a, y: b, z: (float)(0));
    }
    public virtual void SyncGameStats() {
        PlayerGameStats a;
        a = default(PlayerGameStats);
        for (int b = 0; b < 3; b++) {
            a = gd1.playerGameStats[b];
            gd1.ngm1.networkView.RPC("NPM_SyncGameStats", UnityEngine.RPCMode.OthersBuffered, new object[]{b, a.finalPosition, a.numberKills, a.numberDeaths, a.killsToDeathsRate, a.numberShots, a.numberHits, a.hitRate, a.numberSpecialHits, a.numberItemsCollected});
        }
    }
}
