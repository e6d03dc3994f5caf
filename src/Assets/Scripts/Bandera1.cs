using UnityEngine;

/// <summary>
/// Shows or hides the flag mesh and plays the matching animator state.
/// </summary>
public class Bandera1 : MonoBehaviour {
	
	Animator animator;
	public GameObject malla;

	// Use this for initialization
	void Start () {
		animator = (Animator) GetComponent(typeof(Animator));
		ActivarBandera(false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void ActivarBandera(bool estado)
	{
		if(estado == true)
		{
			malla.SetActive(true);
			animator.Play("2");
		}
		else
		{
			// Only hiding checks for a missing animator, so showing still needs Start to have run.
			if (animator != null)
				animator.Play("1");
			malla.SetActive(false);
		}
	}
}
