using UnityEngine;

public class Lanzallamas1 : MonoBehaviour {

	ParticleSystem particulasLlama;

	// Use this for initialization
	void Start () {
		particulasLlama = (ParticleSystem) GetComponent(typeof(ParticleSystem));
		// Particles play at twice normal speed.
		particulasLlama.playbackSpeed = 2;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void ActivarLlama(bool estado)
	{
		if(estado == true)
			particulasLlama.Play();
		else
			if(particulasLlama != null)
				particulasLlama.Stop();
	}
}
