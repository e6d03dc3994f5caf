using UnityEngine;

public class PresentacionText1 : MonoBehaviour {

	float ang1;
	float posInicial;
	
	// Use this for initialization
	void Start ()
	{
		posInicial = transform.position.y;
	}

	// Update is called once per frame
	void Update ()
	{
		// Bobs ±0.06 around the start height, one cycle about every 2 seconds.
		ang1 += 3.14f * Time.deltaTime;
		if(ang1 > 3.14f * 2)
			ang1 -= 3.14f * 2;
		
		float dy = posInicial + 0.06f * Mathf.Sin(ang1);
		
		transform.position = new Vector3(
			transform.position.x,
			dy,
			transform.position.z
		);
	}
}
