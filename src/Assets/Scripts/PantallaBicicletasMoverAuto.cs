/*
 * Moves this object along its own forward axis at velAuto1 and wraps its x within a wider band.
 * With x_min -15 and delta_x 30, below -105 it jumps +210, and above 120 it jumps -210, so 120.5
 * becomes -89.5.
 */
using UnityEngine;

public class PantallaBicicletasMoverAuto1 : MonoBehaviour
{
	private PantallaBicicletas1 pb1;
	
	void Start()
	{
		pb1 = (PantallaBicicletas1)GameObject.Find("Main Camera").camera.GetComponent(typeof(PantallaBicicletas1));
	}
	
	void Update()
	{
		this.transform.position = this.transform.position + (this.transform.forward * pb1.velAuto1 * Time.deltaTime);
		
		if (this.transform.position.x < 7 * pb1.x_min)
		{
			Vector3 posicion = this.transform.position;
			posicion.x = this.transform.position.x + 7 * pb1.delta_x;
			this.transform.position = posicion;
		}
		
		if (this.transform.position.x > -8 * pb1.x_min)
		{
			Vector3 posicion = this.transform.position;
			posicion.x = this.transform.position.x - 7 * pb1.delta_x;
			this.transform.position = posicion;
		}
	}
}
