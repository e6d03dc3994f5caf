/*
 * A short-lived beam destroys itself 0.15 s after Start. On the server, it reports hits on ships
 * other than its owner.
 */
using UnityEngine;

public class LaserBeam1 : MonoBehaviour {

	Vector3 posicionInicial;
	Quaternion rotacionInicial;

	float tiempoInicial;
	float tiempoFinal;
	float duracion = 0.15f;

	public Nave1 nave;

	
	
	// Use this for initialization
	void Start () {
		posicionInicial = transform.position;
		rotacionInicial = transform.rotation;
		tiempoInicial = Time.time;
		tiempoFinal = tiempoInicial + duracion;
	}
	
	// Update is called once per frame
	void Update () {
			
		if(Time.time > tiempoFinal)
			Destroy(gameObject);
	}

	void OnTriggerEnter (Collider collider)
	{
		if(Network.isServer)
		{
			if(collider.tag == "Nave")
			{
				Nave1 naveGolpeada = (Nave1) collider.GetComponent(typeof(Nave1));
				
				// nave must be assigned before any collision, because its playerNumber and gd1 are
				// read here.
				if(naveGolpeada != nave)
				{
					// The beam is not destroyed on a hit, so it can strike several ships while it
					// lasts.
					naveGolpeada.GetComponent<NetworkView>().RPC("Hit", RPCMode.AllBuffered, 0.2f, nave.playerNumber);
					
					nave.gd1.ContarHit(nave.playerNumber);
				}
			}
		}
	}
}
