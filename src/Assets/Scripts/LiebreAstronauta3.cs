/*
 * Makes the object wander at random around the position it had on its first Update.
 */
using UnityEngine;

public class LiebreAstronauta3 : MonoBehaviour {

	public Vector3 pos0;

	float timerAgitacion = 0;
	public Vector3 deltaAgitacion = Vector3.zero;
	Vector3 deltaAgitacionDest = Vector3.zero;

	bool inicializado = false;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(!inicializado)
		{
			inicializado = true;
			// This replaces any value set on the public pos0 field beforehand.
			pos0 = transform.position;
		}
	
		if(Time.time > timerAgitacion)
		{
			// A new target comes every 1 to 2 seconds, and each axis of it lies between -6 and 6.
			timerAgitacion += 1 * (1 + Random.value * 1);

			deltaAgitacionDest = 12 * new Vector3(
				1 * (Random.value - 0.5f),
				1 * (Random.value - 0.5f),
				1 * (Random.value - 0.5f)
		    );
		}

		// The small factor, 0.1 times the frame time, moves the offset only a little toward the
		// target each frame, so the motion stays gentle.
		deltaAgitacion = Vector3.Lerp(deltaAgitacion, deltaAgitacionDest, Time.deltaTime * 0.1f);
		transform.position = pos0 + deltaAgitacion;
	}
}
