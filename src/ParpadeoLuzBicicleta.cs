/// <summary>
/// Blinks the object's renderer by toggling it every half second. The timer starts at zero, so the
/// first toggle happens on the first frame.
/// </summary>
[System.Serializable]
public class ParpadeoLuzBicicleta : UnityEngine.MonoBehaviour {
    private float timerParpadeo;
    private float tiempoParpadeo;
    public ParpadeoLuzBicicleta() => tiempoParpadeo = 0.5f;
    public virtual void Start() {
    }
    public virtual void Update() {
        if (!(UnityEngine.Time.time <= timerParpadeo)) {
            timerParpadeo = UnityEngine.Time.time + tiempoParpadeo;
            renderer.enabled = !renderer.enabled;
        }
    }
}
