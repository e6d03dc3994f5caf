/*
 * Fades the light in like LuzFadeOn1 while sweeping it along x at 38 units a second. Past 20 it
 * jumps back to -20, so each pass takes about 1.05 seconds.
 */
using UnityEngine;

[System.Serializable]
public class LuzFadeOn2 : MonoBehaviour{
	
	private float intensidadFinal;
	
	
	
    public virtual void  Start (){
		intensidadFinal = light.intensity;
		light.intensity = 0;
    }
    
    public virtual void  Update (){
		light.intensity = Mathf.Lerp(light.intensity, intensidadFinal, Time.deltaTime*2);
		
		Vector3 posicion = transform.position;
		posicion.x = transform.position.x + 38 * Time.deltaTime;
		transform.position = posicion;
		if(transform.position.x > 20){
			posicion = transform.position;
			posicion.x = -20;
			transform.position = posicion;
		}
    }
    
}
