/// <summary>
/// One weighted entry for random picks: a type key, a relative weight and a display label.
/// </summary>
[System.Serializable]
public struct ItemPonderado {
    public string tipo;
    public float ponderacion;
    public string descripcion;
}
