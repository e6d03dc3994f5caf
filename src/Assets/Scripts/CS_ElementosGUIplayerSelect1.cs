/*
 * Draws the player-select screen with Unity's immediate-mode GUI and turns mouse clicks and the
 * Space key into calls on the ControllerPlayerSelect on the same object. Update scales the layout
 * to the camera height, advances two arrow-animation phases and tests clicks against the same
 * rectangles that OnGUI draws. OnGUI reads the controller's flags and ship table to pick normal,
 * hover or gray textures and to list which player holds each ship. The controller and the
 * GameData1 found in Start are shared state, so Start must run before the first Update or OnGUI.
 */
using UnityEngine;

[System.Serializable]
public class ElementosGUIplayerSelect : MonoBehaviour{
	private Camera Camara1;
	public ControllerPlayerSelect controller;
	private GameData1 gd1;
	
	private Rect rectPantalla;
	/// <summary>
	/// Layout is authored for a 768-pixel-high screen, and every coordinate is multiplied by this
	/// value. At 1080 pixels high it is 1.40625, so the left arrow's x of 251 becomes about 353. It
	/// is set only in Update, so OnGUI uses the value from the last Update.
	/// </summary>
	private float scaleXY;
	
	public Texture texBotonSelect;
	public Texture texBotonSelectOn;
	public Texture texBotonSelectGray;
	public Texture texBotonStart;
	public Texture texBotonStartOn;
	public Texture texBotonStartGray;
	public Texture texCircle;
	public Texture texFlechaSelecAba;
	public Texture texFlechaSelecArr;
	public Texture texFlechaSelecDer;
	public Texture texFlechaSelecDerOn;
	public Texture texFlechaSelecDerGray;
	public Texture texFlechaSelecIzq;
	public Texture texFlechaSelecIzqOn;
	public Texture texFlechaSelecIzqGray;
	public Texture texIconNaves;
	public Texture texPlayerSelectTitle;
	public Texture texRayaTabla1;
	
	private float timer1;
	private float tiempo1 = 0.5f;
	
	private float faseFlecha1 = 0;
	private float faseFlecha2 = 0;
	
	public Color[] ListaColores;
	
	public GUIStyle GUIStyle1;
	
	
    public virtual void  Start (){
		Camara1 = GameObject.Find("Main Camera").camera;
		controller = (ControllerPlayerSelect)GetComponent(typeof(ControllerPlayerSelect));
		
		gd1 = (GameData1)GameObject.FindGameObjectWithTag("GameData").GetComponent(typeof(GameData1));
    }
	
	
    public virtual void  Update (){		
		rectPantalla = new Rect(0,0,Camara1.pixelWidth,Camara1.pixelHeight);
		scaleXY = rectPantalla.height/768;
		
		if(Time.time > timer1)   timer1 += tiempo1;
		
		// Phase in degrees for the up and down arrows that bob in place. At 300 degrees a second,
		// one full swing takes 1.2 seconds.
		faseFlecha1 += 300*Time.deltaTime;
		if(faseFlecha1 > 360) faseFlecha1 -= 360;
		
		if(controller.seleccionTerminada == false){
			// The side arrows pulse faster, one cycle every 0.72 seconds, but only while the local
			// player is still choosing. Once the choice is locked, resetting the phase to 0 parks
			// them at their rest x.
			faseFlecha2 += 500*Time.deltaTime;
			if(faseFlecha2 > 360) faseFlecha2 -= 360;
		}else{
			faseFlecha2 = 0;
		}
		
		Rect rectFlecha;
		// Input.mousePosition counts y from the bottom and GUI rectangles count it from the top,
		// so y is flipped against the camera height before any Contains test.
		Vector2 mouseAjustado = new Vector2(Input.mousePosition.x, Camara1.pixelHeight-Input.mousePosition.y);
		
		if(Input.GetMouseButtonDown(0)){
			// These hit rectangles must match the ones OnGUI uses for hover textures, so change
			// both together. The left arrow rotates with -1 and the right arrow with +1.
			rectFlecha = new Rect(251*scaleXY, 383*scaleXY, 44*scaleXY, 55*scaleXY);
			if(rectFlecha.Contains(mouseAjustado) && controller.seleccionTerminada == false){
				controller.ac1.PlayFX(0);
				controller.RotarNaves(-1);
			}
			rectFlecha = new Rect(723*scaleXY, 383*scaleXY, 44*scaleXY, 55*scaleXY);
			if(rectFlecha.Contains(mouseAjustado) && controller.seleccionTerminada == false){
				controller.ac1.PlayFX(0);
				controller.RotarNaves(1);
			}
			rectFlecha = new Rect(405*scaleXY, 570*scaleXY, 225*scaleXY, 37*scaleXY);
			if(rectFlecha.Contains(mouseAjustado) && controller.seleccionTerminada == false){
				controller.ac1.PlayFX(1);
				controller.ElegirNave();
			}
			// The start button responds only while the controller waits for confirmation. That
			// wait begins once every ship, bots' included, has been assigned.
			rectFlecha = new Rect(344*scaleXY, 635*scaleXY, 339*scaleXY, 61*scaleXY);
			if(rectFlecha.Contains(mouseAjustado) && controller.esperandoConfirmacion == true){
				controller.ac1.PlayFX(0);
				controller.ConfirmarInicioJuego();
			}
		}
		
		// Space serves both steps. It picks the aimed ship first, and once the selection is done
		// it confirms the start if the controller asked for it.
		if (Input.GetKeyDown (KeyCode.Space)){
			if(controller.seleccionTerminada == false){
				controller.ac1.PlayFX(1);
				controller.ElegirNave();
			}else if (controller.esperandoConfirmacion == true){
				controller.ac1.PlayFX(0);
				controller.ConfirmarInicioJuego();
			}
		}
    }
	
    public virtual void  OnGUI (){
		Vector3 pos0 = new Vector3();
		Texture tex0 = null;
		Rect rectBoton;
		Vector2 mouseAjustado = new Vector2(Input.mousePosition.x, Camara1.pixelHeight-Input.mousePosition.y);
		int i;
		
		
		GUI.DrawTexture(new Rect(99*scaleXY, 18*scaleXY, 825*scaleXY, 28*scaleXY), texPlayerSelectTitle, ScaleMode.StretchToFill);
		GUI.DrawTexture(new Rect(100*scaleXY, 129*scaleXY, 527*scaleXY, 2*scaleXY), texRayaTabla1, ScaleMode.StretchToFill);
		
	
		pos0.x = 122*scaleXY;
		pos0.y = 71*scaleXY;
		
		// GUIStyle1 is one shared style that is changed between labels, so each block sets
		// alignment, colour and size before drawing. ListaColores needs at least five entries: 0
		// and 1 for headers, 2 to 4 for rows.
		GUIStyle1.alignment = TextAnchor.MiddleLeft;
		GUIStyle1.normal.textColor = ListaColores[0];
		GUIStyle1.fontSize = (int)(24*scaleXY);
		GUI.Label(new Rect(pos0.x + 0*scaleXY, pos0.y + 0*scaleXY, 150*scaleXY, 20*scaleXY), "Player List", GUIStyle1);
		GUI.Label(new Rect(pos0.x + 634*scaleXY, pos0.y + 0*scaleXY, 150*scaleXY, 20*scaleXY), "Game Type", GUIStyle1);
		
		GUIStyle1.normal.textColor = ListaColores[1];
		GUI.Label(new Rect(pos0.x + 634*scaleXY, pos0.y + 38*scaleXY, 150*scaleXY, 20*scaleXY), "15 Kills", GUIStyle1);
		GUI.Label(new Rect(pos0.x + 634*scaleXY, pos0.y + 63*scaleXY, 150*scaleXY, 20*scaleXY), "Deathmatch", GUIStyle1);
		
		GUIStyle1.alignment = TextAnchor.MiddleCenter;
		GUIStyle1.fontSize = (int)(18*scaleXY);
		GUIStyle1.normal.textColor = ListaColores[1];
		// Zero-width rectangles with MiddleCenter alignment centre each header on its x position.
		GUI.Label(new Rect(pos0.x + 6*scaleXY, pos0.y + 37*scaleXY, 0*scaleXY, 14*scaleXY), "#", GUIStyle1);
		GUI.Label(new Rect(pos0.x + 131*scaleXY, pos0.y + 37*scaleXY, 0*scaleXY, 14*scaleXY), "Player Name", GUIStyle1);
		GUI.Label(new Rect(pos0.x + 282*scaleXY, pos0.y + 37*scaleXY, 0*scaleXY, 14*scaleXY), "Spaceship", GUIStyle1);
		GUI.Label(new Rect(pos0.x + 421*scaleXY, pos0.y + 37*scaleXY, 0*scaleXY, 14*scaleXY), "Player Type", GUIStyle1);
		GUI.DrawTexture(new Rect(pos0.x + 263*scaleXY, pos0.y + 66*scaleXY, 45*scaleXY, 68*scaleXY), texIconNaves, ScaleMode.StretchToFill);
		
		// Rows follow ship slots, not players. jugadorAsignado maps a ship index to a player
		// number, or to -1 while nobody has that ship, and the name and level come from GameData1
		// for that player number.
		for(i=0; i<3; i++){
			GUIStyle1.normal.textColor = ListaColores[2+i];
			GUI.Label(new Rect(pos0.x + 6*scaleXY, pos0.y + (69+22*i)*scaleXY, 0*scaleXY, 14*scaleXY), "" + (i+1), GUIStyle1);
			if(controller.jugadorAsignado[i] == -1){
				GUI.Label(new Rect(pos0.x + 131*scaleXY, pos0.y + (69+22*i)*scaleXY, 0*scaleXY, 14*scaleXY), "-", GUIStyle1);
				GUI.Label(new Rect(pos0.x + 421*scaleXY, pos0.y + (69+22*i)*scaleXY, 0*scaleXY, 14*scaleXY), "-", GUIStyle1);
			}else{
				GUI.Label(new Rect(pos0.x + 131*scaleXY, pos0.y + (69+22*i)*scaleXY, 0*scaleXY, 14*scaleXY), gd1.playerNames[controller.jugadorAsignado[i]], GUIStyle1);
				GUI.Label(new Rect(pos0.x + 421*scaleXY, pos0.y + (69+22*i)*scaleXY, 0*scaleXY, 14*scaleXY), gd1.playerTypes[controller.jugadorAsignado[i]] + " Level " + gd1.playerLevels[controller.jugadorAsignado[i]],  GUIStyle1);
			}
		}
		
		GUI.DrawTexture(new Rect(403*scaleXY, 233*scaleXY, 219*scaleXY, 288*scaleXY), texCircle, ScaleMode.StretchToFill);
		
		// Dividing by 57.3 turns degrees into radians. The two arrows bob 5 scaled pixels in
		// opposite directions.
		GUI.DrawTexture(new Rect(501*scaleXY, (277+5*Mathf.Sin(faseFlecha1/57.3f))*scaleXY, 23*scaleXY, 20*scaleXY), texFlechaSelecAba, ScaleMode.StretchToFill);
		GUI.DrawTexture(new Rect(501*scaleXY, (528-5*Mathf.Sin(faseFlecha1/57.3f))*scaleXY, 23*scaleXY, 20*scaleXY), texFlechaSelecArr, ScaleMode.StretchToFill);
		
		// Hover is tested against the 44-wide hit area, while the texture is drawn 30 wide and
		// shifted by the pulse. The gray texture means the local player has already locked a ship.
		rectBoton = new Rect(251*scaleXY, 383*scaleXY, 44*scaleXY, 55*scaleXY);
		if(controller.seleccionTerminada == false){
			if(rectBoton.Contains(mouseAjustado)) tex0 = texFlechaSelecIzqOn;
			else tex0 = texFlechaSelecIzq;
		}else{
			tex0 = texFlechaSelecIzqGray;
		}
		GUI.DrawTexture(new Rect((258-7*Mathf.Sin(faseFlecha2/57.3f))*scaleXY, 383*scaleXY, 30*scaleXY, 55*scaleXY), tex0, ScaleMode.StretchToFill);
		
		rectBoton = new Rect(723*scaleXY, 383*scaleXY, 44*scaleXY, 55*scaleXY);
		if(controller.seleccionTerminada == false){
			if(rectBoton.Contains(mouseAjustado)) tex0 = texFlechaSelecDerOn;
			else tex0 = texFlechaSelecDer;
		}else{
			tex0 = texFlechaSelecDerGray;
		}
		GUI.DrawTexture(new Rect((730+7*Mathf.Sin(faseFlecha2/57.3f))*scaleXY, 383*scaleXY, 30*scaleXY, 55*scaleXY), tex0, ScaleMode.StretchToFill);
		
		rectBoton = new Rect(405*scaleXY, 570*scaleXY, 225*scaleXY, 37*scaleXY);
		if(controller.seleccionTerminada == false){
			if(rectBoton.Contains(mouseAjustado)) tex0 = texBotonSelectOn;
			else tex0 = texBotonSelect;
		}else{
			tex0 = texBotonSelectGray;
		}
		GUI.DrawTexture(new Rect(405*scaleXY, 570*scaleXY, 225*scaleXY, 37*scaleXY), tex0, ScaleMode.StretchToFill);
		
		rectBoton = new Rect(344*scaleXY, 635*scaleXY, 339*scaleXY, 61*scaleXY);
		// The start button follows esperandoConfirmacion, not seleccionTerminada. It turns gray
		// again after this player confirms, because ConfirmarInicioJuego clears that flag.
		if(controller.esperandoConfirmacion == true){
			if(rectBoton.Contains(mouseAjustado)) tex0 = texBotonStartOn;
			else tex0 = texBotonStart;
		}else{
			tex0 = texBotonStartGray;
		}
		GUI.DrawTexture(new Rect(344*scaleXY, 635*scaleXY, 339*scaleXY, 61*scaleXY), tex0, ScaleMode.StretchToFill);
		
		
    }

    
}
