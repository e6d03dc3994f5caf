// Stand-in for the Unity engine (UnityEngine): objects, components, the transform hierarchy, scripts and Instantiate.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string nombre = "";
		internal bool destruido;
		public virtual string name { get => nombre; set => nombre = value; }

		public static Object Instantiate(Object original) => Engine.Clonar(original, null, null);
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Engine.Clonar(original, position, rotation);
		public static void Destroy(Object obj) => Engine.Destruir(obj);
		public static void DontDestroyOnLoad(Object target) => ((target as Component)?.gameObject ?? (GameObject)target).transform.raiz.gameObject.conservar = true;
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> componentes = new List<Component>();
		internal bool activo = true, conservar, prefab;
		public string tag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			Agregar(new Transform());
			Engine.objetos.Add(this);
		}

		public Transform transform => (Transform)componentes[0];
		public bool activeSelf => activo;
		internal bool activeInHierarchy => activo && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		internal bool enEscena => !destruido && !transform.raiz.gameObject.prefab;

		public void SetActive(bool value)
		{
			// Deactivating here only clears the flag. Unity also calls OnDisable on the object's
			// enabled scripts, which this method does not do.
			activo = value;
			if (value) Engine.Despertar(this);
		}

		public Camera camera => (Camera)GetComponent(typeof(Camera));
		public NetworkView networkView => (NetworkView)GetComponent(typeof(NetworkView));

		public Component GetComponent(Type type) => componentes.FirstOrDefault(c => type.IsInstanceOfType(c));
		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			Component c = Agregar((Component)Activator.CreateInstance(type, true));
			foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public))
				if ((f.FieldType == typeof(GUIStyle) || f.FieldType == typeof(Gradient)) && f.GetValue(c) == null)
					f.SetValue(c, Activator.CreateInstance(f.FieldType));
			if (c is MonoBehaviour m) Engine.scripts.Add(m);
			Engine.Despertar(this);
			return c;
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		internal Component Agregar(Component c)
		{
			c.go = this;
			componentes.Add(c);
			return c;
		}

		public void SendMessage(string methodName, object value) => Engine.Enviar(this, methodName, new[] { value });

		public static GameObject Find(string name) => Engine.Activos().FirstOrDefault(g => g.name == name);
		/// <summary>
		/// A tag that no active object carries gives null here. Unity throws when the tag is not
		/// defined in its tag list, and this stub keeps no such list.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) => Engine.Activos().FirstOrDefault(g => g.tag == tag);
		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Activos().Where(g => g.tag == tag).ToArray();
	}

	public class Component : Object
	{
		internal GameObject go;
		public GameObject gameObject => go;
		public Transform transform => go.transform;
		public override string name { get => go.name; set => go.name = value; }
		public string tag => go.tag;
		public Camera camera => go.camera;
		public NetworkView networkView => go.networkView;
		public Light light => (Light)GetComponent(typeof(Light));
		public Renderer renderer => (Renderer)GetComponent(typeof(Renderer));
		public ParticleSystem particleSystem => (ParticleSystem)GetComponent(typeof(ParticleSystem));
		public Component GetComponent(Type type) => go.GetComponent(type);
		public T GetComponent<T>() where T : Component => go.GetComponent<T>();
		public void SendMessage(string methodName, object value) => go.SendMessage(methodName, value);
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool despierto, iniciado;
	}

	public enum Space { World, Self }

	public sealed class Transform : Component
	{
		internal Vector3 posicionLocal;
		internal Quaternion rotacionLocal = Quaternion.identity;
		Transform padre;
		internal readonly List<Transform> hijos = new List<Transform>();

		internal Transform raiz => padre == null ? this : padre.raiz;

		public Transform parent
		{
			get => padre;
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				padre?.hijos.Remove(this);
				padre = value;
				padre?.hijos.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Vector3 position
		{
			// Only the parent's position and rotation are combined here. The stub has no scale,
			// while Unity also applies each parent's scale.
			get => padre == null ? posicionLocal : padre.position + padre.rotation * posicionLocal;
			set => posicionLocal = padre == null ? value : padre.rotation.Inverse() * (value - padre.position);
		}

		public Quaternion rotation
		{
			get => padre == null ? rotacionLocal : padre.rotation * rotacionLocal;
			set => rotacionLocal = padre == null ? value : padre.rotation.Inverse() * value;
		}

		public Vector3 eulerAngles
		{
			get => rotation.eulerAngles;
			set => rotation = Quaternion.Euler(value);
		}

		public Vector3 forward => rotation * new Vector3(0, 0, 1);

		public void Rotate(Vector3 eulerAngles) => Rotate(eulerAngles, Space.Self);
		public void Rotate(Vector3 eulerAngles, Space relativeTo) => rotation = relativeTo == Space.World ? Quaternion.Euler(eulerAngles) * rotation : rotation * Quaternion.Euler(eulerAngles);
		public void RotateAroundLocal(Vector3 axis, float angle) => rotacionLocal = rotacionLocal * Quaternion.AngleAxis(angle * Mathf.Rad2Deg, axis);
		public void Translate(Vector3 translation) => Translate(translation, Space.Self);
		public void Translate(Vector3 translation, Space relativeTo) => position += relativeTo == Space.World ? translation : rotation * translation;

		public Transform Find(string name)
		{
			Transform t = this;
			foreach (string parte in name.Split('/'))
				if ((t = t?.hijos.FirstOrDefault(h => h.name == parte)) == null) return null;
			return t;
		}
	}
}
