[System.Serializable]
public class ControllerGameResults : UnityEngine.MonoBehaviour {
    private UnityEngine.Camera Camara1;
    public UnityEngine.Rect rectLimitesPantalla;
    private float scaleXY;
    private PlayerData1 pd1;
    private GameData1 gd1;
    private AudioController1 ac1;
    public UnityEngine.GameObject[] naves;
    public UnityEngine.GameObject spawnPosition1;
    public UnityEngine.GameObject spawnPosition2;
    public UnityEngine.GameObject spawnPosition2_2;
    public UnityEngine.GameObject spawnPosition3;
    public int playerNumber;
    public float tiempoRefreshListas1;
    public float timerRefreshListas1;
    private int navesCargadas;
    private int cuentaSegundaPosicion;
    private int[] posTabla;
    private UnityEngine.Texture texTitle;
    private UnityEngine.Texture texTable;
    private UnityEngine.Texture[] texPos;
    public UnityEngine.GUIStyle GS1;
    public UnityEngine.GUISkin GS_Button1;
    public UnityEngine.Color[] colorPos;
    private float timerExit1;
    private float tiempoExit1;
    private ScreenTransition1 ScrTrans1;
    private bool pantallaIniciada;
    private bool pantallaSaliendo;
    private string nextLevel;
    public ControllerGameResults() {
        tiempoRefreshListas1 = 0.5f;
        posTabla = new int[]{-1, -1, -1}
        ;
        tiempoExit1 = 3f;
        nextLevel = string.Empty;
    }
    public virtual void Start() {
        Camara1 = UnityEngine.GameObject.Find("Main Camera").camera;
        pd1 = (PlayerData1)UnityEngine.GameObject.FindGameObjectWithTag("PlayerData").GetComponent(typeof(PlayerData1));
        gd1 = (GameData1)UnityEngine.GameObject.FindGameObjectWithTag("GameData").GetComponent(typeof(GameData1));
        ac1 = (AudioController1)UnityEngine.GameObject.FindGameObjectWithTag("AudioController").GetComponent(typeof(AudioController1));
        ScrTrans1 = (ScreenTransition1)GetComponent(typeof(ScreenTransition1));
        texTitle = (UnityEngine.Texture)UnityEngine.Resources.Load("texTitle");
        texTable = (UnityEngine.Texture)UnityEngine.Resources.Load("texTable");
        texPos = new UnityEngine.Texture[]{(UnityEngine.Texture)UnityEngine.Resources.Load("texPos1"), (UnityEngine.Texture)UnityEngine.Resources.Load("texPos2"), (UnityEngine.Texture)UnityEngine.Resources.Load("texPos3")};
        DeterminarLimitesPantalla();
        UbicarNaves();
    }
    public virtual void Update() {
        scaleXY = Camara1.pixelHeight / 768f;
        GS_Button1.button.fontSize = (int)(16 * scaleXY);
        GS1.fontSize = (int)(13 * scaleXY);
        if (!pantallaIniciada) {
            ScrTrans1.FadeIn(0.5f);
            pantallaIniciada = true;
        }
        if (!(UnityEngine.Time.time <= timerExit1) && pantallaSaliendo) {
            timerExit1 += 11111111111111111L;
            if (nextLevel == "Bicicletas") ac1.LoadMusicTrack(0);
            UnityEngine.Application.LoadLevel(nextLevel);
        }
    }
    public virtual void UbicarNaves() {
        int a;
        a = default(int);
        for (int b = 0; b < 3; b++) {
            a = gd1.playerGameStats[b].finalPosition;
            int f = a;
            if (f == 2) {
                if (cuentaSegundaPosicion == 0) {
                    naves[gd1.playerNaveSeleccionada[b]].transform.position = spawnPosition2.transform.position;
                    posTabla[1] = b;
                }
                 else {
                    naves[gd1.playerNaveSeleccionada[b]].transform.position = spawnPosition2_2.transform.position;
                    posTabla[2] = b;
                }
                cuentaSegundaPosicion++;
            }
             else if (f == 3) {
                naves[gd1.playerNaveSeleccionada[b]].transform.position = spawnPosition3.transform.position;
                posTabla[2] = b;
            }
             else if (f == 1) {
                naves[gd1.playerNaveSeleccionada[b]].transform.position = spawnPosition1.transform.position;
                posTabla[0] = b;
            }
        }
    }
    public virtual void SiguientePantalla(string nl) {
        nextLevel = nl;
        timerExit1 = UnityEngine.Time.time + tiempoExit1;
        pantallaSaliendo = true;
        ScrTrans1.FadeOut(0.5f);
        ac1.FadeOut((float)(2));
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
        if (g.Raycast(f, out i)) a = f.GetPoint(i);
        i = 0;
        f = Camara1.ScreenPointToRay(new UnityEngine.Vector3(Camara1.pixelWidth, Camara1.pixelHeight, (float)(0)));
        if (g.Raycast(f, out i)) b = f.GetPoint(i);
        rectLimitesPantalla.x = b.x;
        rectLimitesPantalla.y = a.y;
        rectLimitesPantalla.width = a.x - b.x;
        rectLimitesPantalla.height = b.y - a.y;
    }
    public virtual void OnGUI() {
        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(99 * scaleXY, 18 * scaleXY, 825 * scaleXY, 28 * scaleXY), texTitle, UnityEngine.ScaleMode.StretchToFill);
        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(268 * scaleXY, 490 * scaleXY, 716 * scaleXY, 80 * scaleXY), texTable, UnityEngine.ScaleMode.StretchToFill);
        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(473 * scaleXY, 84 * scaleXY, 82 * scaleXY, 72 * scaleXY), texPos[0], UnityEngine.ScaleMode.StretchToFill);
        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(337 * scaleXY, 191 * scaleXY, 33 * scaleXY, 40 * scaleXY), texPos[1], UnityEngine.ScaleMode.StretchToFill);
        if (cuentaSegundaPosicion == 1) UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(666 * scaleXY, 233 * scaleXY, 34 * scaleXY, 40 * scaleXY), texPos[2], UnityEngine.ScaleMode.StretchToFill);
        else UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(666 * scaleXY, 191 * scaleXY, 33 * scaleXY, 40 * scaleXY), texPos[1], UnityEngine.ScaleMode.StretchToFill);
        int a;
        a = default(int);
        float b = 0;
        int f;
        for (f = 0; f < 3; f++) {
            a = gd1.playerGameStats[posTabla[f]].finalPosition;
            GS1.normal.textColor = colorPos[a - 1];
            GS1.alignment = UnityEngine.TextAnchor.UpperCenter;
            UnityEngine.GUI.Label(new UnityEngine.Rect(288 * scaleXY, ((577 + f * 22) * scaleXY), 0, 0), Boo.Lang.Runtime.RuntimeServices.op_Addition(string.Empty, a), GS1);
            GS1.alignment = UnityEngine.TextAnchor.UpperLeft;
            UnityEngine.GUI.Label(new UnityEngine.Rect(316 * scaleXY, ((577 + f * 22) * scaleXY), 0, 0), gd1.playerNames[posTabla[f]], GS1);
            GS1.alignment = UnityEngine.TextAnchor.UpperCenter;
            UnityEngine.GUI.Label(new UnityEngine.Rect(506 * scaleXY, ((577 + f * 22) * scaleXY), 0, 0), Boo.Lang.Runtime.RuntimeServices.op_Addition(string.Empty, gd1.playerGameStats[posTabla[f]].numberKills), GS1);
            UnityEngine.GUI.Label(new UnityEngine.Rect(559 * scaleXY, ((577 + f * 22) * scaleXY), 0, 0), Boo.Lang.Runtime.RuntimeServices.op_Addition(string.Empty, gd1.playerGameStats[posTabla[f]].numberDeaths), GS1);
            b = gd1.playerGameStats[posTabla[f]].killsToDeathsRate;
            if (b != -1) UnityEngine.GUI.Label(new UnityEngine.Rect(643 * scaleXY, ((577 + f * 22) * scaleXY), 0, 0), Boo.Lang.Runtime.RuntimeServices.op_Addition((100f * b).ToString("F1"), "%"), GS1);
            else UnityEngine.GUI.Label(new UnityEngine.Rect(643 * scaleXY, ((577 + f * 22) * scaleXY), 0, 0), "Flawless", GS1);
            UnityEngine.GUI.Label(new UnityEngine.Rect(725 * scaleXY, ((577 + f * 22) * scaleXY), 0, 0), Boo.Lang.Runtime.RuntimeServices.op_Addition(string.Empty, gd1.playerGameStats[posTabla[f]].numberShots), GS1);
            b = gd1.playerGameStats[posTabla[f]].hitRate;
            if (b != -1) UnityEngine.GUI.Label(new UnityEngine.Rect(790 * scaleXY, ((577 + f * 22) * scaleXY), 0, 0), Boo.Lang.Runtime.RuntimeServices.op_Addition((100f * b).ToString("F1"), "%"), GS1);
            else UnityEngine.GUI.Label(new UnityEngine.Rect(790 * scaleXY, ((577 + f * 22) * scaleXY), 0, 0), "-", GS1);
            UnityEngine.GUI.Label(new UnityEngine.Rect(861 * scaleXY, ((577 + f * 22) * scaleXY), 0, 0), Boo.Lang.Runtime.RuntimeServices.op_Addition(string.Empty, gd1.playerGameStats[posTabla[f]].numberSpecialHits), GS1);
            UnityEngine.GUI.Label(new UnityEngine.Rect(939 * scaleXY, ((577 + f * 22) * scaleXY), 0, 0), Boo.Lang.Runtime.RuntimeServices.op_Addition(string.Empty, gd1.playerGameStats[posTabla[f]].numberItemsCollected), GS1);
        }
        UnityEngine.GUI.skin = GS_Button1;
        string g;
        if (UnityEngine.GUI.Button(new UnityEngine.Rect(515 * scaleXY, 670 * scaleXY, 185 * scaleXY, 32 * scaleXY), "Play Again")) {
            g = gd1.gameType;
            if (g == GameType.GT_15KD_v2B) SiguientePantalla("PlayerSelect");
            ac1.PlayFX(0);
        }
        if (UnityEngine.GUI.Button(new UnityEngine.Rect(724 * scaleXY, 670 * scaleXY, 185 * scaleXY, 32 * scaleXY), "Main Menu")) {
            SiguientePantalla("Bicicletas");
            ac1.PlayFX(0);
        }
    }
    public virtual UnityEngine.Vector3 PuntoAleatorioEnPantalla() {
        float a = rectLimitesPantalla.x + (0.1f + UnityEngine.Random.value * 0.8f) * rectLimitesPantalla.width;
        float b = rectLimitesPantalla.y + (0.1f + UnityEngine.Random.value * 0.8f) * rectLimitesPantalla.height;
        return new UnityEngine.Vector3(a, b, (float)(0));
    }
}
