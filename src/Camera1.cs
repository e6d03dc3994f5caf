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
            acercamiento = 190 - transform.position.z;
            acercandoCamara = true;
        }
    }
    public virtual void Update() {
        if (acercandoCamara) {
            acercamiento = UnityEngine.Mathf.Lerp(acercamiento, (float)(0), UnityEngine.Time.deltaTime * 0.7f);
            if (!(acercamiento >= 0.01f))
                acercandoCamara = false;
        }
        float a, b;
        UnityEngine.Vector3 f;
        float g;
        UnityEngine.Vector3 i;
        if (!(UnityEngine.Time.time <= timerShake)) {
            shaking = false;
            transform.position = posicionInicial + new UnityEngine.Vector3(x: (float)(0), y: -acercamiento * 0.1f, z: acercamiento);
            b = rotacionInicial.z;
            f = transform.eulerAngles;
            float r;
            f.z = r = b;
            UnityEngine.Vector3 v;
            transform.eulerAngles = v = f;
        }
        if (shaking) {
            a = (timerShake - UnityEngine.Time.time) / duracionShake;
            transform.position = posicionInicial + new UnityEngine.Vector3(x: UnityEngine.Random.value - 0.5f, y: UnityEngine.Random.value - 0.5f, z: UnityEngine.Random.value - 0.5f) * 2 * a;
            g = rotacionInicial.z + (UnityEngine.Random.value - 0.5f) * 4 * a;
            i = transform.eulerAngles;
            float w;
            i.z = w = g;
            UnityEngine.Vector3 x;
            transform.eulerAngles = x = i;
        }
    }
    public virtual void Shake() {
        timerShake = UnityEngine.Time.time + duracionShake;
        shaking = true;
    }
}
