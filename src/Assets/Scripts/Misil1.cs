/*
 * Flies a homing missile forward at 70 units per second while it spins about its own z axis.
 * Inicializar must be called with the firing ship; it stores that ship and lists all other ships
 * tagged Nave as targets. The server keeps choosing a turn step toward the nearest enemy in view
 * and sends it to every peer with SetAnguloDest. Leaving the screen rectangle stops homing, and
 * going 30 units beyond it destroys the missile.
 */
using UnityEngine;

public class Misil1 : MonoBehaviour {

	Controller1 controller;

	int velocidadMagnitud = 70;
	
	public Nave1 nave;
	public UnityScript.Lang.Array navesEnemigas;
	
	bool siguiendo;
	
	float sensibilidad = 1.2f;
	
	float anguloDeteccion = 120;
	
	float timerCalcularRotacion;
	float tiempoCalcularRotacion = 0.01f;
	
	float deltaAnguloDest;
	
	// Use this for initialization
	void Start () {
		// An object named Controller with a Controller1 must exist, because its screen bounds are
		// read every frame.
		controller = (Controller1) GameObject.Find("Controller").GetComponent(typeof(Controller1));
	}

	public void Inicializar (Nave1 _nave)
	{
		nave = _nave;
		siguiendo = true;

		GameObject[] gos = GameObject.FindGameObjectsWithTag("Nave");
		Nave1 ship;
		navesEnemigas = new UnityScript.Lang.Array();
		
		foreach(GameObject go in gos)
		{
			ship = (Nave1) go.GetComponent(typeof(Nave1));
			if(ship.playerNumber != nave.playerNumber)
				navesEnemigas.Push(ship);
		}

		timerCalcularRotacion = Time.time + tiempoCalcularRotacion;
	}
	
	// Update is called once per frame
	void Update () {
		
		transform.Rotate(new Vector3(0, 0, 500) *  Time.deltaTime);

		transform.Translate(new Vector3(0, 0, 1) * velocidadMagnitud * Time.deltaTime);
		
		if(siguiendo)
		{
			if(Network.isServer)
				if(Time.time > timerCalcularRotacion)
				{
					timerCalcularRotacion = Time.time + tiempoCalcularRotacion;
				
					GetComponent<NetworkView>().RPC("SetAnguloDest", RPCMode.AllBuffered, CalcularRotacion());
				}
			
			// The step is rescaled to this frame: 1.2 degrees per 0.01 s is 120 degrees per
			// second.
			transform.Rotate(new Vector3(0, 0, deltaAnguloDest * Time.deltaTime / tiempoCalcularRotacion), Space.World);
		}
		
		if(transform.position.x < controller.rectLimitesPantalla.xMin ||
			transform.position.x > controller.rectLimitesPantalla.xMax ||
			transform.position.y < controller.rectLimitesPantalla.yMin ||
			transform.position.y > controller.rectLimitesPantalla.yMax)
			siguiendo = false;
		
		
		if(transform.position.x < controller.rectLimitesPantalla.xMin - 30 ||
				transform.position.x > controller.rectLimitesPantalla.xMax + 30 ||
				transform.position.y < controller.rectLimitesPantalla.yMin - 30 ||
				transform.position.y > controller.rectLimitesPantalla.yMax + 30)
			{
				if(Network.isServer)
					GetComponent<NetworkView>().RPC("DestroyBuffered", RPCMode.AllBuffered);
			}
	}

	public float CalcularRotacion ()
	{
		float deltaAngulo = 0;

		Nave1 naveEncontrada = null;
		
		float signedAngleMin = 360;

		foreach(Nave1 ship in navesEnemigas)
		{
			if(ship.Activa())
			{
				Vector3 deltaPosicion = (ship.transform.position - transform.position);

				// Vector3.Angle returns 0 to 180, so the z of the cross product supplies the side.
				float signedAngle = Vector3.Angle(deltaPosicion, transform.forward);
				
				Vector3 cross = Vector3.Cross(deltaPosicion, transform.forward);
				if (cross.z<0) { signedAngle = -signedAngle; }
	
				// This keeps the smallest absolute angle within half of the 120 degree cone, that
				// is 60 degrees either way.
				if(Mathf.Abs(signedAngle) < Mathf.Abs(signedAngleMin) && Mathf.Abs(signedAngle) <= (anguloDeteccion / 2))
				{
					signedAngleMin = signedAngle;
					naveEncontrada = ship;
				}
			}
		}
		
		// The value stays at 360 only when no active enemy is in the cone, and then the missile
		// flies straight.
		if(signedAngleMin == 360)
			deltaAngulo = 0;
		else
		{
			// A dead zone of ±0.6 degrees prevents jitter: a target at -10 gives +1.2, and one at
			// +10 gives -1.2.
			if(signedAngleMin < -sensibilidad / 2)
				deltaAngulo = sensibilidad;
			else
				if(signedAngleMin > sensibilidad / 2)
				deltaAngulo = -sensibilidad;
				else
					deltaAngulo = 0;
		}


		return deltaAngulo;
	}

	void OnTriggerEnter (Collider collider)
	{
		if(Network.isServer)
		{
			if(collider.tag == "Nave")
			{
				Nave1 naveGolpeada = (Nave1) collider.GetComponent(typeof(Nave1));
				
				if(naveGolpeada != nave)
				{
					naveGolpeada.GetComponent<NetworkView>().RPC("Hit", RPCMode.AllBuffered, 0.2f, nave.playerNumber);
					
					nave.gd1.ContarHit(nave.playerNumber);

					GetComponent<NetworkView>().RPC("DestroyBuffered", RPCMode.AllBuffered);
				}
			}
		}
	}

	[RPC]
	void DestroyBuffered ()
	{
		Destroy(gameObject);
	}

	[RPC]
	void SetAnguloDest (float a)
	{
		deltaAnguloDest = a;
	}
}
