/// <summary>
/// Spins the object about its local z axis at 1600 degrees per second, scaled by frame time.
/// </summary>
[System.Serializable]
public class PantallaBicicletasRotarRuedaAuto1 : UnityEngine.MonoBehaviour {
    public virtual void Start() {
    }
    public virtual void Update() => transform.Rotate(new UnityEngine.Vector3(0, 0, 1600) * UnityEngine.Time.deltaTime);
}
