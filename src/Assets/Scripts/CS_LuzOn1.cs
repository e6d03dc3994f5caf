/*
 * Fades the attached light in from zero to its authored intensity by closing a share of the gap
 * each frame.
 */
using UnityEngine;

[System.Serializable]
public class LuzFadeOn1 : MonoBehaviour{
	
	private float intensidadFinal;
	
	
	
    public virtual void  Start (){
		intensidadFinal = light.intensity;
		light.intensity = 0;
    }
    
    public virtual void  Update (){
		light.intensity = Mathf.Lerp(light.intensity, intensidadFinal, Time.deltaTime*2);
    }
    
}
