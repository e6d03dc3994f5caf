/*
 * Spins its object slowly about its local z axis, frame-rate independent.
 */
using UnityEngine;

[System.Serializable]
public class Cosmos1 : MonoBehaviour {
	
	public virtual void Start (){
		
	}
	public virtual void Update (){
		transform.RotateAroundLocal(new Vector3 (0,0,1),.01f*Time.deltaTime);
	}
}
