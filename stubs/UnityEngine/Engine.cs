// Stand-in for the rest of the Unity engine that the game's scripts call: time, saved preferences,
// application, input, an orthographic camera, 2D point picking, sprites, animator bools, sound as
// text lines, the Social API and the script attributes. Nothing is drawn or played. Not Unity's code.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime, unscaledDeltaTime;
		public static float timeScale = 1f;
	}

	// Typed values; with a file (Load), they are read from it and written back after each change.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> valores = new Dictionary<string, object>();
		static string archivo;

		public static IEnumerable<KeyValuePair<string, object>> All => valores.OrderBy(v => v.Key, StringComparer.Ordinal);

		public static void Load(string path)
		{
			valores.Clear();
			archivo = path;
			if (path == null || !File.Exists(path)) return;
			foreach (var linea in File.ReadAllLines(path).Select(l => l.Split('\t')).Where(p => p.Length == 3))
				valores[linea[1]] = linea[0] == "i" ? int.Parse(linea[2]) : linea[0] == "f" ? float.Parse(linea[2], System.Globalization.CultureInfo.InvariantCulture) : (object)linea[2];
		}

		public static int GetInt(string key) => valores.TryGetValue(key, out var v) && v is int i ? i : 0;
		public static float GetFloat(string key) => valores.TryGetValue(key, out var v) && v is float f ? f : 0f;
		public static string GetString(string key) => valores.TryGetValue(key, out var v) && v is string s ? s : "";
		public static void SetInt(string key, int value) => Poner(key, value);
		public static void SetFloat(string key, float value) => Poner(key, value);
		public static void SetString(string key, string value) => Poner(key, value);
		public static void DeleteAll() { valores.Clear(); Guardar(); }

		static void Poner(string key, object value) { valores[key] = value; Guardar(); }

		static void Guardar()
		{
			if (archivo != null)
				File.WriteAllLines(archivo, valores.Select(v => (v.Value is int ? "i" : v.Value is float ? "f" : "s") + "\t" + v.Key + "\t" +
					FormattableString.Invariant($"{v.Value}")));
		}
	}

	public enum SystemLanguage { English, Spanish }

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }
		/// <summary>
		/// Gives only English or Spanish, read from the LANG environment variable, unlike Unity,
		/// which reports the device language from many values.
		/// </summary>
		public static SystemLanguage systemLanguage =>
			(Environment.GetEnvironmentVariable("LANG") ?? "").StartsWith("es") ? SystemLanguage.Spanish : SystemLanguage.English;
		public static void LoadLevel(string name) => Player.escenaPendiente = name;
		public static void Quit() => Player.Quitting = true;
		public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum KeyCode { Escape }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Input
	{
		internal static Touch? toque;
		internal static KeyCode? tecla;
		public static int touchCount => toque == null ? 0 : 1;
		/// <summary>
		/// Ignores the index and returns the single stored touch, unlike Unity, which picks the
		/// touch by index.
		/// </summary>
		public static Touch GetTouch(int index) => toque.Value;
		public static bool GetKeyDown(KeyCode key) => tecla == key;
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1280 by 720, unlike Unity, which reports the current screen size.
		/// </summary>
		public static int width => 1280;
		public static int height => 720;
	}

	public class Camera : Behaviour
	{
		public Rect rect = new Rect(0, 0, 1, 1);
		public float orthographicSize = 5f;

		public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

		float Ancho => orthographicSize * Screen.width / Screen.height;

		/// <summary>
		/// Uses only the camera's position and orthographicSize and ignores its rect and rotation,
		/// unlike Unity.
		/// </summary>
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(((p.x - c.x) / Ancho + 1) / 2 * Screen.width, ((p.y - c.y) / orthographicSize + 1) / 2 * Screen.height, p.z - c.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x / Screen.width * 2 - 1) * Ancho, c.y + (p.y / Screen.height * 2 - 1) * orthographicSize, c.z + p.z);
		}
	}

	// A box of size around its object's position.
	public class Collider2D : Behaviour
	{
		public Vector2 size = new Vector2(1, 1);
	}

	public static class Physics2D
	{
		/// <summary>
		/// Tests each collider as an axis-aligned box of its size around the object's position and
		/// ignores rotation and scale, unlike Unity's real collider shapes.
		/// </summary>
		public static Collider2D OverlapPoint(Vector2 point) =>
			Player.Escena().Select(g => g.GetComponent<Collider2D>()).FirstOrDefault(c => c != null && c.enabled &&
				Math.Abs(point.x - c.transform.position.x) <= c.size.x / 2 && Math.Abs(point.y - c.transform.position.y) <= c.size.y / 2);
	}

	public class Sprite : Object { }
	public class AudioClip : Object { }

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
	}

	public class Animator : Behaviour
	{
		Dictionary<string, bool> valores = new Dictionary<string, bool>();
		public IEnumerable<KeyValuePair<string, bool>> Bools => valores;
		public void SetBool(string name, bool value) => valores[name] = value;
		public bool GetBool(string name) => valores.TryGetValue(name, out var v) && v;
		internal override void AlClonar() => valores = new Dictionary<string, bool>(valores);
	}

	// No sound device: playing writes a line to standard output.
	public class AudioSource : Behaviour
	{
		public float pitch = 1f, volume = 1f;

		public void Play()
		{
			if (enabled) Console.WriteLine(FormattableString.Invariant($"sound {name} pitch {pitch}"));
		}

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Console.WriteLine("sound " + clip?.name);
	}

	public static class Social
	{
		public static ISocialPlatform Active { get; set; }
		public static ILocalUser localUser => Active.localUser;
		public static void ReportProgress(string achievementID, double progress, Action<bool> callback) =>
			Active.ReportProgress(achievementID, progress, callback);
	}

	public sealed class ExecuteInEditMode : Attribute { }
	public sealed class RequireComponent : Attribute { public RequireComponent(Type requiredComponent) { } }
	public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		void Authenticate(Action<bool> callback);
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportProgress(string achievementID, double progress, Action<bool> callback);
	}
}
