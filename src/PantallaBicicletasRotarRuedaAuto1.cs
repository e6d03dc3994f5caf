[System.Serializable]
public class PantallaBicicletasRotarRuedaAuto1 : UnityEngine.MonoBehaviour {
    public PantallaBicicletasRotarRuedaAuto1() {
    }
    public virtual void Start() {
    }
    public virtual void Update() => transform.Rotate(new UnityEngine.Vector3(x: (float)(0), y: (float)(0), z: (float)(1600)) * UnityEngine.Time.deltaTime);
}
