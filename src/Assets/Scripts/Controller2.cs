/*
 * Reveals two groups of intro objects on a delay: the titles after 0.5 s, then the effects after
 * 1.1 s.
 */
using UnityEngine;

public class Controller2 : MonoBehaviour {

	public GameObject[] fxPresentacion;
	public GameObject[] tituloPresentacion;
	
	float delay1 = 0.5f;
	
	float timer1;
	bool timer1On = true;
	
	float delay2 = 1.1f;

	float timer2;
	bool timer2On = true;
	
	// Use this for initialization
	void Start () {
		timer1 = Time.time + delay1;
		timer2 = Time.time + delay2;
	}
	
	// Update is called once per frame
	void Update () {
	
		if(Time.time > timer1)
		{
			// Clearing the flag means SetActive runs once, instead of every frame after the delay.
			if(timer1On)
			{
				timer1On = false;
				foreach(GameObject go in tituloPresentacion)
				{
					go.SetActive(true);
				}
			}
		}
		
		if(Time.time > timer2)
		{
			if(timer2On)
			{
				timer2On = false;
				foreach(GameObject go in fxPresentacion)
				{
					go.SetActive(true);
				}
			}
		}
	}
}
