using UnityEngine;

public class NaveNetwork1 : MonoBehaviour
{
	Nave1 nave1;
	
	// Use this for initialization
	void Start () 
	{
		// This is null when no Nave1 is on the same GameObject.
		nave1 = (Nave1)GetComponent(typeof(Nave1));
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
