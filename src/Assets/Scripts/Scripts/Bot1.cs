/*
 * Computes steering, thrust and fire commands for a ship. Each frame it targets the first active
 * skull in the controller's list, or else the first enemy ship. Every 0.1 s, PensarAccion
 * simulates four fixed-acceleration options and keeps the one whose path comes closest to that
 * point. The chosen turn goes into comandoHorizontal, which CalcularHorizontalInputAxis ramps into
 * a smoothed axis value. Once the game has started, thrust and fire go out as buffered RPCs.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Bot1 : MonoBehaviour
{
	public Nave1
	nave;
	
	public Controller1
	controller;
	
	public float comandoHorizontal = 0.0f;
	
	public bool comandoPropulsion = false;
	
	public float horizontalInputAxis = 0.0f;
	
	private float sensibilidadInputAxis = 3.0f;
	
	private float tiempoPensarAccion1 = 0.1f;
	
	private float timerPensarAccion1 = 0.0f;
	
	public Vector3 puntoDestinoTrayectoria;
	
	private float Tf = 3.5f;
	
	private int Nf = (int) 21.481482f;
	
	private float Rp = 5.4f;
	
	private float tiempoInhibicionDisparo = 0.2f;
	
	private float timerInhibicionDisparo = 0.0f;
	
	public virtual void Start()
	{
		puntoDestinoTrayectoria = new Vector3(0, 0, 0);
	}
	
	public virtual void Update()
	{
		if(controller.listaCalaverasActivas.length > 0)
		{
			GameObject objCal = (GameObject) controller.listaCalaverasActivas[0];
			puntoDestinoTrayectoria = objCal.transform.position;
		}
		else
		{
			Nave1 naveEnemiga = (Nave1) nave.listaNavesEnemigas[0];
			puntoDestinoTrayectoria = naveEnemiga.transform.position;
		}
		
		if(Time.time > timerPensarAccion1)
		{
			// Adds a fixed step instead of reading Time.time, so after a stall it thinks once per
			// frame until the timer catches up.
			timerPensarAccion1 = timerPensarAccion1 + tiempoPensarAccion1;
			if(nave.Activa())
				PensarAccion();
		}
		
		CalcularHorizontalInputAxis();
	}
	
	public virtual void CalcularHorizontalInputAxis()
	{
		float sign = 0;
		
		if(comandoHorizontal == 0)
		{
			if(horizontalInputAxis != 0)
			{
				// Decays toward zero at 3 per second without crossing it: 0.05 with deltaTime 0.02
				// would become -0.01, so it is set to 0.
				sign = horizontalInputAxis / Mathf.Abs(horizontalInputAxis);
				
				horizontalInputAxis = horizontalInputAxis - sign*sensibilidadInputAxis*Time.deltaTime;
				if(sign*horizontalInputAxis < 0)
					horizontalInputAxis = 0;
			}
		}
		else
		{
			if(horizontalInputAxis != 0)
			{
				sign = horizontalInputAxis / Mathf.Abs(horizontalInputAxis);
				// A command against the current sign resets the axis to zero before ramping, and
				// the result is clamped to magnitude 1.
				if(sign*comandoHorizontal < 0)
					horizontalInputAxis = 0;
			}
			
			horizontalInputAxis = horizontalInputAxis + comandoHorizontal*sensibilidadInputAxis*Time.deltaTime;
			if(horizontalInputAxis*comandoHorizontal > 1)
				horizontalInputAxis = 1*comandoHorizontal;
		}
	}
	
	public virtual void PensarAccion()
	{
		Vector3 acelAux = Vector2.zero;
		Vector3 velActual = nave.velocidad;
		Vector3 posActual = nave.transform.position;
		Vector3 posObjetivo = puntoDestinoTrayectoria;
		Vector3 desp = Vector3.zero;
		// Options 1 and 2 rotate the forward thrust about z by half of velocidadAngularMaxima
		// times the thinking interval, scaled by 57.3.
		float kBot = (Nave1.velocidadAngularMaxima * tiempoPensarAccion1) / 2;
		float menorDist = 1111;
		float t1 = 0;
		int selecAccion1 = 0;
		int caseAux = 0;
		int n = 0;
		float t2 = 0.0f;
		Vector3 velTest = Vector3.zero;
		float dT = Rp / Nave1.velocidadMaxima;
		float distTest = 0.0f;
		
		for(caseAux = 1; caseAux <= 4; caseAux++)
		{
			switch(caseAux)
			{
			case 1:
				acelAux = Quaternion.Euler(0, 0, -57.3f*kBot) * nave.transform.forward;
				acelAux = Nave1.aceleracionMagnitud*acelAux;
				break;
			case 2:
				acelAux = Quaternion.Euler(0, 0, 57.3f*kBot) * nave.transform.forward;
				acelAux = Nave1.aceleracionMagnitud*acelAux;
				break;
			case 3:
				acelAux = Nave1.aceleracionMagnitud * nave.transform.forward;
				break;
			case 4:
				acelAux = Vector2.zero;
				break;
			}
			
			dT = Rp / Nave1.velocidadMaxima;
			t2 = 0; //Tiempo desde el estado inicial
			n = 0;
			while(n < Nf) //Buscando puntos de control
			{
				// Samples are spaced so the ship moves about Rp between them: dT is Rp over the
				// current speed, and zero speed ends sampling for that option.
				t2 = t2 + dT;
				desp = posActual + t2*velActual + (0.5f*t2*t2)*acelAux;
				desp = desp - posObjetivo;
				distTest = desp.magnitude;
				
				velTest = velActual + t2*acelAux;
				if(velTest.magnitude > 0)
					dT = Rp / velTest.magnitude;
				else
					break;
				
				if(distTest < menorDist)
				{
					menorDist = distTest;
					t1 = t2;
					selecAccion1 = caseAux;
				}
				
				if(t2 > Tf)
					break;
				
				n++;
			}
		}
		
		switch(selecAccion1)
		{
		case 1:
			comandoHorizontal = -1; //Giro horario
			break;
		case 2:
			comandoHorizontal = 1;
			break;
		case 3:
			comandoHorizontal = 0;
			break;
		case 4:
			comandoHorizontal = 0;
			break;
		}
		
		if(controller.juegoIniciado)
		{
			// Thrust turns on only when some sampled point came within Rp of the target.
			if(menorDist <= Rp)
				nave.networkView.RPC("activarPropulsion", RPCMode.AllBuffered, new object [] {true});
			else
				nave.networkView.RPC("activarPropulsion", RPCMode.AllBuffered, new object [] {false});
			
			if(Time.time > timerInhibicionDisparo)
			{
				foreach(Nave1 naveEnemiga in nave.listaNavesEnemigas)
				{
					Vector3 dirAux = naveEnemiga.transform.position - nave.transform.position;
					
					//Lo siguiente es para manejar la detección de ángulos en positivo y negativo
					float ang = Vector3.Angle(dirAux, nave.transform.forward);
					// The z sign of the cross product gives the angle a sign. A ship within 5
					// degrees either way triggers one shot, and firing then waits 0.2 s.
					Vector3 cross = Vector3.Cross(dirAux, nave.transform.forward);
					if(cross.z < 0)
						ang = -ang;
					
					if(Mathf.Abs(ang) < 5)
					{
						nave.networkView.RPC("Disparar", RPCMode.AllBuffered);
						timerInhibicionDisparo = Time.time + tiempoInhibicionDisparo;
						break;
					}
				}
			}
		}
	}
}
