/*
 * Scrolls this object left at the camera script's vel each frame. Once it passes x_min it jumps
 * right by delta_x, for an endless loop. With -15 and 30, x = -15.1 becomes 14.9.
 */
using UnityEngine;

public class PantallaBicicletasMover1 : MonoBehaviour 
{
	private PantallaBicicletas1 pb1;
	
	// Use this for initialization
	void Start () 
	{
		pb1 = (PantallaBicicletas1)GameObject.Find("Main Camera").camera.GetComponent(typeof(PantallaBicicletas1));
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		Vector3 posicion = this.transform.position;
		posicion.x = this.transform.position.x - pb1.vel * Time.deltaTime;
		this.transform.position = posicion;

		if (this.transform.position.x < pb1.x_min)
		{
			posicion = this.transform.position;
			posicion.x = this.transform.position.x + pb1.delta_x;
			this.transform.position = posicion;
		}
	
	}
}
