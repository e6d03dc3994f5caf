// Stand-in for the Unity engine (UnityEngine): the frame loop, scenes, messages, time, input and the host's controls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	// What the host (the program that plays the engine's part) drives: scenes, frames and input.
	public static class Engine
	{
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		public static string Level { get; private set; }
		public static readonly List<string> Texts = new List<string>();
		public static readonly List<string> Textures = new List<string>();
		public static readonly List<string> Errors = new List<string>();
		public static Action StepDone;

		internal static readonly List<GameObject> objetos = new List<GameObject>();
		internal static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
		internal static readonly List<Action> pendientes = new List<Action>();
		static readonly HashSet<Object> porDestruir = new HashSet<Object>();
		static HashSet<(SphereCollider, SphereCollider)> solapes = new HashSet<(SphereCollider, SphereCollider)>();
		static readonly Dictionary<(Type, string), MethodInfo[]> metodos = new Dictionary<(Type, string), MethodInfo[]>();
		internal static string nivelPendiente;
		static int construyendo;

		public static void Start(string firstScene)
		{
			objetos.Clear();
			scripts.Clear();
			pendientes.Clear();
			porDestruir.Clear();
			solapes.Clear();
			Errors.Clear();
			Time.time = 0;
			// Random restarts from seed 1 on every Start, so runs repeat exactly, unlike Unity,
			// which seeds differently on each run.
			Random.generador = new System.Random(1);
			Network.Reiniciar();
			PlayerPrefs.datos = null;
			QualitySettings.nivel = 3;
			Screen.fullScreen = false;
			Input.Reiniciar();
			Cargar(firstScene);
		}

		public static void Prefab(GameObject root) => root.prefab = true;

		// One fixed step: messages due, Start of new scripts, Update, triggers, OnGUI, destroys, a pending level load.
		public static void Step()
		{
			// deltaTime is a fixed 1/60 s and time advances by it each step, unlike Unity, where
			// both follow real frame times.
			Time.deltaTime = 1 / 60f;
			Time.time += Time.deltaTime;
			List<Action> due = pendientes.ToList();
			pendientes.Clear();
			foreach (Action a in due) a();
			foreach (MonoBehaviour m in Vivos().ToList())
				if (!m.iniciado && Vivo(m))
				{
					m.iniciado = true;
					Invocar(m, "Start");
				}
			foreach (MonoBehaviour m in Vivos().Where(m => m.iniciado).ToList())
				if (Vivo(m)) Invocar(m, "Update");
			Triggers();
			Texts.Clear();
			Textures.Clear();
			Event.current = Input.evento;
			foreach (MonoBehaviour m in Vivos().Where(m => m.iniciado).ToList())
				if (Vivo(m))
				{
					GUI.Reiniciar();
					Invocar(m, "OnGUI");
				}
			foreach (Object o in porDestruir.ToList()) Quitar(o);
			porDestruir.Clear();
			if (nivelPendiente != null)
			{
				string n = nivelPendiente;
				nivelPendiente = null;
				Cargar(n);
			}
			Input.Limpiar();
			StepDone?.Invoke();
		}

		public static void Wait(float seconds)
		{
			for (float t = 0; t < seconds - 1e-4f; t += 1 / 60f) Step();
		}

		public static void Click(float x, float y)
		{
			Input.mousePosition = new Vector3(x, Screen.height - y, 0);
			Input.clic = true;
			Input.evento = new Event { type = EventType.MouseDown, mousePosition = new Vector2(x, y) };
			Step();
			Step();
		}

		public static void Move(float x, float y)
		{
			Vector3 antes = Input.mousePosition;
			Input.mousePosition = new Vector3(x, Screen.height - y, 0);
			Input.delta = new Vector2(Input.mousePosition.x - antes.x, Input.mousePosition.y - antes.y);
			Step();
		}

		public static void Key(string key)
		{
			Press(key);
			Release(key);
		}

		public static void Hold(string key, float seconds)
		{
			Press(key);
			Wait(seconds - 1 / 60f);
			Release(key);
		}

		public static void Write(string text)
		{
			Input.tecleado = text;
			Step();
		}

		static void Press(string key)
		{
			Input.abajo.Add(key);
			Input.sostenidas.Add(key);
			Input.evento = new Event { type = EventType.KeyDown, keyCode = Input.Codigo(key) };
			Step();
		}

		static void Release(string key)
		{
			Input.sostenidas.Remove(key);
			Input.arriba.Add(key);
			Step();
		}

		static void Cargar(string nivel)
		{
			foreach (GameObject g in objetos.ToList())
				if (!g.destruido && !g.transform.raiz.gameObject.conservar) Quitar(g);
			Level = nivel;
			construyendo++;
			try { Scenes[nivel](); }
			finally { construyendo--; }
			foreach (GameObject g in objetos.ToList())
				if (g.transform.parent == null) Despertar(g);
		}

		internal static IEnumerable<GameObject> Activos() => objetos.Where(g => g.enEscena && g.activeInHierarchy);

		static IEnumerable<MonoBehaviour> Vivos() => scripts.Where(Vivo);

		static bool Vivo(MonoBehaviour m) => !m.destruido && m.enabled && m.go.enEscena && m.go.activeInHierarchy;

		internal static void Despertar(GameObject g)
		{
			if (construyendo > 0 || !g.enEscena || !g.activeInHierarchy) return;
			foreach (MonoBehaviour m in g.componentes.OfType<MonoBehaviour>().ToList())
				if (!m.despierto)
				{
					m.despierto = true;
					Invocar(m, "Awake");
				}
			foreach (Transform h in g.transform.hijos.ToList()) Despertar(h.gameObject);
		}

		internal static void Destruir(Object o) => porDestruir.Add(o);

		static void Quitar(Object o)
		{
			if (o is Component c)
			{
				c.destruido = true;
				c.go.componentes.Remove(c);
				if (c is MonoBehaviour m) scripts.Remove(m);
				return;
			}
			GameObject g = (GameObject)o;
			foreach (Transform h in g.transform.hijos.ToList()) Quitar(h.gameObject);
			g.destruido = true;
			g.transform.parent?.hijos.Remove(g.transform);
			objetos.Remove(g);
			foreach (Component k in g.componentes)
			{
				k.destruido = true;
				if (k is MonoBehaviour m) scripts.Remove(m);
			}
		}

		static void Triggers()
		{
			List<SphereCollider> cols = Activos().SelectMany(g => g.componentes.OfType<SphereCollider>()).Where(c => c.enabled).ToList();
			var ahora = new HashSet<(SphereCollider, SphereCollider)>();
			for (int i = 0; i < cols.Count; i++)
				for (int j = i + 1; j < cols.Count; j++)
				{
					SphereCollider a = cols[i], b = cols[j];
					// Any two enabled sphere colliders whose centres are closer than the sum of
					// their radii get OnTriggerEnter once per new overlap. There is no isTrigger
					// or Rigidbody requirement, no scaling of the radius and no OnTriggerStay or
					// OnTriggerExit, unlike Unity.
					if ((a.transform.position - b.transform.position).magnitude >= a.radius + b.radius) continue;
					ahora.Add((a, b));
					if (solapes.Contains((a, b))) continue;
					Enviar(a.go, "OnTriggerEnter", new object[] { b });
					Enviar(b.go, "OnTriggerEnter", new object[] { a });
				}
			solapes = ahora;
		}

		// Sends a message to every script of the object; a receiver with no parameters is called without the arguments.
		internal static void Enviar(GameObject g, string nombre, object[] args)
		{
			foreach (MonoBehaviour m in g.componentes.OfType<MonoBehaviour>().ToList()) Invocar(m, nombre, args);
		}

		// Sends a message to every script in the running scene.
		internal static void Difundir(string nombre, params object[] args)
		{
			foreach (MonoBehaviour m in Vivos().ToList()) Invocar(m, nombre, args);
		}

		static void Invocar(MonoBehaviour m, string nombre, params object[] args)
		{
			MethodInfo[] candidatos = Metodos(m.GetType(), nombre);
			MethodInfo metodo = candidatos.FirstOrDefault(x => x.GetParameters().Length == args.Length)
				?? candidatos.FirstOrDefault(x => x.GetParameters().Length == 0);
			if (metodo == null) return;
			try { metodo.Invoke(m, metodo.GetParameters().Length == 0 ? null : args); }
			catch (Exception e)
			{
				while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
				string texto = "Exception in " + m.GetType().Name + "." + nombre + ": " + e.GetType().Name + ": " + e.Message;
				Errors.Add(texto);
				Console.WriteLine(texto);
			}
		}

		static MethodInfo[] Metodos(Type t, string nombre)
		{
			if (!metodos.TryGetValue((t, nombre), out MethodInfo[] r))
			{
				var lista = new List<MethodInfo>();
				for (Type b = t; b != null && b != typeof(MonoBehaviour); b = b.BaseType)
					lista.AddRange(b.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(x => x.Name == nombre));
				metodos[(t, nombre)] = r = lista.ToArray();
			}
			return r;
		}

		// Instantiate: the whole hierarchy, the scripts' public fields, references inside the clone pointed at the clone.
		internal static Object Clonar(Object original, Vector3? posicion, Quaternion? rotacion)
		{
			GameObject fuente = original as GameObject ?? ((Component)original).gameObject;
			var mapa = new Dictionary<Object, Object>();
			construyendo++;
			GameObject clon;
			try
			{
				clon = Copiar(fuente, mapa, null);
				clon.name = fuente.name + "(Clone)";
				foreach (KeyValuePair<Object, Object> par in mapa)
					if (par.Key is Component c && !(c is Transform)) CopiarCampos(c, (Component)par.Value, mapa);
				clon.transform.position = posicion ?? fuente.transform.position;
				clon.transform.rotation = rotacion ?? fuente.transform.rotation;
			}
			finally { construyendo--; }
			Despertar(clon);
			return mapa[original];
		}

		static GameObject Copiar(GameObject g, Dictionary<Object, Object> mapa, Transform padre)
		{
			var c = new GameObject(g.name) { tag = g.tag, activo = g.activo };
			mapa[g] = c;
			mapa[g.transform] = c.transform;
			if (padre != null) c.transform.parent = padre;
			c.transform.posicionLocal = g.transform.posicionLocal;
			c.transform.rotacionLocal = g.transform.rotacionLocal;
			foreach (Component k in g.componentes.Skip(1))
			{
				Component n = c.Agregar((Component)Activator.CreateInstance(k.GetType(), true));
				if (n is MonoBehaviour m) scripts.Add(m);
				mapa[k] = n;
			}
			foreach (Transform h in g.transform.hijos) Copiar(h.gameObject, mapa, c.transform);
			return c;
		}

		static void CopiarCampos(Component desde, Component hacia, Dictionary<Object, Object> mapa)
		{
			var campos = new List<FieldInfo>();
			if (desde is MonoBehaviour)
				campos.AddRange(desde.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public));
			else
				for (Type t = desde.GetType(); t != typeof(Component); t = t.BaseType)
					campos.AddRange(t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly));
			foreach (FieldInfo f in campos) f.SetValue(hacia, Mapear(f.GetValue(desde), mapa));
		}

		static object Mapear(object v, Dictionary<Object, Object> mapa)
		{
			if (v is Object o) return mapa.TryGetValue(o, out Object m) ? m : o;
			if (v is System.Array a)
			{
				var b = (System.Array)a.Clone();
				for (int i = 0; i < b.Length; i++) b.SetValue(Mapear(a.GetValue(i), mapa), i);
				return b;
			}
			return v;
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public static class Application
	{
		public static void LoadLevel(string name) => Engine.nivelPendiente = name;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Resources
	{
		/// <summary>
		/// Returns a new Texture named after the path for any path and any asset type, unlike
		/// Unity, which returns null when nothing is found.
		/// </summary>
		public static Object Load(string path) => new Texture { name = path };
	}

	public static class Screen
	{
		public static bool fullScreen;
		internal const float width = 1024, height = 768;
	}

	public static class QualitySettings
	{
		internal static int nivel = 3;
		/// <summary>
		/// The names are a fixed list of six, and the level starts at 3 ("Good"), unlike Unity,
		/// where the levels come from project settings.
		/// </summary>
		public static string[] names => new[] { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" };
		public static int GetQualityLevel() => nivel;
		public static void SetQualityLevel(int index) => nivel = Math.Clamp(index, 0, names.Length - 1);
		public static void IncreaseLevel(bool applyExpensiveChanges) => SetQualityLevel(nivel + 1);
		public static void DecreaseLevel(bool applyExpensiveChanges) => SetQualityLevel(nivel - 1);
	}

	public enum KeyCode { None, Return, Space }

	public enum EventType { Repaint, KeyDown, MouseDown }

	public class Event
	{
		public static Event current;
		public EventType type = EventType.Repaint;
		public KeyCode keyCode;
		internal Vector2 mousePosition;
	}

	public static class Input
	{
		internal static readonly HashSet<string> abajo = new HashSet<string>(), arriba = new HashSet<string>(), sostenidas = new HashSet<string>();
		internal static bool clic;
		internal static Vector2 delta;
		internal static string tecleado = "";
		internal static Event evento = new Event();
		public static Vector3 mousePosition { get; internal set; }

		internal static KeyCode Codigo(string key) => Enum.TryParse(key, true, out KeyCode k) ? k : KeyCode.None;
		static string Nombre(KeyCode k) => k.ToString().ToLowerInvariant();

		/// <summary>
		/// An unknown key name simply gives false, unlike Unity, which throws ArgumentException.
		/// </summary>
		public static bool GetKeyDown(string name) => abajo.Contains(name);
		/// <summary>
		/// The KeyCode is compared by its lower-case name, so KeyCode.Return matches only the host
		/// command "key return". Names outside the three enum members map to None.
		/// </summary>
		public static bool GetKeyDown(KeyCode key) => abajo.Contains(Nombre(key));
		public static bool GetKeyUp(string name) => arriba.Contains(name);
		public static bool GetMouseButtonDown(int button) => button == 0 && clic;

		public static float GetAxis(string axisName)
		{
			switch (axisName)
			{
				// The value is exactly -1, 0 or 1 from the held "left" and "right" keys, with no
				// smoothing, unlike Unity's eased axis.
				case "Horizontal": return (sostenidas.Contains("right") ? 1 : 0) - (sostenidas.Contains("left") ? 1 : 0);
				case "Mouse X": return delta.x;
				case "Mouse Y": return delta.y;
			}
			return 0;
		}

		internal static void Limpiar()
		{
			abajo.Clear();
			arriba.Clear();
			clic = false;
			delta = Vector2.zero;
			tecleado = "";
			evento = new Event();
		}

		internal static void Reiniciar()
		{
			Limpiar();
			sostenidas.Clear();
			mousePosition = Vector3.zero;
		}
	}
}
