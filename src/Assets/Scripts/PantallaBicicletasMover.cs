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
		float temp2 = this.transform.position.x - pb1.vel * Time.deltaTime;
		
		Vector3 chaca = this.transform.position;
		chaca.x = temp2;
		this.transform.position = chaca;

		if (this.transform.position.x < pb1.x_min)
		{
			
			float temp = this.transform.position.x + pb1.delta_x;
			Vector3 cheque = this.transform.position;
			cheque.x = temp;
			this.transform.position = cheque;
		}
	
	}
}
