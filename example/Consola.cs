/*
 * Drives the game from typed text in place of a device. Iniciar resets Player, loads saved
 * preferences from an optional file, hands Player the scene names and builder from Escenas, asks
 * for the Menu scene and runs one zero-length frame and one 1/60 s frame. Ejecutar then turns each
 * command line into touches, a key press, a message to a named object, a run of fixed frames or a
 * pause flag, all through Player. Tocar is its tap helper, and Mostrar prints the active objects
 * and the saved preferences.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Plays the Unity player's part: loads the scenes of Escenas and turns typed commands into frames,
/// taps, swipes, key and button presses.
/// </summary>
public static class Consola
{
	public const float Paso = 1f / 60;

	public static void Iniciar(string archivoPrefs = null)
	{
		// Invariant culture keeps float.TryParse and the printed numbers the same on any machine,
		// so "0.5" parses as a half even where the local decimal mark is a comma.
		CultureInfo.CurrentCulture = CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		Player.Reset();
		PlayerPrefs.Load(archivoPrefs);
		Player.Scenes = Escenas.Orden;
		Player.Build = Escenas.Construir;
		Application.LoadLevel("Menu");
		Player.Frame(0f);
		Player.Frame(Paso);
	}

	public static void Ejecutar(string linea)
	{
		// Repeated spaces give no empty words. resto joins the words after the command again with
		// single spaces, so an object name that contains spaces can still be matched.
		var p = linea.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string resto = string.Join(" ", p.Skip(1));
		switch (p.FirstOrDefault())
		{
			// Needs at least three words. All but the first and last form the object name and the
			// last is the method, so "press Toggle Musica X" sends X to "Toggle Musica".
			case "press" when p.Length > 2:
				string nombre = string.Join(" ", p.Skip(1).SkipLast(1));
				if (GameObject.Find(nombre) is GameObject objeto) objeto.SendMessage(p.Last());
				else Console.WriteLine("no active object " + nombre);
				break;
			case "tap" when p.Length == 3 && float.TryParse(p[1], out float x) && float.TryParse(p[2], out float y):
				Tocar(new Vector2(x, y));
				break;
			// Reached only when the line is not two numbers. The named object's position goes
			// through the main camera into screen pixels.
			case "tap" when GameObject.Find(resto) is GameObject blanco:
				Tocar(Camera.main.WorldToScreenPoint(blanco.transform.position));
				break;
			case "swipe" when resto == "left" || resto == "right":
				// A left swipe runs from 0.75 to 0.25 of the width in four equal steps. With a
				// width of 1280 the five touches lie at x 960, 800, 640, 480 and 320, one frame
				// each.
				float desde = resto == "left" ? 0.75f : 0.25f, hasta = 1f - desde;
				for (int i = 0; i <= 4; i++)
				{
					var fase = i == 0 ? TouchPhase.Began : i == 4 ? TouchPhase.Ended : TouchPhase.Moved;
					Player.Touch(fase, new Vector2((desde + (hasta - desde) * i / 4) * Screen.width, Screen.height / 2));
					Player.Frame(Paso);
				}
				break;
			case "key" when resto == "escape":
				Player.Key(KeyCode.Escape);
				Player.Frame(Paso);
				break;
			case "wait" when float.TryParse(resto, out float segundos):
				// Seconds are rounded to whole frames, so 0.5 gives 30. A negative value, or one
				// under half a frame, runs none, and the loop stops early once the game quits.
				for (int i = (int)Math.Round(segundos / Paso); i > 0 && !Player.Quitting; i--) Player.Frame(Paso);
				break;
			case "pause":
			case "resume":
				Player.Pause(p[0] == "pause");
				break;
			case "show":
				Console.Write(Mostrar());
				break;
			default:
				Console.WriteLine("unknown command or object: " + linea);
				break;
		}
	}

	// A one-finger tap: a Began frame, then an Ended frame. In a level it also presses the
	// full-screen shot button.
	static void Tocar(Vector2 punto)
	{
		Player.Touch(TouchPhase.Began, punto);
		Player.Frame(Paso);
		Player.Touch(TouchPhase.Ended, punto);
		Player.Frame(Paso);
		if (Application.loadedLevel > 2) GameObject.Find("Disparo")?.SendMessage("Pulsado");
	}

	public static string Mostrar()
	{
		var texto = $"scene {Application.loadedLevelName} ({Application.loadedLevel}) timeScale {Time.timeScale}\n";
		foreach (var g in Player.Objects.Where(g => g.activeInHierarchy))
		{
			texto += g.name + " " + g.transform.position;
			if (g.GetComponent<UILabel>() is UILabel l) texto += $" label \"{l.text}\"";
			if (g.GetComponent<UI2DSprite>() is UI2DSprite s) texto += $" sprite {s.sprite2D?.name} alpha {s.alpha}" + (s.enabled ? "" : " hidden");
			if (g.GetComponent<SpriteRenderer>() is SpriteRenderer r) texto += $" sprite {r.sprite?.name}";
			if (g.GetComponent<Camera>() is Camera c) texto += $" camera rect {c.rect} size {c.orthographicSize:0.###}" + (c.enabled ? "" : " off");
			if (g.GetComponent<AudioSource>() is AudioSource a) texto += a.enabled ? " audio on" : " audio off";
			if (g.GetComponent<Animator>() is Animator an) texto += string.Concat(an.Bools.Select(b => $" {b.Key}={b.Value}"));
			texto += "\n";
		}
		return texto + "prefs" + string.Concat(PlayerPrefs.All.Select(v => $" {v.Key}={v.Value}")) + "\n";
	}
}
