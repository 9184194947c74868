// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform): only the members that the game's scripts call. Not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string nombre;
		public virtual string name { get => nombre; set => nombre = value; }

		public static void Destroy(Object obj) => Player.Destruir(obj, 0f);
		public static void Destroy(Object obj, float t) => Player.Destruir(obj, t);
		public static void DontDestroyOnLoad(Object target) => Raiz(target).conservar = true;
		public static Object[] FindObjectsOfType(Type type) =>
			Player.Escena().SelectMany(g => g.componentes).Where(type.IsInstanceOfType).ToArray();

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			var mapa = new Dictionary<object, object>();
			GameObject fuente = original as GameObject ?? ((Component)(object)original).gameObject;
			GameObject copia = Clonar(fuente, null, mapa);
			copia.name = fuente.name + "(Clone)";
			foreach (var c in mapa.Values.OfType<Component>())
				for (var t = c.GetType(); t != typeof(Object); t = t.BaseType)
					foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (!f.FieldType.IsValueType && f.GetValue(c) is object v && mapa.TryGetValue(v, out var nuevo))
							f.SetValue(c, nuevo);
			copia.transform.position = position;
			copia.transform.localRotation = rotation;
			foreach (var g in Player.Jerarquia(copia))
				if (g.activeInHierarchy)
					foreach (var b in g.componentes.OfType<MonoBehaviour>().ToList()) Player.Enviar(b, "Awake");
			return (T)mapa[original];
		}

		static GameObject Clonar(GameObject g, Transform padre, Dictionary<object, object> mapa)
		{
			var c = new GameObject(g.name) { tag = g.tag, activo = g.activo };
			c.transform.padre = padre;
			padre?.hijos.Add(c.transform);
			c.transform.localPosition = g.transform.localPosition;
			c.transform.localRotation = g.transform.localRotation;
			c.transform.localScale = g.transform.localScale;
			mapa[g] = c;
			mapa[g.transform] = c.transform;
			foreach (var comp in g.componentes.Where(k => !(k is Transform)))
			{
				var k = (Component)comp.MemberwiseClone();
				k.gameObject = c;
				k.AlClonar();
				c.componentes.Add(k);
				mapa[comp] = k;
			}
			foreach (var h in g.transform.hijos.ToList()) Clonar(h.gameObject, c.transform, mapa);
			return c;
		}

		static GameObject Raiz(Object o)
		{
			var t = (o as GameObject ?? ((Component)o).gameObject).transform;
			while (t.parent != null) t = t.parent;
			return t.gameObject;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		internal virtual void AlClonar() { }
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field here, so changing it calls no OnEnable or OnDisable, unlike Unity's
		/// enabled property.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool iniciado;

		public void Invoke(string methodName, float time) => Player.Programar(this, methodName, time);
		public void CancelInvoke() => Player.Cancelar(this);
		public static void print(object message) => Console.WriteLine(message);
	}

	public class GameObject : Object
	{
		internal readonly List<Component> componentes = new List<Component>();
		internal bool activo = true, conservar, destruido;
		public string tag = "Untagged";
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			componentes.Add(transform);
			Player.Agregar(this);
		}

		public bool activeSelf => activo;
		public bool activeInHierarchy => activo && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		/// <summary>
		/// Only sets the flag: no Awake, OnEnable or OnDisable runs, unlike Unity's SetActive.
		/// </summary>
		public void SetActive(bool value) => activo = value;

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			componentes.Add(c);
			if (c is MonoBehaviour b && activeInHierarchy && Player.Escena().Contains(this)) Player.Enviar(b, "Awake");
			return c;
		}

		public T GetComponent<T>() where T : Component => componentes.OfType<T>().FirstOrDefault();

		// Calls the named method on every MonoBehaviour of the object, as a UI button's message does.
		public void SendMessage(string methodName)
		{
			foreach (var b in componentes.OfType<MonoBehaviour>().ToList()) Player.Enviar(b, methodName);
		}

		public static GameObject Find(string name) => Player.Escena().FirstOrDefault(g => g.name == name);
		public static GameObject[] FindGameObjectsWithTag(string tag) => Player.Escena().Where(g => g.tag == tag).ToArray();
		public static GameObject FindWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
		public static GameObject FindGameObjectWithTag(string tag) => FindWithTag(tag);
	}

	public class Transform : Component
	{
		internal Transform padre;
		internal readonly List<Transform> hijos = new List<Transform>();
		Quaternion rotacionLocal = Quaternion.identity;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Quaternion localRotation
		{
			get => rotacionLocal;
			set
			{
				float n = (float)Math.Sqrt(value.x * value.x + value.y * value.y + value.z * value.z + value.w * value.w);
				rotacionLocal = n == 0 ? Quaternion.identity : new Quaternion(value.x / n, value.y / n, value.z / n, value.w / n);
			}
		}

		public Quaternion rotation => padre == null ? rotacionLocal : padre.rotation * rotacionLocal;
		public Vector3 lossyScale => padre == null ? localScale : Vector3.Scale(padre.lossyScale, localScale);
		public Vector3 right => rotation * new Vector3(1, 0, 0);

		public Vector3 position
		{
			get => padre == null ? localPosition : padre.position + padre.rotation * Vector3.Scale(padre.lossyScale, localPosition);
			set
			{
				if (padre == null) { localPosition = value; return; }
				Vector3 s = padre.lossyScale, p = Quaternion.Inverse(padre.rotation) * (value - padre.position);
				localPosition = new Vector3(s.x == 0 ? 0 : p.x / s.x, s.y == 0 ? 0 : p.y / s.y, s.z == 0 ? 0 : p.z / s.z);
			}
		}

		public Transform parent
		{
			get => padre;
			// Keeps only the world position when the parent changes. Rotation and scale stay
			// local, unlike Unity, which also keeps the world rotation and scale.
			set
			{
				Vector3 p = position;
				padre?.hijos.Remove(this);
				padre = value;
				value?.hijos.Add(this);
				position = p;
			}
		}

		public void Rotate(Vector3 eulers) => localRotation = rotacionLocal * Quaternion.Euler(eulers);
	}
}
