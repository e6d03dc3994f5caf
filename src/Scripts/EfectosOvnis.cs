using UnityEngine;

public class OVNI1 : MonoBehaviour
{
	public ParticleSystem[] ovnis;
	
	// Use this for initialization
	void Start ()
	{
		// They start stopped. PantallaBicicletas1 calls play() four seconds after the crash.
		foreach (var ovni in ovnis) ovni.Stop();
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	public void play()
	{
		foreach (var ovni in ovnis) ovni.Play();
	}
	
}
