/*
 * Draws a status panel for each ship tagged Nave: life and heat bars, avatar, player name, kills
 * out of 15 and the selected weapon text. Update rebuilds the ship list and screen scale every
 * half second, and OnGUI draws from that cached list, so new or removed ships appear with up to
 * that delay. Sizes are set for a 768-pixel-tall screen and multiplied by scaleXY. The local
 * player's panel sits at the left, and rival panels follow left to right in the order the ships
 * were found.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class ElementosGUI : MonoBehaviour
{
    private Camera Camara1;
    public Controller1 controller;
    private Rect rectPantalla;
    /// <summary>
    /// Camera pixel height divided by 768, so 1080 pixels gives 1.40625; it stays zero until the
    /// first refresh.
    /// </summary>
    private float scaleXY;
    public Texture texFondoBarra;
    public Texture texFrenteBarra;
    public Texture texBarraVerde;
    public Texture texBarraRoja;
    public Texture[] texBarraCalentamiento;
    public Texture[] texAvatarNave;
    public Texture[] texNombreNave;
    private UnityScript.Lang.Array listaNaves;
    private float timerBuscarNaves;
    private float tiempoBuscarNaves;
    public Color[] colorTextoNave;
    public GUIStyle GUIStyleMarcadorKills;

    public ElementosGUI()
    {
        this.tiempoBuscarNaves = 0.5f;
    }

    public virtual void Start()
    {
        this.Camara1 = GameObject.Find("Main Camera").camera;
        this.listaNaves = new UnityScript.Lang.Array();
    }

    public virtual void Update()
    {
        // The refresh runs only once Time.time passes timerBuscarNaves, which then moves half a
        // second ahead.
        if (!(Time.time <= this.timerBuscarNaves))
        {
            this.timerBuscarNaves = Time.time + this.tiempoBuscarNaves;
            this.rectPantalla = new Rect(0, 0, this.Camara1.pixelWidth, this.Camara1.pixelHeight);
            this.scaleXY = this.rectPantalla.height / 768;
            // Clearing first keeps ships that no longer exist out of the list and avoids duplicate
            // entries.
            this.listaNaves.Clear();
            foreach (GameObject go in GameObject.FindGameObjectsWithTag("Nave"))
            {
                this.listaNaves.Push((Nave1) go.GetComponent(typeof(Nave1)));
            }
        }
    }

    public virtual void OnGUI()
    {
        Vector3 position = new Vector3();
        int playerNumber = 0;
        // Counts only rivals, so their slots stay contiguous wherever the local ship falls in the
        // list.
        int indiceRival = 0;
        float nivelVida = 0;
        float nivelVidaDest = 0;
        float nivelCalentamiento = 0;
        float nivelCalentamientoDest = 0;
        int indiceBarra = 0;
        foreach (Nave1 nave in this.listaNaves)
        {
            playerNumber = nave.playerNumber;
            if (playerNumber == this.controller.localPlayerNumber)
            {
                position.x = ((45 * this.scaleXY));
            }
            else
            {
                // Rival panels start at 660 reference pixels and sit 175 apart, so the second
                // rival lands at 835.
                position.x = ((660 * this.scaleXY) + (indiceRival * 175) * this.scaleXY);
                indiceRival++;
            }
            position.y = ((36 * this.scaleXY));
            nivelVida = nave.nivelVida;
            nivelVidaDest = nave.nivelVidaDest;
            nivelCalentamiento = nave.nivelCalentamiento;
            nivelCalentamientoDest = nave.nivelCalentamientoDest;
            GUI.DrawTexture(new Rect(position.x, position.y, (141 * this.scaleXY), (20 * this.scaleXY)), this.texFondoBarra);
            // When the target life is at or above the current life, one green bar shows the
            // current life. Otherwise green reaches the target and red spans the gap: at scale 1,
            // a life of 0.8 and a target of 0.5 give 67 units of green, then 40.2 of red.
            if (nivelVidaDest >= nivelVida)
            {
                GUI.DrawTexture(new Rect((position.x + (3.6f * this.scaleXY)), (position.y + (3.1f * this.scaleXY)), (((134 * this.scaleXY) * nivelVida)), ((9 * this.scaleXY))), this.texBarraVerde);
            }
            else
            {
                GUI.DrawTexture(new Rect((position.x + (3.6f * this.scaleXY)), (position.y + (3.1f * this.scaleXY)), (((134 * this.scaleXY) * nivelVidaDest)), ((9 * this.scaleXY))), this.texBarraVerde);
                GUI.DrawTexture(new Rect((position.x + (3.6f * this.scaleXY)) + ((134 * this.scaleXY) * nivelVidaDest), (position.y + (3.1f * this.scaleXY)), (((134 * this.scaleXY) * (nivelVida - nivelVidaDest))), ((9 * this.scaleXY))), this.texBarraRoja);
            }
            // Heat below 0.5 picks texture 0, heat up to 0.8 picks texture 1, and heat up to 1
            // picks texture 2. A value outside 0 to 1 matches no branch and keeps the previous
            // ship's index, or 0 for the first ship.
            if (nivelCalentamiento >= 0 && nivelCalentamiento < 0.5f)
            {
                indiceBarra = 0;
            }
            else if (nivelCalentamiento >= 0.5f && nivelCalentamiento < 0.8f)
            {
                indiceBarra = 1;
            }
            else if (nivelCalentamiento >= 0.8f && nivelCalentamiento <= 1f)
            {
                indiceBarra = 2;
            }
            GUI.DrawTexture(new Rect((position.x + (3.6f * this.scaleXY)), (position.y + (13.3f * this.scaleXY)), (((134 * this.scaleXY) * nivelCalentamiento)), (3.6f * this.scaleXY)), this.texBarraCalentamiento[indiceBarra]);
            GUI.DrawTexture(new Rect(position.x + (2 * this.scaleXY), position.y + (2 * this.scaleXY), (137 * this.scaleXY), (16 * this.scaleXY)), this.texFrenteBarra);
            // tipoNave indexes both texAvatarNave and colorTextoNave, so each array needs an entry
            // for every ship type in use.
            GUI.DrawTexture(new Rect(position.x, position.y - (22 * this.scaleXY), (41 * this.scaleXY), (22 * this.scaleXY)), this.texAvatarNave[nave.tipoNave]);
            // One shared style is reset before each label because font size and alignment differ
            // from line to line.
            this.GUIStyleMarcadorKills.normal.textColor = (this.colorTextoNave[nave.tipoNave]);
            this.GUIStyleMarcadorKills.fontSize = (int) ((12 * this.scaleXY));
            this.GUIStyleMarcadorKills.alignment = (TextAnchor.UpperLeft);
            GUI.Label(new Rect(position.x + (43 * this.scaleXY), position.y - (18 * this.scaleXY), (100 * this.scaleXY), (22 * this.scaleXY)), nave.playerName, this.GUIStyleMarcadorKills);
            this.GUIStyleMarcadorKills.alignment = (TextAnchor.UpperCenter);
            this.GUIStyleMarcadorKills.fontSize = (int) ((18 * this.scaleXY));
            GUI.Label(new Rect(position.x, position.y + (20 * this.scaleXY), (141 * this.scaleXY), (20 * this.scaleXY)), this.controller.gd1.playerGameStats[playerNumber].numberKills + " / " + 15 + " kills", this.GUIStyleMarcadorKills);
            this.GUIStyleMarcadorKills.fontSize = (int) ((13 * this.scaleXY));
            GUI.Label(new Rect(position.x, position.y + (40 * this.scaleXY), (141 * this.scaleXY), (20 * this.scaleXY)), nave.descripcionArmaSeleccionada, this.GUIStyleMarcadorKills);
        }
    }
}
