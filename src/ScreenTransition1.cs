/*
 * Paints a black overlay over the main camera whose opacity eases toward a target set by FadeIn or
 * FadeOut; it starts fully opaque.
 */
using UnityEngine;

[System.Serializable]
public class ScreenTransition1 : MonoBehaviour {
	
	private Camera Camara1;
	private Texture texBlack;
	private float alpha;
	private float alphaDest;
	private float velocidadAlpha;
	
	public virtual void Start (){
		Camara1 = GameObject.Find("Main Camera").camera;
		texBlack = (Texture)Resources.Load("texBlack");
		alpha = 1;
		alphaDest = 1;
	}
	public virtual void Update (){
		// Exponential easing: with a 2 s fade and 0.02 s frames, each frame closes 1% of the
		// remaining gap.
		alpha = Mathf.Lerp(alpha,alphaDest,Time.deltaTime*velocidadAlpha);
	}
	public virtual void OnGUI (){
		GUI.depth = 0;
		Color guiColor = GUI.color;
		guiColor.a = alpha;
		GUI.color = guiColor;
		GUI.DrawTexture(Camara1.pixelRect, texBlack);
		guiColor = GUI.color;
		guiColor.a = 1.0f;
		GUI.color = guiColor;
	}
	public virtual void FadeOut ( float tiempo  ){
		// Zero would divide by zero; 0.0001 makes the Lerp factor clamp to 1, an instant change.
		if(tiempo == 0) tiempo = 0.0001f;
		velocidadAlpha = (1/tiempo);
		alphaDest = 1;
	}
	public virtual void FadeIn ( float tiempo  ){
		if(tiempo == 0) tiempo = 0.0001f;
		velocidadAlpha = (1/tiempo);
		alphaDest = 0;
	}
}
