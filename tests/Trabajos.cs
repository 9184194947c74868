/*
 * Walks each job of the game through its scenes with console commands. It checks the visible
 * results: stored prefs, the loaded scene, sprite names and alphas, and lines written to the
 * output that Partida captures. Several tests count or match output lines such as OpenURL,
 * achievement, sound or interstitial. All of this state is static, and Partida's constructor
 * restarts it before each test.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// One test for each job of the design, run through the example's scenes.
public class Trabajos : Partida
{
	[Fact]
	public void MenuStartWritesDefaultsAndAsksForARatingOnThe17thVisit()
	{
		// A first start writes these defaults and counts the visit, so RateGame already reads 1.
		Assert.Equal(("true", "false", "false", "true", 1), (PlayerPrefs.GetString("Musica"), PlayerPrefs.GetString("EfectosDeSonido"),
			PlayerPrefs.GetString("GooglePlayActivado"), PlayerPrefs.GetString("AvisarGooglePlay"), PlayerPrefs.GetInt("RateGame")));
		// With 16 stored, the next menu visit is the seventeenth, and the rating panel moves to y
		// 0.
		PlayerPrefs.SetInt("RateGame", 16);
		Run("press Control_Botones botonInformacion", "wait 1", "press Control_Botones botonAtras", "wait 1");
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.Equal(0f, Obj("RateGame").transform.localPosition.y);
	}

	[Fact]
	public void MenuButtonsLeadToTheLevelSelectAndAboutAndBack()
	{
		Run("press Control_Botones botonPlay", "wait 1");
		// Player sets loadedLevel from the scene's index in Player.Scenes, so 1 ties the level
		// select to the second entry.
		Assert.Equal(1, Application.loadedLevel);
		Run("press Control_Botones botonAtras", "wait 1", "press Control_Botones botonInformacion", "wait 1");
		Assert.Equal("AcercaDe", Application.loadedLevelName);
		Run("press Control_Botones botonAtras", "wait 1");
		Assert.Equal("Menu", Application.loadedLevelName);
		// Two presses with no wait between them land on About, so the later press decides the
		// load.
		Run("press Control_Botones botonPlay", "press Control_Botones botonInformacion", "wait 1");
		Assert.Equal("AcercaDe", Application.loadedLevelName);
	}

	[Fact]
	public void MusicAndSoundTogglesInTheMenuAndInALevel()
	{
		// The defaults are music on and sound off. One press of each disables the music
		// AudioSource and turns sound on, and the toggles show alpha 1 and 0.
		Run("press Control_Botones botonMusica", "press Control_Botones botonSonido", "wait 0.1");
		Assert.False(Obj("Musica").GetComponent<AudioSource>().enabled);
		Assert.Equal((1f, 0f), (Imagen("Toggle Musica").alpha, Imagen("Toggle EfectosDeSonido").alpha));
		EntrarNivel(1);
		// The in-level buttons flip the same stored flags and the same kept music object back.
		Run("press ControlNivel botonMusica", "press ControlNivel botonSonido", "wait 0.1");
		Assert.Equal(("true", "false"), (PlayerPrefs.GetString("Musica"), PlayerPrefs.GetString("EfectosDeSonido")));
		Assert.True(Obj("Musica").GetComponent<AudioSource>().enabled);
		Assert.Equal((0f, 1f), (Imagen("Toggle Musica").alpha, Imagen("Toggle EfectosDeSonido").alpha));
	}

	[Fact]
	public void PlayGamesSignInAndOutAndTheBonusLevelPrompt()
	{
		bool conectado = false;
		Run("press Control_Botones botonGooglePlay");
		// The ReportProgress callback result serves as the sign-in probe: true after the first
		// press and false after the second.
		Social.ReportProgress("prueba", 100, r => conectado = r);
		Assert.True(conectado);
		Run("press Control_Botones botonGooglePlay");
		Social.ReportProgress("prueba", 100, r => conectado = r);
		Assert.False(conectado);
		Assert.Equal("false", PlayerPrefs.GetString("GooglePlayActivado"));

		// While signed out, the bonus button keeps Menu and raises the prompt to y 0. Declining
		// stores false and hides the prompt, and after that Nivel33 opens with 1600 birds.
		Run("press Control_Botones Nivel33", "wait 1");
		Assert.Equal(("Menu", 0f), (Application.loadedLevelName, Obj("ActivarGooglePlay").transform.localPosition.y));
		Run("press Control_Botones NoActivarGooglePlay", "wait 1");
		Assert.Equal(("false", -1000f), (PlayerPrefs.GetString("AvisarGooglePlay"), Obj("ActivarGooglePlay").transform.localPosition.y));
		Run("press Control_Botones Nivel33", "wait 1");
		Assert.Equal(("Nivel33", 33, 1600), (Application.loadedLevelName, PlayerPrefs.GetInt("Nivel"), ControlBotonesElegirMenu.PajarosMaximos));
	}

	[Fact]
	public void ShareOpensThreeUrlsAndRatingOpensTheMarket()
	{
		Run("press Control_Botones botonGooglePlus", "press Control_Botones botonFacebook", "press Control_Botones botonTwitter",
			"press Control_Botones AndroidMarket", "press Control_Botones AndroidMarketNo");
		// Three shares and the market button write four OpenURL lines, with the market one last.
		var urls = salida.ToString().Split('\n').Where(l => l.StartsWith("OpenURL ")).ToArray();
		Assert.Equal(4, urls.Length);
		Assert.StartsWith("OpenURL market://details?id=", urls[3]);
		Assert.Equal(3, PlayerPrefs.GetInt("RateGame"));
	}

	[Fact]
	public void ExitPanelOpensWithTheBackKeyClosesWithNoAndYesQuits()
	{
		// The panel is taken through the controller's field because Find only sees active objects,
		// so it stays reachable after closing.
		var panel = Obj("Control_Botones").GetComponent<ControlBotonesMenu>().panel.gameObject;
		// Player.Frame feeds a key to a single frame, so one escape opens the panel once instead
		// of toggling it every frame.
		Run("key escape");
		Assert.True(panel.activeSelf);
		Run("press Control_Botones BotonNo", "wait 0.5");
		Assert.False(panel.activeSelf);
		Run("press Control_Botones BotonSi", "wait 0.5");
		Assert.True(Player.Quitting);
	}

	[Fact]
	public void LevelButtonOpensItsLevelAndStoresItsNumberAndBirds()
	{
		EntrarNivel(1);
		Assert.Equal((1, 50), (PlayerPrefs.GetInt("Nivel"), ControlBotonesElegirMenu.PajarosMaximos));
		// Pressing a level and then Back with no wait between them ends in Menu.
		Run("press ControlNivel VolverAMenu", "wait 1.5", "press Control_Botones Nivel1", "press Control_Botones botonAtras", "wait 1.5");
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void LevelSelectReportsAchievementsOfTheStoredScores()
	{
		// Of these stored marks, only level 1's score and level 5's AllKill produce achievement
		// lines, at 100 and in this order.
		PlayerPrefs.SetInt("Nivel1", 1);
		PlayerPrefs.SetInt("Nivel8", 349);
		PlayerPrefs.SetInt("Nivel32", 4470);
		PlayerPrefs.SetString("AllKillNivel5", "True");
		Run("press Control_Botones botonGooglePlay", "press Control_Botones botonPlay", "wait 1");
		var logros = salida.ToString().Split('\n').Where(l => l.StartsWith("achievement")).ToArray();
		Assert.Equal(new[] { "achievement ACHIEVEMENT_WAVE_I_ID 100", "achievement ACHIEVEMENT_INVINCIBLE_ID 100" }, logros);
	}

	[Fact]
	public void SwipesPageTheLevelSelectAndThePageIsRemembered()
	{
		PlayerPrefs.SetString("EfectosDeSonido", "true");
		// One left swipe moves the camera one page of 2.697 units and stores page 1. Level 17
		// later gives page 2 at 5.394, which is twice that step.
		Run("press Control_Botones botonPlay", "wait 1", "tap 640 360", "swipe left", "wait 1");
		var camara = Obj("Camara UI").transform;
		Assert.Equal(2.697f, camara.position.x, 3);
		Assert.Equal((1, 2.697f), (PlayerPrefs.GetInt("Backgrounds"), PlayerPrefs.GetFloat("PosicionCamara")));
		Assert.Contains("sound Pagina1 pitch 1", salida.ToString());
		// Going left, right, out and back again restores page 1 from the stored prefs, both the
		// camera position and the Fondo2 background.
		Run("swipe left", "wait 1", "swipe right", "wait 1", "press Control_Botones botonAtras", "wait 1", "press Control_Botones botonPlay", "wait 1");
		Assert.Equal(2.697f, Obj("Camara UI").transform.position.x, 3);
		Assert.Equal("Fondo2", Obj("Fondo").GetComponent<SpriteRenderer>().sprite.name);
	}

	[Fact]
	public void LevelGroupSetsTheBackgroundAndCloudsCome()
	{
		EntrarNivel(17);
		Assert.Equal((2, 5.394f), (PlayerPrefs.GetInt("Backgrounds"), PlayerPrefs.GetFloat("PosicionCamara")));
		Assert.Equal("Fondo3", Obj("Fondo").GetComponent<SpriteRenderer>().sprite.name);
		Assert.Contains(Player.Objects, g => g.name.StartsWith("Nube") && g.GetComponent<ComportamientoNubes>() != null);
	}

	[Fact]
	public void TappingABirdScoresAndMissedBirdsEndTheLevel()
	{
		PlayerPrefs.SetString("EfectosDeSonido", "true");
		EntrarNivel(1);
		Run("wait 5");
		// Taps the rightmost bird. It must play its death animation, add score and leave the bird
		// speed at 1.01.
		var ave = Pajaros().OrderByDescending(p => p.transform.position.x).First();
		Run("tap " + ave.name);
		Assert.Contains(Pajaros(), p => p.GetComponent<Animator>().GetBool("Muerto"));
		Assert.True(Nivel.PuntuacionDelNivel > 0);
		Assert.Equal(1.01f, Nivel.VelocidadDeLosPajaros, 3);
		Assert.Contains("(Clone) pitch 1", salida.ToString());
		// Untapped birds cost a life within twenty seconds, hiding Vida1 first, and thirty seconds
		// later the level fails.
		Run("wait 20");
		Assert.True(Nivel.Vidas < 3);
		Assert.False(Imagen("Vida1").enabled);
		Run("wait 30");
		Assert.True(Nivel.EsGameOver);
		Assert.True(Imagen("NivelFallido").enabled);
	}

	[Fact]
	public void ResultsShowStarsAndStoreTheBestScore()
	{
		// Sixty points with three lives lights every star and the best-score marks, and shows the
		// English logo while LANG is unset.
		Terminar(60, 3);
		Assert.All(new[] { "NivelCompletado", "Estrella1", "Estrella2", "Estrella3", "IconoMejorPuntuacion" }, n => Assert.True(Imagen(n).enabled));
		Assert.False(Imagen("NivelFallido").enabled);
		Assert.Equal((60, "True"), (PlayerPrefs.GetInt("Nivel1"), PlayerPrefs.GetString("AllKillNivel1")));
		Assert.Equal("60", Obj("MejorPuntuacionGameOver").GetComponent<UILabel>().text);
		Assert.Equal("GameOverEN", Imagen("LogoGameOver").sprite2D.name);
	}

	[Fact]
	public void InLevelButtonsPauseReloadLeaveAndGoOn()
	{
		EntrarNivel(1);
		Run("press ControlNivel Pause");
		Assert.Equal((0f, "BotonPlay"), (Time.timeScale, Imagen("BotonPausa").sprite2D.name));
		Run("press ControlNivel Pause");
		Assert.Equal(1f, Time.timeScale);
		Nivel.PuntuacionDelNivel = 7;
		// Player counts Invoke and delayed Destroy down in scaled time, so nothing delayed comes
		// due at timeScale 0. Reload still lands after Pause and leaves timeScale at 1.
		Run("press ControlNivel botonReload", "wait 1.5");
		Assert.Equal(("Nivel1", 0), (Application.loadedLevelName, Nivel.PuntuacionDelNivel));
		Nivel.PuntuacionDelNivel = 7;
		Run("press ControlNivel Pause", "press ControlNivel botonReload", "wait 1.5");
		Assert.Equal((0, 1f), (Nivel.PuntuacionDelNivel, Time.timeScale));
		// Reload and VolverAMenu pressed together end on the level select.
		Run("press ControlNivel botonReload", "press ControlNivel VolverAMenu", "wait 1.5");
		Assert.Equal("ElegirNivel", Application.loadedLevelName);
		Run("press Control_Botones Nivel1", "wait 1.5");
		// A score of 48 on level 1 opens Nivel2, so SiguienteNivel can go on.
		PlayerPrefs.SetInt("Nivel1", 48);
		Run("press ControlNivel SiguienteNivel", "wait 1.5");
		Assert.Equal("Nivel2", Application.loadedLevelName);
		Run("press ControlNivel Pause", "press ControlNivel VolverAMenu", "wait 1.5");
		Assert.Equal(("ElegirNivel", 1f), (Application.loadedLevelName, Time.timeScale));
	}

	[Fact]
	public void FlockComesAtTheTriggerScoreAndHoldsLevelSpawning()
	{
		EntrarNivel(1);
		// At 25 points a flock arrives. After it is killed, a second wave of 11 comes while
		// PajarosNivel holds.
		Nivel.PuntuacionDelNivel = 25;
		Run("wait 0.1");
		Assert.True(Nivel.BandadaEnPantalla);
		Matar();
		int quedan = Nivel.PajarosNivel;
		Run("wait 3");
		Assert.Equal(11, Pajaros().Length);
		Assert.Equal(quedan, Nivel.PajarosNivel);
		Matar();
		// Killing the second wave ends the flock, and the level's own spawning lowers PajarosNivel
		// again.
		Run("wait 3");
		Assert.False(Nivel.BandadaEnPantalla);
		Assert.True(Nivel.PajarosNivel < quedan);
	}

	[Fact]
	public void BossHidesBehindGuardLayersThenTakesTapsHealsAndDies()
	{
		PlayerPrefs.SetString("EfectosDeSonido", "true");
		var jefe = Jefe(1000);
		// The nine guards are children of the boss, and while they are there a tap leaves BossVida
		// at 5.
		Assert.Equal(9, Pajaros().Count(p => p.transform.parent == jefe.transform));
		Run("tap Boss(Clone)");
		Assert.Equal(5, jefe.BossVida);
		Matar();
		Run("wait 15");
		// Within fifteen seconds a second layer of nine arrives and CapasBirds reaches 0.
		Assert.Equal((9, 0), (Pajaros().Length, jefe.CapasBirds));
		Matar();
		Run("wait 0.1", "tap Boss(Clone)");
		// A tap takes BossVida to 4, and 0.05 s later it has healed back to 5, so the five taps
		// come with no wait between them.
		Assert.Equal(4, jefe.BossVida);
		Run("wait 0.05");
		Assert.Equal(5, jefe.BossVida);
		Run("tap Boss(Clone)", "tap Boss(Clone)", "tap Boss(Clone)", "tap Boss(Clone)", "tap Boss(Clone)");
		Assert.True(jefe.GetComponent<Animator>().GetBool("Muerto"));
		Assert.Contains("sound MuerteBoss", salida.ToString());
		Run("wait 2");
		// Two seconds after its death the boss is gone, the level is complete, and the drain has
		// left 970 to 990 of the 1000 points.
		Assert.Null(Obj("Boss(Clone)"));
		Assert.True(Imagen("NivelCompletado").enabled);
		Assert.InRange(Nivel.PuntuacionDelNivel, 970, 990);
		// Player.Enviar writes an exception as one line and goes on, so a crash during the boss's
		// death only shows in the output.
		Assert.DoesNotContain("NullReferenceException", salida.ToString());
	}

	[Fact]
	public void BackKeyAndLeavingTheAppPause()
	{
		EntrarNivel(1);
		Run("key escape", "wait 0.5");
		// Escape pauses the level and raises Panel to y 0. A second escape followed by leaving the
		// app still ends paused.
		Assert.Equal((0f, 0f), (Time.timeScale, Obj("Panel").transform.localPosition.y));
		Run("key escape", "pause", "wait 0.5");
		Assert.Equal((0f, 0f), (Time.timeScale, Obj("Panel").transform.localPosition.y));
		Run("resume", "press ControlNivel VolverAMenu", "wait 1.5", "key escape", "wait 0.1");
		// On the level select, the back key returns to Menu.
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void ShotSoundPlaysAtARandomPitchWhenSoundIsOn()
	{
		EntrarNivel(1);
		Run("tap 10 10");
		// With sound off by default, a tap on empty screen plays no shot. Once sound is on, the
		// pitch is 1, 1.2 or 1.3, drawn from the seeded Random.
		Assert.DoesNotContain("sound Disparo", salida.ToString());
		Run("press ControlNivel botonSonido", "tap 10 10");
		Assert.Matches("sound Disparo pitch (1|1.2|1.3)\n", salida.ToString());
	}

	[Fact]
	public void SpanishSystemsGetTheSpanishTitlesAndLogo()
	{
		// A Spanish LANG gives the ES title, logo and label sprites. The finally block clears LANG
		// so later tests, which run one at a time, get English.
		Environment.SetEnvironmentVariable("LANG", "es_ES.UTF-8");
		try
		{
			Run("press Control_Botones botonInformacion", "wait 1", "press Control_Botones botonAtras", "wait 1");
			Assert.Equal("TituloES", Imagen("Titulo").sprite2D.name);
			Terminar(10, 3);
			Assert.Equal(("GameOverES", "MejorES"), (Imagen("LogoGameOver").sprite2D.name, Imagen("MejorLabel").sprite2D.name));
		}
		finally { Environment.SetEnvironmentVariable("LANG", null); }
	}

	[Fact]
	public void InterstitialShowsOnTheSecondLevelSelectThenEverySixth()
	{
		// Sets Ads' private static counter to 2. The first interstitial then comes on round two
		// and the next one six rounds later, on round eight.
		typeof(Ads).GetField("publicidad", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, 2);
		var vistos = Enumerable.Range(1, 8).Select(_ =>
		{
			Run("press Control_Botones botonPlay", "wait 1");
			Run("press Control_Botones botonAtras", "wait 1");
			// Splits the whole output each round, so each entry is a running total.
			return salida.ToString().Split("interstitial ad shown").Length - 1;
		}).ToArray();
		Assert.Equal(new[] { 0, 1, 1, 1, 1, 1, 1, 2 }, vistos);
	}

	[Fact]
	public void ViewportCameraFollowsItsCorners()
	{
		Run("press Control_Botones botonPlay", "wait 1");
		var camara = Obj("Viewport").GetComponent<Camera>();
		Assert.Equal("(0.275, 0.200, 0.450, 0.600)", camara.rect.ToString());
		Assert.Equal(0.6f, camara.orthographicSize, 3);
		Obj("EsquinaSuperior").transform.position = new Vector3(-8.8889f, 5, 0);
		Run("wait 0.1");
		// Moving EsquinaSuperior widens the rect to 0.725. Deactivating that corner disables the
		// camera.
		Assert.Equal(0.725f, camara.rect.width, 3);
		Obj("EsquinaSuperior").SetActive(false);
		Run("wait 0.1");
		Assert.False(camara.enabled);
	}
}
