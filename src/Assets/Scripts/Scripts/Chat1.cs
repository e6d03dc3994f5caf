/*
 * Shows a six-line chat overlay and a text box for typing. Return opens typing mode when the
 * network status is not Disconnected. Sending through Return or the Send button formats the
 * message with the player's colour and name, then either adds it locally or broadcasts it by
 * buffered RPC. CHAT_EnviarMensaje drops the oldest line and appends the new one, and the overlay
 * hides ten seconds after the last message unless the player is typing.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Chat1 : MonoBehaviour
{
	private Camera
	Camara1;
	
	private float scaleXY;
	
	private PlayerData1
	pd1;
	
	private GameData1
	gd1;
	
	public GUIStyle
	GS1;
	
	public GUISkin
	GS_ButtonChat;
	
	private Texture
	texInputBox;
	
	public bool visible = false;
	
	public bool escribiendo = false;
	
	private float timerTurnOff = 0.0f;
	
	private float tiempoTurnOff = 10.0f;
	
	private float timerFindCamera = 0.0f;
	
	private float tiempoFindCamera = 1.0f;
	
	private string textoAux1 = "";
	
	private UnityScript.Lang.Array listaMensajes;
	
	private string[] colorPlayer = new string[] {"#a30f13", "#284e6f", "#305f32", "#ff782e"}; //R, B, G, Y
	private int maxLineas = 6;
	
	public virtual void Start()
	{
		pd1 = (PlayerData1) GameObject.FindGameObjectWithTag("PlayerData").GetComponent(typeof(PlayerData1));
		gd1 = (GameData1) GameObject.FindGameObjectWithTag("GameData").GetComponent(typeof(GameData1));
		texInputBox = (Texture) Resources.Load("texInputBox");
		
		listaMensajes = new UnityScript.Lang.Array();
		// Pre-filled with empty strings so Shift and Push keep exactly maxLineas entries and OnGUI
		// can index every line.
		for(int i = 0; i < maxLineas; i++)
			listaMensajes.Push("");
	}
	
	public virtual void Update()
	{
		if(Time.time > timerFindCamera)
		{
			timerFindCamera = Time.time + tiempoFindCamera;
			
			// Looks up the camera again once a second. GUI positions are laid out for a
			// 768-pixel-high screen and multiplied by scaleXY.
			Camara1 = GameObject.Find("Main Camera").camera;
			scaleXY = (Camara1.pixelHeight / 768f);
		}
		
		if(visible && !escribiendo)
		{
			timerTurnOff = timerTurnOff - Time.deltaTime;
			if(timerTurnOff < 0)
				visible = false;
		}
		
		if(Input.GetKeyDown(KeyCode.Return) && !escribiendo && (gd1.ngm1.status != NetworkStatus.Disconnected))
		{
			escribiendo = !escribiendo; //Modo Chatear - No Chatear
			
			MostrarMensajes();
		}
	}
	
	public virtual void MostrarMensajes()
	{
		timerTurnOff = tiempoTurnOff;
		visible = true;
	}
	
	public virtual void OnGUI()
	{
		GS1.fontSize = (int)(13*scaleXY);
		
		GS_ButtonChat.button.fontSize = (int)(13*scaleXY);
		GS_ButtonChat.textField.fontSize = (int)(13*scaleXY);
		
		GUI.skin = GS_ButtonChat;
		
		int i = 0;
		string msg = null;
		
		// Return while typing sends only non-empty text; with empty text nothing happens here and
		// typing mode stays on.
		if(Event.current.type == EventType.KeyDown && Event.current.keyCode == KeyCode.Return && escribiendo && textoAux1 != "")
		{
			escribiendo = false;
			
			if(textoAux1 != "")
				EnviarMensaje(textoAux1);
			
			textoAux1 = "";
		}
		
		if(escribiendo)
		{
			GUI.DrawTexture(new Rect(38*scaleXY, 718*scaleXY, 375*scaleXY, 23*scaleXY), texInputBox, ScaleMode.StretchToFill);
			
			if(GUI.Button(new Rect(416*scaleXY, 718*scaleXY, 52*scaleXY, 23*scaleXY), "Send"))
			{
				escribiendo = false;
				
				if(textoAux1 != "")
					EnviarMensaje(textoAux1);
				
				textoAux1 = "";
			}
			
			GUI.SetNextControlName("TextFieldChat");
			textoAux1 = GUI.TextField(new Rect(84*scaleXY, 718*scaleXY, 323*scaleXY, 23*scaleXY), textoAux1, 45);
			GUI.FocusControl("TextFieldChat");
		}
		
		if(visible)
		{
			for(i = 0; i < maxLineas; i++)
			{
				msg = (string) listaMensajes[i];
				
				GUI.Label(new Rect(38*scaleXY, (696 - (maxLineas - i)*18)*scaleXY, 0, 0), msg, GS1);
			}
		}
	}
	
	public virtual void EnviarMensaje(string msg)
	{
		string player = "";
		string nombre = "";
		// The colour index comes from the player's selected ship, and the fourth colour is used
		// when there is no game player number or no ship selected.
		if(pd1.gamePlayerNumber == -1) //Chat en MainMenu
			player = colorPlayer[3];
		else if(gd1.playerNaveSeleccionada[pd1.gamePlayerNumber] == -1)
			player = colorPlayer[3];
		else
			player = colorPlayer[gd1.playerNaveSeleccionada[pd1.gamePlayerNumber]];
		
		if(pd1.selectedPlayerIndex != -1)
			nombre = pd1.playerNames[pd1.selectedPlayerIndex];
		
		msg = "<color=" + player + ">" + nombre + ": </color>" + msg;
		
		if(gd1.ngm1.status == NetworkStatus.Disconnected)
			CHAT_EnviarMensaje(msg); //Enviamos el msg, sin RPC.
		else
			networkView.RPC("CHAT_EnviarMensaje", RPCMode.AllBuffered, new object [] {msg});
	}
	
	[RPC]
	public virtual void CHAT_EnviarMensaje(string msg)
	{
		listaMensajes.Shift();
		listaMensajes.Push(msg);
		
		MostrarMensajes();
	}
}
