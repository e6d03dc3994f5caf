/*
 * Drives the bicycle scene from the camera. It fades in, holds the speeds vel and velAuto1 that
 * the mover scripts read each frame, and eases the camera toward a target height.
 * ChocarBicicletas(true) plays the crash animation and raises the camera target by 30. It then
 * schedules the particle effect at 4 s, a fade-out at 7 s and loading "PlayerSelect" at 9 s.
 * ChocarBicicletas(false) restores pedaling and the starting height.
 */
using UnityEngine;

public class PantallaBicicletas1 : MonoBehaviour 
{
	public GameObject[] bicicletas;
	public OVNI1 Ovni1;
	private bool pedaleando = true;
	private Vector3 camaraPositionDest;
	private Vector3 camaraPositionInicial;
	private float velocidadElevacionCamara;
	public float vel;
	public float velAuto1;
	public float x_min = -15f;
	public float delta_x = 30f;
	public ScreenTransition1 ScrTrans1;
	
	private float tiempo1 = 0.1F;
	private float tiempo2 = 2f;
	private float tiempo3;
	private float tiempo4;
	private float tiempo5;
	private float tiempo6;
	
	private bool toPlayerSelect = false;
	
	void Start()
	{
		// Replaces any inspector value with the component on this same object.
		ScrTrans1 = (ScreenTransition1)this.GetComponent(typeof(ScreenTransition1));

		camaraPositionInicial = this.transform.position;
		camaraPositionDest = this.transform.position;
		vel = 4;
		velAuto1 = 20;
		ChocarBicicletas(false);
	}
	
	void Update()
	{
		// Fires once shortly after start. Adding the large constant keeps the branch from firing
		// again in practice.
		if (Time.time > tiempo1)
		{
			tiempo1 += 11111111111111111L;
			ScrTrans1.FadeIn(1);
		}
		
		if (!pedaleando)
		{
			// Once pedaling stops, the camera's rise speed grows slowly toward 2 while the scroll
			// speed decays toward 0.
			velocidadElevacionCamara = Mathf.Lerp(velocidadElevacionCamara, 2, Time.deltaTime * 0.013f);
			vel = Mathf.Lerp(vel, 0, Time.deltaTime * 0.3f);
		}
		
		// While velocidadElevacionCamara is 0 the camera does not move toward its target.
		this.transform.position = Vector3.Lerp(this.transform.position, camaraPositionDest, Time.deltaTime * velocidadElevacionCamara);
		
		// These three timers only act after ChocarBicicletas(true) has set toPlayerSelect and
		// their times.
		if (Time.time > tiempo4 && toPlayerSelect)
		{
			tiempo4 += 11111111111111111L;
			Ovni1.play();
		}
		
		if (Time.time > tiempo5 && toPlayerSelect)
		{
			tiempo5 += 11111111111111111L;
			ScrTrans1.FadeOut(0.5f);
		}
		
		if (Time.time > tiempo6 && toPlayerSelect)
		{
			tiempo6 += 11111111111111111L;
			Application.LoadLevel("PlayerSelect");
		}
	}

	public void ChocarBicicletas(bool estado)
	{
		if (estado)
		{
			foreach (var bicicleta in bicicletas) ((Animator)bicicleta.GetComponent(typeof(Animator))).CrossFade("Chocando", 0.3f);
			camaraPositionDest.y = camaraPositionInicial.y + 30;
			toPlayerSelect = true;
			tiempo4 = Time.time + 4f;
			tiempo5 = Time.time + 7f;
			tiempo6 = Time.time + 9f;
		}
		else
		{
			// The camera and speed resets run inside the loop, so if bicicletas is empty they do
			// not run.
			foreach (var bicicleta in bicicletas) 
			{
				((Animator)bicicleta.GetComponent(typeof(Animator))).Play("Pedaleando");
				camaraPositionDest.y = camaraPositionInicial.y;
				Vector3 posicion = this.transform.position;
				posicion.y = camaraPositionInicial.y;
				this.transform.position = posicion;
				velocidadElevacionCamara = 0;
				vel = 4;
			}
		}
		// pedaleando is always the opposite of the last state passed in.
		pedaleando = !estado;
	}
}
