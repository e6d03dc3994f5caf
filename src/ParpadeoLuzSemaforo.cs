/// <summary>
/// Blinks the attached light by toggling it every 0.4 seconds. The timer starts at zero, so the
/// first toggle happens on the first frame.
/// </summary>
[System.Serializable]
public class ParpadeoLuzSemaforo : UnityEngine.MonoBehaviour {
    private float timerParpadeo;
    private float tiempoParpadeo;
    public ParpadeoLuzSemaforo() => tiempoParpadeo = 0.4f;
    public virtual void Start() {
    }
    public virtual void Update() {
        if (!(UnityEngine.Time.time <= timerParpadeo)) {
            timerParpadeo = UnityEngine.Time.time + tiempoParpadeo;
            light.enabled = !light.enabled;
        }
    }
}
