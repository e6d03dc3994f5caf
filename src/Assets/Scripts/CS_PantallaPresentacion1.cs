/*
 * Runs the title screen on timers set in Start: the fade-in starts at 0.5 seconds and clicks are
 * accepted from 2 seconds. A click fades the screen out, plays a sound and loads "Bicicletas" one
 * second later. Adding a huge value to a timer makes its branch fire only once.
 */
using UnityEngine;

[System.Serializable]
public class PantallaPresentacion1 : MonoBehaviour{
	private Camera Camara1;
	
	private FPS FPSScript;
	
	public ScreenTransition1 ScrTrans1;
	private AudioController1 ac1;
	
	private float tiempo1;
	private float tiempo2;
	private float tiempo3;
	private bool clickReady;
	private bool clicked;
	
	
    public virtual void  Start (){
		Camara1 = GameObject.Find("Main Camera").camera;
		
		ScrTrans1 = (ScreenTransition1)GetComponent(typeof(ScreenTransition1));
		ac1 = (AudioController1)GameObject.FindGameObjectWithTag("AudioController").GetComponent(typeof(AudioController1));
		
		tiempo1 = Time.time + 0.5f;
		tiempo2 = Time.time + 2;
		tiempo3 = Time.time + 0;
    }
	
    public virtual void  Update (){
		
		if(Time.time > tiempo1){
			tiempo1 += 11111111111111111;
			ScrTrans1.FadeIn(0.5f);
		}
		if(Time.time > tiempo2){
			tiempo2 += 11111111111111111;
			clickReady = true;
		}
		
		if(Time.time > tiempo3){
			if(clicked==true) Application.LoadLevel("Bicicletas");
		}
		
		if( Input.GetMouseButtonDown(0) && clickReady==true){
			ScrTrans1.FadeOut(0.2f);
			clicked = true;
			tiempo3 = Time.time + 1;
			ac1.PlayFX(0);
		}
    }
	
    public virtual void  OnGUI (){
	}
    
}
