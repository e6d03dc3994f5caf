/*
 * Drifts the object right at 0.2 units per second while it tumbles slowly, and wraps it from past
 * x 90 back to x -90.
 */
using UnityEngine;

public class LiebreAstronauta1 : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		float dx = transform.position.x + 0.2f * Time.deltaTime;

		transform.position = new Vector3(
			dx,
			transform.position.y,
			transform.position.z
		);

		transform.Rotate(new Vector3(0, 0, -20) * 0.3f * Time.deltaTime);
		transform.Rotate(new Vector3(0, -20, 0) * 0.15f * Time.deltaTime);

		// Only x is reset, so y, z and the rotation carry over.
		if(transform.position.x > 90)
		{
			dx = -90;

			transform.position = new Vector3(
				dx,
				transform.position.y,
				transform.position.z
			);
		}

	}
}
