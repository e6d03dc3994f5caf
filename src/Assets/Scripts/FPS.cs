/*
 * Measures the frame rate and draws an on-screen bar with the current graphics quality level,
 * buttons that raise or lower it, and the frame rate. Update refreshes the fps value once per
 * window, and OnGUI reads it.
 */
using UnityEngine;

public class FPS : MonoBehaviour {
	
	public int frameCount = 0;
	public float dt = 0.0f;
	public float fps = 0.0f;
	public float updateRate = 1.0f;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		frameCount++;
		dt += Time.deltaTime;
		// The window is 1/updateRate seconds. With updateRate 1, 62 frames over 1.02 s give fps ≈
		// 60.78.
		if (dt > 1.0f/updateRate)
		{
			fps = frameCount / dt ;
			frameCount = 0;
			// Subtracting the window, rather than zeroing dt, carries the leftover time (0.02 s
			// above) into the next window.
			dt -= 1.0f/updateRate;
		}
	}
	
	void OnGUI()
	{
		// GUI coordinates start at the top, so this puts the bar 40 pixels above the bottom of the
		// camera view.
		int PosInfe = (int)(Camera.main.pixelHeight - 40);
		
		GUI.Label(new Rect(20f, PosInfe, 200f, 25f), "Calidad de graficos: " + QualitySettings.GetQualityLevel());
		if (GUI.Button(new Rect(160f, PosInfe - 5, 100f, 29f), "Aumentar")) QualitySettings.IncreaseLevel(true);
    	if (GUI.Button(new Rect(270f, PosInfe - 5, 100f, 29f), "Disminuir")) QualitySettings.DecreaseLevel(true);
		
        GUI.Label(new Rect(400f, PosInfe, 80f, 25f), fps.ToString("f2") + " FPS");
    }
}
