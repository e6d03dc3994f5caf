using UnityEngine;

public class Presentacion1 : MonoBehaviour {

	float yDest;
	float timer1;

	// Use this for initialization
	void Start () {
		yDest = transform.position.y;
		timer1 = Time.time + 4;
	}
	
	// Update is called once per frame
	void Update () {
	
		// After 4 s the target becomes y=60, and the Lerp eases toward it frame by frame.
		if(Time.time > timer1)
			yDest = 60;

		float dy = Mathf.Lerp(transform.position.y, yDest, 0.5f * Time.deltaTime);

		transform.position = new Vector3(
			transform.position.x,
			dy,
			transform.position.z
			);
	}
}
