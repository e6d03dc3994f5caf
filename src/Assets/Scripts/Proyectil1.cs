/*
 * Moves the shot along its local z at 120 units a second and removes it once it leaves the
 * controller's rectLimitesPantalla. On the server, touching any collider tagged Nave other than
 * the firing ship sends that ship a buffered Hit RPC, counts the hit for the shooter and removes
 * the shot.
 */
using UnityEngine;

public class Proyectil1 : MonoBehaviour {

	Controller1 controller;

	int velocidadMagnitud = 120;

	public Nave1 nave;

	// Use this for initialization
	void Start () {
		controller = (Controller1) GameObject.Find("Controller").GetComponent(typeof(Controller1));
	}
	
	// Update is called once per frame
	void Update () {

		transform.Translate(new Vector3(0, 0, 1) * velocidadMagnitud * Time.deltaTime);

		if(!controller.rectLimitesPantalla.Contains(transform.position))
			Destroy(gameObject);
	}

	void OnTriggerEnter (Collider collider)
	{
		if(Network.isServer && collider.tag == "Nave")
		{
			Nave1 naveGolpeada = (Nave1) collider.GetComponent(typeof(Nave1));
			
			if(naveGolpeada != nave)
			{
				naveGolpeada.GetComponent<NetworkView>().RPC("Hit", RPCMode.AllBuffered, 0.2f, nave.playerNumber);
				
				nave.gd1.ContarHit(nave.playerNumber);

				Destroy(gameObject);
			}
		}
	}
}
