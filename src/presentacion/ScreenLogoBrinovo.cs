/*
 * Runs a fixed splash timeline against Time.time: a 1.5-second fade in at 0.5 s, a 0.3-second fade
 * out at 4.5 s, then loading the presentacion1 scene at 6.5 s.
 */
using System;
using UnityEngine;

[Serializable]
public class ScreenLogoBrinovo : MonoBehaviour
{
    public ScreenTransition1 ScrTrans1;
    private float tiempo1;
    private float tiempo2;
    private float tiempo3;

    public ScreenLogoBrinovo()
    {
        this.tiempo1 = 0.5f;
        this.tiempo2 = 4.5f;
        this.tiempo3 = 6.5f;
    }

    public virtual void Start()
    {
        this.ScrTrans1 = (ScreenTransition1) this.GetComponent(typeof(ScreenTransition1));
    }

    public virtual void Update()
    {
        if (!(Time.time <= this.tiempo1))
        {
            // Pushing the threshold a huge amount past any reachable time makes each step fire
            // once.
            this.tiempo1 += 11111111111111111L;
            this.ScrTrans1.FadeIn(1.5f);
        }
        if (!(Time.time <= this.tiempo2))
        {
            this.tiempo2 += 11111111111111111L;
            this.ScrTrans1.FadeOut(0.3f);
        }
        if (!(Time.time <= this.tiempo3))
        {
            this.tiempo3 += 11111111111111111L;
            Application.LoadLevel("presentacion1");
        }
    }
}
