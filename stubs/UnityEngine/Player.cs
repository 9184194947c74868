// Stand-in for the Unity player's frame loop (not part of Unity's API): it holds the scene, sends
// the messages (Awake, Start, Update, LateUpdate, OnDestroy, OnApplicationPause), runs Invoke and
// delayed Destroy in scaled time, feeds input to one frame and loads scenes through Build.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Player
	{
		public static string[] Scenes = new string[0];
		public static Action<string> Build;
		public static bool Quitting;

		static readonly List<GameObject> objetos = new List<GameObject>();
		static readonly List<((MonoBehaviour b, string metodo) x, float t)> invocaciones = new List<((MonoBehaviour, string), float)>();
		static readonly List<(GameObject x, float t)> retrasados = new List<(GameObject, float)>();
		static readonly List<GameObject> aDestruir = new List<GameObject>();
		static Touch? toque;
		static KeyCode? tecla;
		internal static string escenaPendiente;

		public static IEnumerable<GameObject> Objects => objetos;

		public static void Reset()
		{
			objetos.Clear(); invocaciones.Clear(); retrasados.Clear(); aDestruir.Clear();
			toque = null; tecla = null; escenaPendiente = null; Quitting = false;
			Time.timeScale = 1f;
			Input.toque = null; Input.tecla = null;
			PlayerPrefs.Load(null);
			Social.Active = null;
			Application.loadedLevel = 0; Application.loadedLevelName = null;
		}

		public static void Touch(TouchPhase phase, Vector2 position) => toque = new Touch { phase = phase, position = position };
		public static void Key(KeyCode key) => tecla = key;

		// Takes an object out of the scene: it is no longer found or updated, only cloned.
		public static void Prefab(GameObject go)
		{
			foreach (var g in Jerarquia(go)) objetos.Remove(g);
		}

		public static void Pause(bool pause)
		{
			foreach (var b in Activos()) Enviar(b, "OnApplicationPause", pause);
		}

		public static void Frame(float deltaTime)
		{
			Time.unscaledDeltaTime = deltaTime;
			Time.deltaTime = deltaTime * Time.timeScale;
			Input.toque = toque; Input.tecla = tecla;
			toque = null; tecla = null;
			foreach (var b in Activos().Where(b => !b.iniciado)) { b.iniciado = true; Enviar(b, "Start"); }
			foreach (var b in Activos()) Enviar(b, "Update");
			foreach (var (b, metodo) in Vencidos(invocaciones)) Enviar(b, metodo);
			aDestruir.AddRange(Vencidos(retrasados));
			foreach (var b in Activos()) Enviar(b, "LateUpdate");
			DestruirPendientes();
			if (escenaPendiente != null) Cargar();
			Input.toque = null; Input.tecla = null;
		}

		static void Cargar()
		{
			string nombre = escenaPendiente;
			escenaPendiente = null;
			aDestruir.AddRange(objetos.Where(g => g.transform.parent == null && !g.conservar));
			DestruirPendientes();
			Application.loadedLevel = Array.IndexOf(Scenes, nombre);
			Application.loadedLevelName = nombre;
			Build(nombre);
			DestruirPendientes();
		}

		static void DestruirPendientes()
		{
			var lista = aDestruir.Where(g => !g.destruido).SelectMany(Jerarquia).Distinct().ToList();
			aDestruir.Clear();
			foreach (var g in lista)
			{
				foreach (var b in g.componentes.OfType<MonoBehaviour>()) Enviar(b, "OnDestroy");
				g.destruido = true;
				objetos.Remove(g);
				g.transform.parent?.hijos.Remove(g.transform);
			}
			invocaciones.RemoveAll(i => i.x.b.gameObject.destruido);
			retrasados.RemoveAll(r => r.x.destruido);
		}

		internal static void Destruir(Object obj, float t)
		{
			if (t > 0) retrasados.Add(((GameObject)obj, t));
			else aDestruir.Add((GameObject)obj);
		}

		internal static void Programar(MonoBehaviour b, string metodo, float t)
		{
			if (Metodo(b, metodo, 0) == null)
				Console.Error.WriteLine($"Trying to Invoke method: {b.GetType().Name}.{metodo} couldn't be called.");
			else
				invocaciones.Add(((b, metodo), t));
		}

		internal static void Cancelar(MonoBehaviour b) => invocaciones.RemoveAll(i => i.x.b == b);

		// Counts scaled time down and takes out what is due, so that what a due call schedules waits a frame.
		static List<T> Vencidos<T>(List<(T x, float t)> lista)
		{
			var vencidos = new List<T>();
			for (int i = 0; i < lista.Count; i++)
			{
				lista[i] = (lista[i].x, lista[i].t - Time.deltaTime);
				if (lista[i].t <= 0) { vencidos.Add(lista[i].x); lista.RemoveAt(i--); }
			}
			return vencidos;
		}

		internal static void Agregar(GameObject g) => objetos.Add(g);

		// The scene's active objects, as Find and the tag searches see them.
		internal static IEnumerable<GameObject> Escena() => objetos.Where(g => g.activeInHierarchy).ToList();

		internal static IEnumerable<GameObject> Jerarquia(GameObject g) =>
			new[] { g }.Concat(g.transform.hijos.SelectMany(h => Jerarquia(h.gameObject)));

		static List<MonoBehaviour> Activos() =>
			Escena().SelectMany(g => g.componentes.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();

		static MethodInfo Metodo(MonoBehaviour b, string nombre, int parametros) =>
			b.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.FirstOrDefault(m => m.Name == nombre && m.GetParameters().Length == parametros);

		// Sends a message by name, public or not; an exception is written as one line and the frame goes on.
		internal static void Enviar(MonoBehaviour b, string nombre, params object[] args)
		{
			var m = Metodo(b, nombre, args.Length);
			if (m == null || b.gameObject.destruido) return;
			try { m.Invoke(b, args); }
			catch (TargetInvocationException e)
			{
				Console.Error.WriteLine($"{e.InnerException.GetType().Name} in {b.GetType().Name}.{nombre}: {e.InnerException.Message}");
			}
		}
	}
}
