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
			float temp2 = this.transform.position.x + 7 * pb1.delta_x;
			
			Vector3 chaca = this.transform.position;
			chaca.x = temp2;
			this.transform.position = chaca;
		}
		
		if (this.transform.position.x > -8 * pb1.x_min)
		{
			float temp = this.transform.position.x - 7 * pb1.delta_x;
			
			Vector3 chaca = this.transform.position;
			chaca.x = temp;
			this.transform.position = chaca;
		}
	}
}
