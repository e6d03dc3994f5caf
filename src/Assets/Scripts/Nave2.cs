using UnityEngine;

public class Nave2 : MonoBehaviour {

	public Vector3 pos0;

	// Use this for initialization
	void Start () {
		pos0 = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		transform.position = pos0;
	}

	public void Activar(bool estado)
	{
		gameObject.SetActive(estado);
	}
}
