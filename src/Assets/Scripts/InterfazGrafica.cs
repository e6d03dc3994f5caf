/*
 * Draws a bottom-right bar with a logo and a fullscreen toggle icon, shown only while the mouse
 * has moved within the last three seconds. Update tracks mouse activity, recomputes scaleXY and
 * toggles fullscreen on a click. OnGUI uses the same scale and the same button rectangle to draw
 * the hovered or plain icons. The layout is in units of a 768-pixel-high screen, scaled by the
 * camera height.
 */
using UnityEngine;

public class BarraBotonesInf : MonoBehaviour
{
	private Camera Camara1;
	private Texture texLogoOn;
	private Texture texLogoOff;
	private Texture texMaxOn;
	private Texture texMaxOff;
	private Texture texRestaurarOn;
	private Texture texRestaurarOff;
	
	private bool mouseActivo;
	private float timerMouseInactivo;
	/// <summary>
	/// Seconds the mouse may stay still before the bar is hidden.
	/// </summary>
	private float tiempoMouseInactivo = 3f;
	
	private float scaleXY;
	
	void Start()
	{
		Camara1 = GameObject.Find("Main Camera").camera;
		texLogoOn = (Texture)Resources.Load("texLogoOn");
		texLogoOff = (Texture)Resources.Load("texLogoOff");
		texMaxOn = (Texture)Resources.Load("texMaxOn");
		texMaxOff = (Texture)Resources.Load("texMaxOff");
		texRestaurarOn = (Texture)Resources.Load("texRestaurarOn");
		texRestaurarOff = (Texture)Resources.Load("texRestaurarOff");
	}
	
	void Update()
	{
		// Scale against a 768-pixel-high layout. At 1080 pixels this is 1.40625, so the button's x
		// of 964 becomes about 1355.6.
		scaleXY = Camara1.pixelHeight / 768f;
		
		Rect rectBoton = new Rect();
		// Input.mousePosition counts y from the bottom, while GUI rectangles count from the top,
		// so y is flipped.
		Vector2 mousePosition = new Vector2(Input.mousePosition.x, Camara1.pixelHeight - Input.mousePosition.y);
		
		if (	Input.GetAxis("Mouse X") != 0
		 || Input.GetAxis("Mouse Y") != 0)
		{
			mouseActivo = true;
			// Any movement pushes the hide deadline three seconds past now.
			timerMouseInactivo = Time.time + tiempoMouseInactivo;
		}
		
		if (Time.time > timerMouseInactivo) mouseActivo = false;
		
		if (mouseActivo && Input.GetMouseButtonDown(0))
		{
			// This rectangle must match the one drawn in OnGUI so that the click lands on the
			// visible icon.
			rectBoton = new Rect(964 * scaleXY, 713 * scaleXY, 45 * scaleXY, 45 * scaleXY); // Maximizar
			if (rectBoton.Contains(mousePosition))
			{
				Screen.fullScreen = !Screen.fullScreen;
			}
		}
	}
	
	void OnGUI()
	{
		Texture iconoSeleccionado = null;
		Rect rectBoton = new Rect();
		Vector2 mousePosition = new Vector2(Input.mousePosition.x, Camara1.pixelHeight - Input.mousePosition.y);
		
		if (mouseActivo)
		{
			rectBoton = new Rect(907 * scaleXY, 710 * scaleXY, 55 * scaleXY, 49 * scaleXY);
			if (rectBoton.Contains(mousePosition)) iconoSeleccionado = texLogoOn;
			else iconoSeleccionado = texLogoOff;
			GUI.DrawTexture(rectBoton, iconoSeleccionado);
			
			rectBoton = new Rect(964 * scaleXY, 713 * scaleXY, 45 * scaleXY, 45 * scaleXY);
			if (rectBoton.Contains(mousePosition))
			{
				// In fullscreen the icon offers restore; otherwise it offers maximize.
				if (Screen.fullScreen) iconoSeleccionado = texRestaurarOn;
				else iconoSeleccionado = texMaxOn;
			}
			else
			{
				if (Screen.fullScreen) iconoSeleccionado = texRestaurarOff;
				else iconoSeleccionado = texMaxOff;
			}
			GUI.DrawTexture(rectBoton, iconoSeleccionado);
		}
		
	}

}
