/*
 * Moves the object down at 2 units per second while it tumbles slowly, and wraps it from below y
 * -100 to y 100.
 */
using UnityEngine;

public class LiebreAstronauta2 : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		float dy = transform.position.y + -2 * Time.deltaTime;

		transform.position = new Vector3(
			transform.position.x,
			dy,
			transform.position.z
		);

		transform.Rotate(new Vector3(0, 0, -20) * 0.3f * Time.deltaTime);
		transform.Rotate(new Vector3(0, -20, 0) * 0.15f * Time.deltaTime);

		// Only y is reset, so x, z and the rotation carry over.
		if(transform.position.y < -100)
		{
			dy = 100;

			transform.position = new Vector3(
				transform.position.x,
				dy,
				transform.position.z
			);
		}
	}
}
