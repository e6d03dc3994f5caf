/// <summary>
/// Moves the camera in from a pulled-back spot to where it was placed at start, and shakes it on
/// request. Start records the placed position and z rotation. Update applies the approach offset on
/// every frame that has no shake running. During a shake it replaces the position with random
/// jitter around the placed position, fading out over duracionShake seconds. Shake only sets a
/// deadline and the flag, so calling it again restarts a full-strength shake.
/// </summary>
[System.Serializable]
public class Camera1 : UnityEngine.MonoBehaviour {
    private float timerShake;
    private bool shaking;
    private UnityEngine.Vector3 posicionInicial;
    private UnityEngine.Vector3 rotacionInicial;
    private float duracionShake;
    public bool acercarAlInicio;
    private bool acercandoCamara;
    private float acercamiento;
    public Camera1() => duracionShake = 1;
    public virtual void Start() {
        posicionInicial = new UnityEngine.Vector3(transform.position.x, transform.position.y, transform.position.z);
        rotacionInicial = new UnityEngine.Vector3(transform.eulerAngles.x, transform.eulerAngles.y, transform.eulerAngles.z);
        shaking = false;
        if (acercarAlInicio) {
            // The camera starts at z = 190. For example, a camera placed at z = -10 gives an
            // offset of 200 and a starting y offset of -20.
            acercamiento = 190 - transform.position.z;
            acercandoCamara = true;
        }
    }
    public virtual void Update() {
        if (acercandoCamara) {
            // Each frame removes a fraction of the remaining gap, 0.7 × deltaTime of it. The
            // approach stops once the gap falls below 0.01.
            acercamiento = UnityEngine.Mathf.Lerp(acercamiento, 0, UnityEngine.Time.deltaTime * 0.7f);
            if (!(acercamiento >= 0.01f))
                acercandoCamara = false;
        }
        float intensidadShake;
        UnityEngine.Vector3 angulos;
        // Outside a shake the position is rewritten every frame, and this is what animates the
        // approach. The z angle is reset so no shake roll is left behind.
        if (!(UnityEngine.Time.time <= timerShake)) {
            shaking = false;
            transform.position = posicionInicial + new UnityEngine.Vector3(0, -acercamiento * 0.1f, acercamiento);
            angulos = transform.eulerAngles;
            angulos.z = rotacionInicial.z;
            transform.eulerAngles = angulos;
        }
        if (shaking) {
            // Falls linearly from 1 at Shake() to 0 at the deadline. With a duration of 1, half a
            // second in gives 0.5: jitter of up to ±0.5 units per axis and ±1 degree of roll. The
            // approach offset is not applied here.
            intensidadShake = (timerShake - UnityEngine.Time.time) / duracionShake;
            transform.position = posicionInicial + new UnityEngine.Vector3(UnityEngine.Random.value - 0.5f, UnityEngine.Random.value - 0.5f, UnityEngine.Random.value - 0.5f) * 2 * intensidadShake;
            angulos = transform.eulerAngles;
            angulos.z = rotacionInicial.z + (UnityEngine.Random.value - 0.5f) * 4 * intensidadShake;
            transform.eulerAngles = angulos;
        }
    }
    public virtual void Shake() {
        timerShake = UnityEngine.Time.time + duracionShake;
        shaking = true;
    }
}
