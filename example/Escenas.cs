/*
 * Builds every scene by hand for Player, with only the objects and links that the game's scripts
 * look for. Orden names 36 scenes: three menus, then Nivel1 to Nivel33. Construir is called with
 * one of those names; it makes a main camera and then that scene's objects. A level's bird count,
 * bird kinds and boss flag are worked out from its number. Small helpers make named GameObjects,
 * NGUI widgets, disabled sounds and blank sprites that carry only a name. The bird, boss and cloud
 * objects are also registered with Player.Prefab.
 */
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Builds each scene of the build order with just the objects that the scripts look up. The art is
/// replaced by blank named sprites.
/// </summary>
public static class Escenas
{
	/// <summary>
	/// Three menu names followed by Nivel1 to Nivel33, so Nivel1 sits at index 3.
	/// </summary>
	public static readonly string[] Orden = new[] { "Menu", "ElegirNivel", "AcercaDe" }
		.Concat(Enumerable.Range(1, 33).Select(n => "Nivel" + n)).ToArray();

	/// <summary>
	/// Sixteen names in four groups of four. Nivel takes one whole group, chosen by the level
	/// number.
	/// </summary>
	static readonly string[] Aves = {
		"CuervoGris", "CuervoBlancoNegro", "CuervoNegro", "CuervoBlanco",
		"AguilaMarronBlanca", "AguilaMarron", "AguilaBlancaNegra", "AguilaNegraBlanca",
		"CacatuaAmarilla", "CacatuaBlanca", "CacatuaBlancaAmanara", "CacatuaNegra",
		"Variedad1", "Variedad2", "Variedad3", "Variedad4" };

	/// <summary>
	/// Any name other than the three menus must be "Nivel" followed by a number. Substring(5) drops
	/// "Nivel", and int.Parse throws on anything else.
	/// </summary>
	public static void Construir(string escena)
	{
		var camara = Obj("Main Camera", 0, 0);
		// The MainCamera tag is what Camera.main searches for. Tocar needs that camera to turn an
		// object's position into a tap point.
		camara.tag = "MainCamera";
		camara.transform.localPosition = new Vector3(0, 0, -10);
		camara.AddComponent<Camera>();
		if (escena == "Menu") Menu();
		else if (escena == "ElegirNivel") ElegirNivel();
		else if (escena == "AcercaDe") Obj("Control_Botones", 0, 0).AddComponent<ControlBotonesMenu>();
		else Nivel(int.Parse(escena.Substring(5)));
	}

	static void Menu()
	{
		var musica = Obj("Musica", 0, 0);
		musica.AddComponent<AudioSource>();
		musica.AddComponent<Musica>();
		var botones = Obj("Control_Botones", 0, 0).AddComponent<ControlBotonesMenu>();
		botones.panel = Obj("PanelSalir", 0, 0).transform;
		// The exit panel starts hidden, and the two sliding panels start 1000 units below the
		// centre.
		botones.panel.gameObject.SetActive(false);
		botones.RateGameCone = Deslizante("RateGame", -1000).transform;
		botones.ActivarGooglePlayCone = Deslizante("ActivarGooglePlay", -1000).transform;
		// A null parent leaves these toggles at the top of the hierarchy rather than inside a
		// panel.
		Interruptores(null, "Musica", "EfectosDeSonido", "GooglePlayActivado");
		Titulo("Titulo", null, "TituloES", "TituloEN");
	}

	static void ElegirNivel()
	{
		Obj("Control_Botones", 0, 0).AddComponent<ControlBotonesElegirMenu>();
		var raiz = Obj("UI Root", 0, 0);
		// The UI root is shrunk to 2.697/1300, about 0.0021, on every axis.
		raiz.transform.localScale = new Vector3(2.697f / 1300, 2.697f / 1300, 2.697f / 1300);
		var camaraUI = Obj("Camara UI", 0, 0, raiz);
		camaraUI.AddComponent<Camera>().orthographicSize = 1f;
		var control = raiz.AddComponent<ControlCamara>();
		control.ConexionCamara = camaraUI;
		// Page sounds Pagina1 to Pagina3, built as disabled AudioSources, so playing them prints
		// nothing.
		control.EfectoSonido = Enumerable.Range(1, 3).Select(i => Sonido("Pagina" + i)).ToArray();
		Obj("SwipeManager", 0, 0).AddComponent<SwipeManager>();
		Fondo();
		Obj("Ads", 0, 0).AddComponent<Ads>();
		var vista = Obj("Viewport", 0, 0);
		vista.AddComponent<Camera>();
		var viewport = vista.AddComponent<UIViewport>();
		// The viewport corners sit at (-4, 3) and (4, -3).
		viewport.topLeft = Obj("EsquinaSuperior", -4, 3).transform;
		viewport.bottomRight = Obj("EsquinaInferior", 4, -3).transform;
	}

	static void Nivel(int n)
	{
		// Two levels share each count. Levels 1 and 2 give 50, level 3 gives 55 and level 32 gives
		// 50 + 5 * 15 = 125. Level 33 is fixed at 1600.
		int pajaros = n == 33 ? 1600 : 50 + 5 * ((n - 1) / 2);
		// The group index is (n - 1) / 8, capped at 3. Levels 1 to 8 take the four Cuervo birds, 9
		// to 16 the Aguila birds and 17 to 24 the Cacatua birds. Levels 25 to 33 take the Variedad
		// birds, since level 33 gives 4 and is capped to 3.
		var aves = Aves.Skip(4 * Math.Min((n - 1) / 8, 3)).Take(4).Select(Ave).ToArray();
		var control = Obj("ControlNivel", 0, 0);
		var nivel = control.AddComponent<Nivel>();
		control.AddComponent<ControlBotonesElegirMenu>();
		nivel.PuntuacionNivelSuperado = pajaros;
		nivel.BirdsAGenerar = aves;
		// Each of the four bird kinds gets the same count as the level's target score.
		nivel.BirdsCantidad = new[] { pajaros, pajaros, pajaros, pajaros };
		nivel.VelocidadInicialBirds = 1f;
		nivel.ModificadorPublicoIncremento = 0.01f;
		nivel.TiempoEntreBirdsMinimo = 0.5f;
		nivel.TiempoEntreBirdsMaximo = 2.5f;
		// The boss is active on levels 8, 16, 24, 32 and 33. Jefe still builds the boss object on
		// every level.
		nivel.BossActivo = n % 8 == 0 || n == 33;
		nivel.Boss = Jefe(aves);
		nivel.Pausa = new[] { Arte("BotonPausa"), Arte("BotonPlay") };
		nivel.ConexionPausaBoton = Imagen("BotonPausa", null, "BotonPausa").transform;
		nivel.ConexionPuntuacion = Obj("Puntuacion", 0, 0).AddComponent<UILabel>().transform;
		nivel.ConexionVida1 = Imagen("Vida1", null, "Vida").transform;
		nivel.ConexionVida2 = Imagen("Vida2", null, "Vida").transform;
		nivel.ConexionVida3 = Imagen("Vida3", null, "Vida").transform;
		Fondo();
		// The pause panel waits 1000 units above the centre, and the music and sound toggles are
		// its children.
		var panel = Deslizante("Panel", 1000);
		Interruptores(panel, "Musica", "EfectosDeSonido");
		Titulo("TituloPausa", panel, "PausaES", "PausaEN");

		var fin = Obj("GameOver", 0, 0);
		// Four art names make Titulo attach a GameOverRender, not an IdiomaRender.
		var logo = Titulo("LogoGameOver", fin, "GameOverES", "GameOverEN", "MejorES", "MejorEN");
		logo.GetComponent<GameOverRender>().MejorLabel = Imagen("MejorLabel", fin, null).transform;
		nivel.ConexionGameOver = fin.transform;
		// false disables the UI2DSprite, which Mostrar reports as "hidden".
		nivel.ConexionNivelCompletado = Imagen("NivelCompletado", fin, "Completado", false).transform;
		nivel.ConexionNivelFallido = Imagen("NivelFallido", fin, "Fallido", false).transform;
		nivel.ConexionEstrella1 = Imagen("Estrella1", fin, "Estrella", false).transform;
		nivel.ConexionEstrella2 = Imagen("Estrella2", fin, "Estrella", false).transform;
		nivel.ConexionEstrella3 = Imagen("Estrella3", fin, "Estrella", false).transform;
		nivel.ConexionIconoMejorPuntuacion = Imagen("IconoMejorPuntuacion", fin, "Mejor", false).transform;
		nivel.ConexionPuntuacionGameOver = Obj("PuntuacionGameOver", 0, 0, fin).AddComponent<UILabel>().transform;
		nivel.ConexionMejorPuntuacionGameOver = Obj("MejorPuntuacionGameOver", 0, 0, fin).AddComponent<UILabel>().transform;
		// Deactivated only after all its children exist, so every child is built while active.
		// Afterwards each child is inactive in the hierarchy.
		fin.SetActive(false);

		// Tocar sends Pulsado to this object by name after each tap in a level. Its AudioSource is
		// disabled, so no sound line is printed for it.
		var disparo = Obj("Disparo", 0, 0);
		disparo.AddComponent<AudioSource>().enabled = false;
		disparo.AddComponent<EfectosDeSonido>();
		var bandada = Obj("Bandada", 0, 0).AddComponent<CrearBandada>();
		// The flock trigger is half the level's bird count: 25 on level 1.
		bandada.TriggerBandadaPublico = pajaros / 2;
		bandada.BirdBandada = aves;
		bandada.TamanoBandada = 5;
	}

	static GameObject Jefe(GameObject[] aves)
	{
		var jefe = Obj("Boss", 0, 0);
		jefe.tag = "Boss";
		jefe.AddComponent<Animator>();
		// The boss collider is 2 by 2, while each bird keeps the default 1 by 1.
		jefe.AddComponent<Collider2D>().size = new Vector2(2, 2);
		var control = jefe.AddComponent<BossControl>();
		control.VelocidadInicial = 2f;
		control.VelocidadAumento = 0.3f;
		// The guards are the first two birds of the level's group.
		control.BirdGuards = new[] { aves[0], aves[1] };
		control.CapasBirds = 2;
		control.BossVida = 5;
		control.MaximoTiempoRecuperacion = 4;
		control.EfectoSonido = new AudioClip { name = "MuerteBoss" };
		Player.Prefab(jefe);
		return jefe;
	}

	static GameObject Ave(string nombre)
	{
		var ave = Obj(nombre, 0, 0);
		ave.tag = "Birds";
		ave.AddComponent<SpriteRenderer>().sprite = Arte(nombre);
		ave.AddComponent<Animator>();
		ave.AddComponent<Collider2D>();
		ave.AddComponent<AudioSource>().enabled = false;
		ave.AddComponent<ComportamientoBirds>();
		Player.Prefab(ave);
		return ave;
	}

	static void Fondo()
	{
		var fondo = Obj("Fondo", 0, 0);
		fondo.AddComponent<SpriteRenderer>();
		var render = fondo.AddComponent<BackgroundRender>();
		// Four backgrounds, Fondo1 to Fondo4, and eight cloud objects, Nube1 to Nube8, each with a
		// sprite of the same name.
		render.Backgrounds = Enumerable.Range(1, 4).Select(i => Arte("Fondo" + i)).ToArray();
		render.variedadDeNubes = Enumerable.Range(1, 8).Select(i =>
		{
			var nube = Obj("Nube" + i, 0, 0);
			nube.AddComponent<SpriteRenderer>().sprite = Arte("Nube" + i);
			nube.AddComponent<ComportamientoNubes>();
			Player.Prefab(nube);
			return nube;
		}).ToArray();
	}

	// A panel off screen at height y that its TweenPosition slides to the centre and back.
	static GameObject Deslizante(string nombre, float y)
	{
		var panel = Obj(nombre, 0, y);
		var tween = panel.AddComponent<TweenPosition>();
		tween.from = new Vector3(0, y, 0);
		// to keeps its default of zero, so the tween moves between y and the centre in 0.3 s.
		tween.duration = 0.3f;
		return panel;
	}

	static void Interruptores(GameObject padre, params string[] claves)
	{
		foreach (var clave in claves)
			Imagen("Toggle " + clave, padre, "Tachado").gameObject.AddComponent<GuardadoDeSeleccion>().NombreDelBoton = clave;
	}

	static GameObject Titulo(string nombre, GameObject padre, params string[] idiomas)
	{
		var titulo = Imagen(nombre, padre, null).gameObject;
		// Exactly two art names attach an IdiomaRender. Any other count attaches a GameOverRender,
		// which gets four names in the GameOver scene.
		if (idiomas.Length == 2) titulo.AddComponent<IdiomaRender>().idiomas = idiomas.Select(Arte).ToArray();
		else titulo.AddComponent<GameOverRender>().idiomas2 = idiomas.Select(Arte).ToArray();
		return titulo;
	}

	static UI2DSprite Imagen(string nombre, GameObject padre, string arte, bool visible = true)
	{
		var imagen = Obj(nombre, 0, 0, padre).AddComponent<UI2DSprite>();
		// A null art name leaves sprite2D null, so Mostrar prints an empty sprite name for it.
		imagen.sprite2D = arte == null ? null : Arte(arte);
		imagen.enabled = visible;
		return imagen;
	}

	static AudioSource Sonido(string nombre)
	{
		var sonido = Obj(nombre, 0, 0).AddComponent<AudioSource>();
		sonido.enabled = false;
		return sonido;
	}

	static Sprite Arte(string nombre) => new Sprite { name = nombre };

	static GameObject Obj(string nombre, float x, float y, GameObject padre = null)
	{
		var g = new GameObject(nombre);
		// The parent is set before localPosition, so x and y are always relative to the parent.
		g.transform.parent = padre?.transform;
		g.transform.localPosition = new Vector3(x, y, 0);
		return g;
	}
}
