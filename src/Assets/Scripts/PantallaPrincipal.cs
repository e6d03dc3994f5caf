/*
 * Runs the main menu as a state machine keyed by the string indiceMenu, drawn with immediate-mode
 * GUI. Start finds the shared player, game and audio objects by tag, starts music, cancels any
 * pending match and opens player select or the main menu. Each OnGUI rescales the styles and draws
 * the current screen; buttons change indiceMenu and play a sound. A match search passes
 * OnPartidaEncontrada, bound to AbrirPartida, which hands control to the bicycle scene's crash
 * sequence and hides the menu. Option sliders apply live and are stored per player on Ok.
 */
using UnityEngine;

public class MenuPrincipal : MonoBehaviour
{
	private Camera Camara1;
	private PantallaBicicletas1 pb1;
	private PlayerData1 pd1;
	private GameData1 gd1;
	private AudioController1 ac1;
	
	private string indiceMenu = string.Empty;
	public Color[] colorTexto;
	
	public GUIStyle GS1;
	public GUIStyle GS2;
	public GUIStyle GS3;
	
	public GUISkin GS_Button1;
	public GUISkin GS_Button2;
	
	public Texture texCandado;
	
	private float scaleXY;
	private string textoAux1 = string.Empty;
	/// <summary>
	/// Volume sliders hold whole steps 0–10 (tenths of full volume); the quality slider holds a
	/// level index 0–5.
	/// </summary>
	private int hSliderValueSoundFx;
	private int hSliderValueMusic;
	private int hSliderValueGraphicsQ;
	
	public GameCallback OnPartidaEncontrada;
	
	public MenuPrincipal()
	{
		// The callback is bound once here, so every search is given this same delegate.
		OnPartidaEncontrada = AbrirPartida;
	}

	
	void Start()
	{
		Camara1 = GameObject.Find("Main Camera").camera;
		pb1 = (PantallaBicicletas1)GameObject.Find("Main Camera").camera.GetComponent(typeof(PantallaBicicletas1));
		pd1 = (PlayerData1)GameObject.FindGameObjectWithTag("PlayerData").GetComponent(typeof(PlayerData1));
		gd1 = (GameData1)GameObject.FindGameObjectWithTag("GameData").GetComponent(typeof(GameData1));
		ac1 = (AudioController1)GameObject.FindGameObjectWithTag("AudioController").GetComponent(typeof(AudioController1));
		
		ac1.LoadMusicTrack(0);
		ac1.FadeIn(2);
		
		// Clears any match left over before the menu is used.
		gd1.ngm1.NPM_CancelarPartida();
		
		// -1 means no player is selected, so the menu opens on player select.
		if (pd1.selectedPlayerIndex == -1) indiceMenu = "0";
		else
		{
			SelectPlayer(pd1.selectedPlayerIndex);
			indiceMenu = "1";
		}
	}
	
	void Update()
	{
		// Scale relative to a 768-pixel-high layout, read by every rectangle and font size in
		// OnGUI.
		scaleXY = Camara1.pixelHeight / 768f;
	}

	void OnGUI()
	{
		// Font and slider sizes are reset each OnGUI so that they follow the scale when the window
		// height changes.
		GS_Button1.button.fontSize = (int)(24f * scaleXY);
		GS_Button1.horizontalSlider.fixedHeight = 18f * scaleXY;
		GS_Button1.horizontalSliderThumb.fixedWidth = 36f * scaleXY;
		GS_Button1.horizontalSliderThumb.fixedHeight =18f * scaleXY;
		GS_Button2.button.fontSize = (int)(24f * scaleXY);
		GS_Button2.textField.fontSize = (int)(35f * scaleXY);
		GS1.fontSize = (int)(35f * scaleXY);
		GS2.fontSize = (int)(20f * scaleXY);
		GS3.fontSize = (int)(24f * scaleXY);
		Rect rectBoton = new Rect();
		
		int i = 0;
		float xBoton = 0;
		float yBoton = 0;

		string textoBoton = string.Empty; 
		
		switch (indiceMenu)
		{
			case "0":
				GUI.Label(new Rect(512f * scaleXY, 113f * scaleXY, 0, 33f * scaleXY), "Select Player", GS1);
				// Six player slots in two columns of three. For i = 3: x = 240 + 280 = 520, y =
				// 171 + 1 × 56 = 227.
				for(i=0; i<6; i++)
				{
					xBoton = 240 + (i % 2 * 280);
					yBoton = 171 + Mathf.Floor(i/2) * 56;
					
					// An empty name marks a free slot, which leads to name entry for that index.
					if (pd1.playerNames[i] == string.Empty)
					{
						GUI.skin = GS_Button1;
						textoBoton = "New Player ...";
						if (GUI.Button(new Rect(xBoton * scaleXY, yBoton * scaleXY, 259 * scaleXY, 47 * scaleXY), textoBoton))
						{
							textoAux1 = string.Empty;
							pd1.selectedPlayerIndex = i;
							indiceMenu = "0.1";
							ac1.PlayFX(0);
						}
					}
					else
					{
						GUI.skin = GS_Button2;
						textoBoton = pd1.playerNames[i];
						if (GUI.Button(new Rect(xBoton * scaleXY, yBoton * scaleXY, 259 * scaleXY, 47 * scaleXY), textoBoton))
						{
							SelectPlayer(i);
							indiceMenu = "1";
							ac1.PlayFX(0);
						}
					}
				}
			break;
			case "0.1":
				
				GUI.Label(new Rect(512f * scaleXY, 113f * scaleXY, 0, 33f * scaleXY), "Player Name", GS1);
				
				GUI.skin = GS_Button2;
				// Input is limited to 12 characters.
				textoAux1 = GUI.TextField(new Rect (273 * scaleXY, 163 * scaleXY, 478 * scaleXY, 61 * scaleXY), textoAux1, 12);
				
				GUI.skin = GS_Button1;
				if (GUI.Button(new Rect(383 * scaleXY, 236 * scaleXY, 259 * scaleXY, 47 * scaleXY), "Ok"))
				{
					// An empty name keeps this screen open; the click sound still plays.
					if (textoAux1.Length > 0)
					{
						pd1.playerNames[pd1.selectedPlayerIndex] = textoAux1; //establece el nombre en PD1
						pd1.SavePlayerPrefs(); //guarda el nombre en PlayerPrefs
						SelectPlayer(pd1.selectedPlayerIndex); //Actualiza el stage de GUI inicial
						indiceMenu = "1";
					}
					ac1.PlayFX(0);
				}
				
				if (GUI.Button(new Rect(383 * scaleXY, 292 * scaleXY, 259 * scaleXY, 47 * scaleXY), "Back"))
				{
					// Back clears the slot chosen for the new player.
					pd1.selectedPlayerIndex = -1;
					indiceMenu = "0";
					ac1.PlayFX(0);
				}
				
				break;
			case "1":
				
				
				GUI.Label(new Rect(512f * scaleXY, 113f * scaleXY, 0, 33f * scaleXY), "Main Menu", GS1);
				
				GUI.skin = GS_Button1;
				
				if (GUI.Button(new Rect(240 * scaleXY, 171 * scaleXY, 259 * scaleXY, 47 * scaleXY), "New Game"))
				{
					indiceMenu = "1.1.1";
					ac1.PlayFX(0);
				}
				
				if (GUI.Button(new Rect(520 * scaleXY, 171 * scaleXY, 259 * scaleXY, 47 * scaleXY), "Game Options"))
				{
					indiceMenu = "1.3";
					ac1.PlayFX(0);
				}
				
				if (GUI.Button(new Rect(240 * scaleXY, 227 * scaleXY, 259 * scaleXY, 47 * scaleXY), "Training"))
				{
					indiceMenu = "1.2";
					ac1.PlayFX(0);
				}
					
				if (GUI.Button(new Rect(520 * scaleXY, 227 * scaleXY, 259 * scaleXY, 47 * scaleXY), "Credits")) { }
					
				if (GUI.Button(new Rect(240 * scaleXY, 283 * scaleXY, 259 * scaleXY, 47 * scaleXY), "Player Stats")) { }
				
				if (GUI.Button(new Rect(520 * scaleXY, 283 * scaleXY, 259 * scaleXY, 47 * scaleXY), "Exit"))
				{
					// Exit returns to player select; selectedPlayerIndex is left as it is.
					indiceMenu = "0";
					ac1.PlayFX(0);
				}
				
				break;
			case "1.2":
				GUI.Label(new Rect(512f * scaleXY, 113f * scaleXY, 0, 33f * scaleXY), "Training", GS1);
				
				GUI.skin = GS_Button1;
				for(i=0; i<6; i++)
				{
					xBoton = 240 + (i % 2 * 280);
					yBoton = 171 + Mathf.Floor(i/2) * 56;
					
					// Levels at or above the player's unlocked count are drawn disabled. With 2
					// unlocked, Levels 3–6 are locked.
					if (i > pd1.playerMaxTrainingLevels[pd1.selectedPlayerIndex] - 1)
					{
						GUI.enabled = false;
					}
					
					textoBoton = "New Player ...";
					if (GUI.Button(new Rect(xBoton * scaleXY, yBoton * scaleXY, 259 * scaleXY, 47 * scaleXY), "Level " + (i+1)))
					{	
						ac1.PlayFX(0);
					}
					// GUI.enabled is restored before drawing the padlock, so it is drawn enabled
					// at the right end of the locked button.
					if (!GUI.enabled) 
					{
						GUI.enabled = true;
						GUI.DrawTexture(new Rect((xBoton + 224) * scaleXY, (yBoton + 10) * scaleXY, 20 * scaleXY, 27 * scaleXY), texCandado);
					}
				}
				GUI.enabled = true;
				// After the loop yBoton holds the last row (283), so Back sits one row lower at
				// 339.
				if (GUI.Button(new Rect(382 * scaleXY, (yBoton + 56) * scaleXY, 259 * scaleXY, 47 * scaleXY), "Back"))
				{
					indiceMenu = "1";
					ac1.PlayFX(0);
				}
				break;
			case "1.1.1":
				GUI.Label(new Rect(512f * scaleXY, 113f * scaleXY, 0, 33f * scaleXY), "15 Kills Deathmatch", GS1);
				
				GUI.skin = GS_Button1;
				if (GUI.Button(new Rect(300 * scaleXY, 171 * scaleXY, 426 * scaleXY, 47 * scaleXY), "Player Vs. 2 Bots (offline)"))
				{
					// Unlike the two options below, this one leaves indiceMenu unchanged; the menu
					// moves on only when OnPartidaEncontrada runs AbrirPartida.
					gd1.gameType = GameType.GT_15KD_v2B;
					gd1.ngm1.BuscarPartida(gd1.gameType, OnPartidaEncontrada);
					
					ac1.PlayFX(0);
				
				}

				// While GUI.enabled is false these buttons return false, so their bodies do not
				// run.
				GUI.enabled = false;
				if (GUI.Button(new Rect(300 * scaleXY, 227 * scaleXY, 426 * scaleXY, 47 * scaleXY), "2 Players Vs. Bot"))
				{
					gd1.gameType = GameType.GT_15KD_2PvB;
					gd1.ngm1.BuscarPartida(gd1.gameType, OnPartidaEncontrada);
					
					ac1.PlayFX(0);
					
					indiceMenu = "1.1.1.1";
				}
				
				if (GUI.Button(new Rect(300 * scaleXY, 283 * scaleXY, 426 * scaleXY, 47 * scaleXY), "3 Players"))
				{
					gd1.gameType = GameType.GT_15KD_3P;
					gd1.ngm1.BuscarPartida(gd1.gameType, OnPartidaEncontrada);
					
					ac1.PlayFX(0);
					
					indiceMenu = "1.1.1.1";
				}
				GUI.enabled = true;
				
				if (GUI.Button(new Rect(382 * scaleXY, 339 * scaleXY, 259 * scaleXY, 47 * scaleXY), "Back"))
				{
					indiceMenu = "1";
					ac1.PlayFX(0);
				}
				break;
			case "1.1.1.1":
				GUI.Label(new Rect(512f * scaleXY, 113f * scaleXY, 0, 33f * scaleXY), "15 Kills Deathmatch", GS1);
				
				// Statuses other than these three draw only the title.
				switch(gd1.ngm1.status)
				{
					case var s when s == NetworkStatus.LookingForPlayers:
					GS3.alignment = TextAnchor.UpperCenter;
						GUI.Label(new Rect(512f * scaleXY, 181f * scaleXY, 0, 33f * scaleXY), "Looking for players...", GS3);
					
						GUI.skin = GS_Button1;
						if (GUI.Button(new Rect(382 * scaleXY, 227 * scaleXY, 259 * scaleXY, 47 * scaleXY), "Cancel"))
						{
							// Clears the mode and stops the search, then returns to mode
							// selection.
							gd1.gameType = string.Empty;
							gd1.ngm1.CancelarBusquedaPartida();
				
							ac1.PlayFX(0);
							indiceMenu = "1.1.1";
						}
						break;
					case var s when s == NetworkStatus.WaitingConfirmation:
						GS3.alignment = TextAnchor.UpperCenter;
						GUI.Label(new Rect(512f * scaleXY, 181f * scaleXY, 0, 33f * scaleXY), "New game found!", GS3);
					
						GUI.skin = GS_Button1;
						// Start game is clickable only while esperandoConfirmacion is true.
						GUI.enabled = gd1.ngm1.esperandoConfirmacion;
						if (GUI.Button(new Rect(382 * scaleXY, 227 * scaleXY, 259 * scaleXY, 47 * scaleXY), "Start game"))
						{
							gd1.ngm1.ConfirmarPartida();
							ac1.PlayFX(0);
						}
						GUI.enabled = true;
						break;
					case var s when s == NetworkStatus.Disconnected:
						// Losing the connection returns to mode selection.
						indiceMenu = "1.1.1";
						break;
				}
				break;
			case "1.3":
				
				GUI.Label(new Rect(512f * scaleXY, 113f * scaleXY, 0, 33f * scaleXY), "Game Options", GS1);
				GS3.alignment = TextAnchor.UpperRight;
				GUI.Label(new Rect(484f * scaleXY, 180f * scaleXY, 0, 33f * scaleXY), "Sound Fx Volume", GS3);
				GUI.Label(new Rect(484f * scaleXY, 236f * scaleXY, 0, 33f * scaleXY), "Music Volume", GS3);
				GUI.Label(new Rect(484f * scaleXY, 292f * scaleXY, 0, 33f * scaleXY), "Graphics Quality", GS3);
				GS3.alignment = TextAnchor.UpperLeft;
				GUI.skin = GS_Button1;
				// Casting the slider's float to int truncates, so the stored values are whole
				// steps.
				hSliderValueSoundFx = (int)GUI.HorizontalSlider(new Rect(520 * scaleXY, 188 * scaleXY, 180 * scaleXY, 47 * scaleXY), hSliderValueSoundFx, 0f , 10f);
				GUI.Label(new Rect(725f * scaleXY, 180f * scaleXY, 0, 33f * scaleXY), string.Empty + (hSliderValueSoundFx * 10) + "%", GS3);
				hSliderValueMusic = (int)GUI.HorizontalSlider(new Rect(520 * scaleXY, 244 * scaleXY, 180 * scaleXY, 47 * scaleXY), hSliderValueMusic, 0f , 10f);
				GUI.Label(new Rect(725f * scaleXY, 236f * scaleXY, 0, 33f * scaleXY), string.Empty + (hSliderValueMusic * 10) + "%", GS3);
				hSliderValueGraphicsQ = (int)GUI.HorizontalSlider(new Rect(520 * scaleXY, 300 * scaleXY, 180 * scaleXY, 47 * scaleXY), hSliderValueGraphicsQ, 0f , 5f);
				// Shows the name of the quality level at the slider's index.
				GUI.Label(new Rect(725f * scaleXY, 292f * scaleXY, 0, 33f * scaleXY), string.Empty + QualitySettings.names[hSliderValueGraphicsQ], GS3);
				
				// Changes are applied live, but only when they differ from the current value. A
				// volume step of 7 becomes 0.7.
				if (QualitySettings.GetQualityLevel() != hSliderValueGraphicsQ ) 
					QualitySettings.SetQualityLevel(hSliderValueGraphicsQ);
				if (ac1.mainFXVolume != hSliderValueSoundFx * 0.1f)	
					ac1.mainFXVolume = hSliderValueSoundFx * 0.1f;
				if (ac1.mainMusicVolume != hSliderValueMusic * 0.1f)
					ac1.mainMusicVolume = hSliderValueMusic * 0.1f;
					
				// Ok stores the three settings for the selected player, saves them, and returns to
				// the main menu.
				if (GUI.Button(new Rect(382 * scaleXY, 349 * scaleXY, 259 * scaleXY, 47 * scaleXY), "Ok"))
				{
					pd1.playerSoundFxSettings[pd1.selectedPlayerIndex] = hSliderValueSoundFx;
					pd1.playerMusicSettings[pd1.selectedPlayerIndex] = hSliderValueMusic;
					pd1.playerGraphicQSettings[pd1.selectedPlayerIndex] = hSliderValueGraphicsQ;
					pd1.SavePlayerPrefs();
					
					indiceMenu = "1";
					ac1.PlayFX(0);
				}
				
				if (GUI.Button(new Rect(382 * scaleXY, 656 * scaleXY, 259 * scaleXY, 47 * scaleXY), "Delete Player"))
				{
					indiceMenu = "1.3.1";
					
					ac1.PlayFX(0);
				}
				break;
			case "1.3.1":
				GUI.Label(new Rect(512f * scaleXY, 113f * scaleXY, 0, 33f * scaleXY), "Delete Player", GS1);
				GS3.alignment = TextAnchor.UpperRight;
				GUI.Label(new Rect(685f * scaleXY, 200f * scaleXY, 0, 33f * scaleXY), "All Player data will be lost", GS3);
				GUI.Label(new Rect(600f * scaleXY, 256f * scaleXY, 0, 33f * scaleXY), "Are you sure?", GS3);
				
				
				GUI.skin = GS_Button1;
				if (GUI.Button(new Rect(240 * scaleXY, 339 * scaleXY, 259 * scaleXY, 47 * scaleXY), "Back"))
				{
					indiceMenu = "1.3";
					ac1.PlayFX(0);
				}
				
				// DeletePlayer runs, then the menu returns to player select.
				if (GUI.Button(new Rect(520 * scaleXY, 339 * scaleXY, 259 * scaleXY, 47 * scaleXY), "Delete"))
				{
					pd1.DeletePlayer();
					indiceMenu = "0";
					
					ac1.PlayFX(0);
				}
				break;
			case "disabled":
				break;
		}
		
		// The header line indexes the player arrays with selectedPlayerIndex, so it is skipped on
		// screens where no player may be chosen yet.
		if (indiceMenu != "0" && indiceMenu != "0.1" && indiceMenu != "disabled")
				GUI.Label(new Rect(28f * scaleXY, 20f * scaleXY, 0, 33f * scaleXY), "Player: " + pd1.playerNames[pd1.selectedPlayerIndex] + " - Level " + pd1.playerLevels[pd1.selectedPlayerIndex], GS2);
	}
	
	/// <summary>
	/// Makes the player current and loads its stored settings into the sliders. It also applies
	/// them straight away to audio volume and graphics quality. It is called from Start, from slot
	/// selection and after a new name is saved.
	/// </summary>
	public void SelectPlayer(int playerIndex)
	{
		pd1.selectedPlayerIndex = playerIndex;
		hSliderValueSoundFx = pd1.playerSoundFxSettings[pd1.selectedPlayerIndex];
		hSliderValueMusic = pd1.playerMusicSettings[pd1.selectedPlayerIndex];
		ac1.mainFXVolume = hSliderValueSoundFx * 0.1f;
		ac1.mainMusicVolume = hSliderValueMusic * 0.1f;
		hSliderValueGraphicsQ = pd1.playerGraphicQSettings[pd1.selectedPlayerIndex];
		QualitySettings.SetQualityLevel(hSliderValueGraphicsQ);
	}
	
	/// <summary>
	/// Starts the bicycle crash sequence, which later loads "PlayerSelect". It also sets the menu
	/// to "disabled" so it draws nothing, and fades the music out over 8 seconds.
	/// </summary>
	void AbrirPartida()
	{
		pb1.ChocarBicicletas(true);
		indiceMenu = "disabled";
		ac1.FadeOut(8);
		ac1.PlayFX(0);
	}
}
