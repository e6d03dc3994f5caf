/*
 * Shows a countdown in the center of the screen once IniciarCuenta is called. Each image fades out
 * and grows over its second, and a sound plays at each new non-zero step. Update advances the
 * timer and works out the image index, alpha and scale, and OnGUI only draws from those values.
 */
using System;
using UnityEngine;

[Serializable]
public class pantallaJuego1CuentaRegresiva : MonoBehaviour
{
    private Camera Camara1;
    private AudioController1 ac1;
    public Texture[] texCuenta;
    public bool cuentaIniciada;
    private float tiempoCuenta;
    private int iTex;
    private int iTexPrev;
    private float alphaTex;
    private float scaleTex;
    private float scaleXY;

    public virtual void Start()
    {
        this.Camara1 = GameObject.Find("Main Camera").camera;
        this.ac1 = (AudioController1) GameObject.FindGameObjectWithTag("AudioController").GetComponent(typeof(AudioController1));
    }

    public virtual void Update()
    {
        this.scaleXY = this.Camara1.pixelHeight / 768f;
        if (this.cuentaIniciada)
        {
            this.tiempoCuenta -= Time.deltaTime;
            if (this.tiempoCuenta < 0)
            {
                this.tiempoCuenta = 0;
                this.cuentaIniciada = false;
            }
            this.iTex = (int) Mathf.Floor(this.tiempoCuenta);
            this.alphaTex = this.tiempoCuenta - Mathf.Floor(this.tiempoCuenta);
            // As alpha drops from 0.99 to 0, the scale rises from about 1.05 to 1.3.
            this.scaleTex = 0.8f + 0.5f / (1 + this.alphaTex);
            // Starting from 3.99 with iTexPrev at 0, the sound plays at steps 3, 2 and 1, but not
            // when index 0 appears.
            if (this.iTex != this.iTexPrev && this.iTex != 0)
            {
                this.ac1.PlayFX(2);
            }
            this.iTexPrev = this.iTex;
        }
    }

    public virtual void OnGUI()
    {
        float alto = 0;
        float ancho = 0;
        if (this.cuentaIniciada)
        {
            // Index 0 is drawn at 244 by 118 reference pixels and the others at 111 square,
            // centered on 512, 384 of a 1024 by 768 layout.
            if (this.iTex == 0)
            {
                alto = 118;
                ancho = 244;
            }
            else
            {
                alto = 111;
                ancho = 111;
            }
            Color color = GUI.color;
            color.a = this.alphaTex;
            GUI.color = color;
            GUI.DrawTexture(new Rect((512 - ancho / 2 * this.scaleTex) * this.scaleXY, (384 - alto / 2 * this.scaleTex) * this.scaleXY, ancho * this.scaleXY * this.scaleTex, alto * this.scaleXY * this.scaleTex), this.texCuenta[this.iTex]);
            color = GUI.color;
            // Alpha is restored so that GUI drawn later in this pass is not faded.
            color.a = 1;
            GUI.color = color;
        }
    }

    public virtual void IniciarCuenta()
    {
        this.tiempoCuenta = 3.99f;
        this.cuentaIniciada = true;
    }
}
