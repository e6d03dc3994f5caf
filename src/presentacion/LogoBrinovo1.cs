/*
 * Draws a logo texture over the whole screen and slowly enlarges it past the edges as dz eases
 * toward 0.1.
 */
using System;
using UnityEngine;

[Serializable]
public class LogoBrinovo1 : MonoBehaviour
{
    public Texture logoBrinovo;
    private Camera camara;
    private float dz;

    public virtual void Start()
    {
        this.camara = GameObject.Find("Main Camera").camera;
    }

    public virtual void Update()
    {
        // A dz of 0.1 gives a rectangle from -10% to 110% of each screen dimension, 1.2 times the
        // screen size.
        this.dz = Mathf.Lerp(this.dz, 0.1f, Time.deltaTime * 0.1f);
    }

    public virtual void OnGUI()
    {
        GUI.DrawTexture(new Rect(0 - this.camara.pixelWidth * this.dz, 0 - this.camara.pixelHeight * this.dz, this.camara.pixelWidth * (1 + 2 * this.dz), this.camara.pixelHeight * (1 + 2 * this.dz)), this.logoBrinovo);
    }
}
