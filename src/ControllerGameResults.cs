/// <summary>
/// Shows the end-of-match podium and stats table, and lets the player leave. Start loads textures
/// and calls UbicarNaves, which moves each player's ship model to a podium spot and records in
/// posTabla which player fills each table row. OnGUI draws the table from posTabla and the stats in
/// gd1. A button calls SiguientePantalla, which starts the fades and a timer; Update loads the
/// chosen scene when the timer expires. GUI rectangles are laid out for a 768-pixel-high screen and
/// scaled by scaleXY.
/// </summary>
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
    /// <summary>
    /// Number of players placed second. A tie puts two players there.
    /// </summary>
    private int cuentaSegundaPosicion;
    /// <summary>
    /// Maps each table row to a player index. -1 means the row has not been filled yet.
    /// </summary>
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
        // Recomputed every frame so the layout follows resizes. At 1080 pixels high, scaleXY is
        // 1.40625, the button font becomes 22 and the label font 18.
        scaleXY = Camara1.pixelHeight / 768f;
        GS_Button1.button.fontSize = (int)(16 * scaleXY);
        GS1.fontSize = (int)(13 * scaleXY);
        if (!pantallaIniciada) {
            ScrTrans1.FadeIn(0.5f);
            pantallaIniciada = true;
        }
        if (!(UnityEngine.Time.time <= timerExit1) && pantallaSaliendo) {
            // Pushes the deadline far ahead so the load is not requested again on later frames.
            timerExit1 += 11111111111111111L;
            // Going back to Bicicletas switches to music track 0 first.
            if (nextLevel == "Bicicletas") ac1.LoadMusicTrack(0);
            UnityEngine.Application.LoadLevel(nextLevel);
        }
    }
    /// <summary>
    /// finalPosition must be 1, 2 or 3, and naves is indexed by each player's selected ship type.
    /// In a tie for second, the first tied player takes spawnPosition2 and row 1, and the next
    /// takes spawnPosition2_2 and row 2. For example, positions 2, 1, 2 give posTabla = {1, 0, 2}.
    /// </summary>
    public virtual void UbicarNaves() {
        for (int p = 0; p < 3; p++) {
            int posicion = gd1.playerGameStats[p].finalPosition;
            if (posicion == 2) {
                if (cuentaSegundaPosicion == 0) {
                    naves[gd1.playerNaveSeleccionada[p]].transform.position = spawnPosition2.transform.position;
                    posTabla[1] = p;
                }
                 else {
                    naves[gd1.playerNaveSeleccionada[p]].transform.position = spawnPosition2_2.transform.position;
                    posTabla[2] = p;
                }
                cuentaSegundaPosicion++;
            }
             else if (posicion == 3) {
                naves[gd1.playerNaveSeleccionada[p]].transform.position = spawnPosition3.transform.position;
                posTabla[2] = p;
            }
             else if (posicion == 1) {
                naves[gd1.playerNaveSeleccionada[p]].transform.position = spawnPosition1.transform.position;
                posTabla[0] = p;
            }
        }
    }
    /// <summary>
    /// Only arms the exit. Update loads the scene after tiempoExit1 (3 s), which leaves time for
    /// the screen fade and music fade.
    /// </summary>
    public virtual void SiguientePantalla(string nl) {
        nextLevel = nl;
        timerExit1 = UnityEngine.Time.time + tiempoExit1;
        pantallaSaliendo = true;
        ScrTrans1.FadeOut(0.5f);
        ac1.FadeOut(2);
    }
    /// <summary>
    /// Uses the same corner raycast as the match scene: the visible rectangle on the z = 0 plane. A
    /// corner stays at the origin if its ray misses.
    /// </summary>
    public virtual void DeterminarLimitesPantalla() {
        UnityEngine.Vector3 limite1 = new UnityEngine.Vector3();
        UnityEngine.Vector3 limite2 = new UnityEngine.Vector3();
        UnityEngine.Ray ClickedRay1;
        UnityEngine.Plane GroundLevel1 = new UnityEngine.Plane(new UnityEngine.Vector3(0, 0, 1), UnityEngine.Vector3.zero);
        float Distance1 = 0;
        ClickedRay1 = Camara1.ScreenPointToRay(new UnityEngine.Vector3(0, 0, 0));
        if (GroundLevel1.Raycast(ClickedRay1, out Distance1)) limite1 = ClickedRay1.GetPoint(Distance1);
        Distance1 = 0;
        ClickedRay1 = Camara1.ScreenPointToRay(new UnityEngine.Vector3(Camara1.pixelWidth, Camara1.pixelHeight, 0));
        if (GroundLevel1.Raycast(ClickedRay1, out Distance1)) limite2 = ClickedRay1.GetPoint(Distance1);
        rectLimitesPantalla.x = limite2.x;
        rectLimitesPantalla.y = limite1.y;
        rectLimitesPantalla.width = limite1.x - limite2.x;
        rectLimitesPantalla.height = limite2.y - limite1.y;
    }
    public virtual void OnGUI() {
        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(99 * scaleXY, 18 * scaleXY, 825 * scaleXY, 28 * scaleXY), texTitle, UnityEngine.ScaleMode.StretchToFill);
        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(268 * scaleXY, 490 * scaleXY, 716 * scaleXY, 80 * scaleXY), texTable, UnityEngine.ScaleMode.StretchToFill);
        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(473 * scaleXY, 84 * scaleXY, 82 * scaleXY, 72 * scaleXY), texPos[0], UnityEngine.ScaleMode.StretchToFill);
        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(337 * scaleXY, 191 * scaleXY, 33 * scaleXY, 40 * scaleXY), texPos[1], UnityEngine.ScaleMode.StretchToFill);
        // With a single second place, the third-place badge goes in the lower right spot.
        // Otherwise, as in a tie, a second second-place badge is drawn there, higher up.
        if (cuentaSegundaPosicion == 1) UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(666 * scaleXY, 233 * scaleXY, 34 * scaleXY, 40 * scaleXY), texPos[2], UnityEngine.ScaleMode.StretchToFill);
        else UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(666 * scaleXY, 191 * scaleXY, 33 * scaleXY, 40 * scaleXY), texPos[1], UnityEngine.ScaleMode.StretchToFill);
        int posicion;
        float ratio = 0;
        int fila;
        for (fila = 0; fila < 3; fila++) {
            // Rows read their player through posTabla, so UbicarNaves must have filled all three
            // rows. finalPosition 1 to 3 indexes colorPos.
            posicion = gd1.playerGameStats[posTabla[fila]].finalPosition;
            GS1.normal.textColor = colorPos[posicion - 1];
            GS1.alignment = UnityEngine.TextAnchor.UpperCenter;
            // Rows are 22 units apart starting at 577, so the third row sits at 621 before
            // scaling.
            UnityEngine.GUI.Label(new UnityEngine.Rect(288 * scaleXY, ((577 + fila * 22) * scaleXY), 0, 0), string.Empty + posicion, GS1);
            GS1.alignment = UnityEngine.TextAnchor.UpperLeft;
            UnityEngine.GUI.Label(new UnityEngine.Rect(316 * scaleXY, ((577 + fila * 22) * scaleXY), 0, 0), gd1.playerNames[posTabla[fila]], GS1);
            GS1.alignment = UnityEngine.TextAnchor.UpperCenter;
            UnityEngine.GUI.Label(new UnityEngine.Rect(506 * scaleXY, ((577 + fila * 22) * scaleXY), 0, 0), string.Empty + gd1.playerGameStats[posTabla[fila]].numberKills, GS1);
            UnityEngine.GUI.Label(new UnityEngine.Rect(559 * scaleXY, ((577 + fila * 22) * scaleXY), 0, 0), string.Empty + gd1.playerGameStats[posTabla[fila]].numberDeaths, GS1);
            ratio = gd1.playerGameStats[posTabla[fila]].killsToDeathsRate;
            // A rate of -1 shows Flawless. Any other value prints as a percentage with one
            // decimal, so 0.456 becomes 45.6%.
            if (ratio != -1) UnityEngine.GUI.Label(new UnityEngine.Rect(643 * scaleXY, ((577 + fila * 22) * scaleXY), 0, 0), (100f * ratio).ToString("F1") + "%", GS1);
            else UnityEngine.GUI.Label(new UnityEngine.Rect(643 * scaleXY, ((577 + fila * 22) * scaleXY), 0, 0), "Flawless", GS1);
            UnityEngine.GUI.Label(new UnityEngine.Rect(725 * scaleXY, ((577 + fila * 22) * scaleXY), 0, 0), string.Empty + gd1.playerGameStats[posTabla[fila]].numberShots, GS1);
            ratio = gd1.playerGameStats[posTabla[fila]].hitRate;
            // A hit rate of -1 shows a dash instead of a percentage.
            if (ratio != -1) UnityEngine.GUI.Label(new UnityEngine.Rect(790 * scaleXY, ((577 + fila * 22) * scaleXY), 0, 0), (100f * ratio).ToString("F1") + "%", GS1);
            else UnityEngine.GUI.Label(new UnityEngine.Rect(790 * scaleXY, ((577 + fila * 22) * scaleXY), 0, 0), "-", GS1);
            UnityEngine.GUI.Label(new UnityEngine.Rect(861 * scaleXY, ((577 + fila * 22) * scaleXY), 0, 0), string.Empty + gd1.playerGameStats[posTabla[fila]].numberSpecialHits, GS1);
            UnityEngine.GUI.Label(new UnityEngine.Rect(939 * scaleXY, ((577 + fila * 22) * scaleXY), 0, 0), string.Empty + gd1.playerGameStats[posTabla[fila]].numberItemsCollected, GS1);
        }
        UnityEngine.GUI.skin = GS_Button1;
        if (UnityEngine.GUI.Button(new UnityEngine.Rect(515 * scaleXY, 670 * scaleXY, 185 * scaleXY, 32 * scaleXY), "Play Again")) {
            // Play Again changes scene only in game type GT_15KD_v2B. The click sound plays either
            // way.
            if (gd1.gameType == GameType.GT_15KD_v2B) SiguientePantalla("PlayerSelect");
            ac1.PlayFX(0);
        }
        if (UnityEngine.GUI.Button(new UnityEngine.Rect(724 * scaleXY, 670 * scaleXY, 185 * scaleXY, 32 * scaleXY), "Main Menu")) {
            SiguientePantalla("Bicicletas");
            ac1.PlayFX(0);
        }
    }
    /// <summary>
    /// Picks a point in the inner 80% of the rectangle on each axis, on the z = 0 plane.
    /// </summary>
    public virtual UnityEngine.Vector3 PuntoAleatorioEnPantalla() {
        float xPos = rectLimitesPantalla.x + (0.1f + UnityEngine.Random.value * 0.8f) * rectLimitesPantalla.width;
        float yPos = rectLimitesPantalla.y + (0.1f + UnityEngine.Random.value * 0.8f) * rectLimitesPantalla.height;
        return new UnityEngine.Vector3(xPos, yPos, 0);
    }
}
