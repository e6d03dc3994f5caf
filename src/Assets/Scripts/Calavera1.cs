/*
 * Makes a pickup that circles slowly around its spawn point while its eye colour pulses. On the
 * server, it is removed after its lifetime or when a ship touches it, and the removal is sent to
 * every peer as a buffered RPC.
 */
using UnityEngine;

public class Calavera1 : MonoBehaviour {

	Vector3 posicionInicial;

	float angulo1;
	float velocidadAngular1 = -1.5f;
	
	float angulo2;
	float velocidadAngular2 = -5;

	float radio1 = 1.2f;

	public Material materialOjos;
	public Color colorInicial;

	float timerVida;
	float tiempoVida = 7;

	public string tipo;
	
	
	public GameObject fxRecogerCalavera1;
	

	// Use this for initialization
	void Start () {
		posicionInicial = transform.position;
		angulo1 = 0;

		timerVida = Time.time + tiempoVida;
	}
	
	// Update is called once per frame
	void Update () {

		angulo1 += velocidadAngular1 * Time.deltaTime;
		if(angulo1 > 360)
			angulo1 -= 360;
			
		angulo2 += velocidadAngular2 * Time.deltaTime;
		if(angulo2 > 360)
			angulo2 -= 360;

		transform.position = posicionInicial + radio1 * new Vector3( Mathf.Cos(angulo1), Mathf.Sin(angulo1), 0);
		
		// The brightness factor runs from 2/3 to 4/3 of colorInicial as the cosine swings between
		// -1 and 1.
		materialOjos.color = colorInicial * (1 + Mathf.Cos(angulo2) / 3);

		if(Network.isServer)
			if(Time.time > timerVida)
				GetComponent<NetworkView>().RPC("DestroyBuffered", RPCMode.AllBuffered);
	}

	void OnTriggerEnter (Collider collider)
	{
		if(Network.isServer)
		{
			if(collider.tag == "Nave")
			{
				Nave1 nave = (Nave1) collider.GetComponent(typeof(Nave1));
				nave.gd1.ContarItemCollected(nave.playerNumber);
				
				// The pickup type goes to the collecting ship's NetworkView before this object is
				// destroyed.
				nave.GetComponent<NetworkView>().RPC("recogerCalavera", RPCMode.AllBuffered, tipo);
				GetComponent<NetworkView>().RPC("DestroyBuffered", RPCMode.AllBuffered);
			}
		}
	}

	[RPC]
	void DestroyBuffered ()
	{
		Instantiate(fxRecogerCalavera1, transform.position, transform.rotation);
		
		// Puts the eye material back to its starting colour, so it does not keep a pulsed tint.
		materialOjos.color = colorInicial;
		Destroy(gameObject);
	}
}
