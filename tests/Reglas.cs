/*
 * Checks, on both sides of each edge, the thresholds, timings and counters that the job tests in
 * Trabajos rely on. Each test builds its prefs by hand on top of Partida's fresh start.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The rules that the jobs rest on.
public class Reglas : Partida
{
	[Fact]
	public void LevelButtonOpensOnlyAtThePreviousLevelsThreshold()
	{
		// At 47 the player stays on the level select and the stored level stays 0. At 48 the same
		// button loads Nivel2 and stores 2.
		PlayerPrefs.SetInt("Nivel1", 47);
		Run("press Control_Botones botonPlay", "wait 1", "press Control_Botones Nivel2", "wait 1.5");
		Assert.Equal(("ElegirNivel", 0), (Application.loadedLevelName, PlayerPrefs.GetInt("Nivel")));
		PlayerPrefs.SetInt("Nivel1", 48);
		Run("press Control_Botones Nivel2", "wait 1.5");
		Assert.Equal(("Nivel2", 2), (Application.loadedLevelName, PlayerPrefs.GetInt("Nivel")));
	}

	[Fact]
	public void ButtonsLoadAfterTheirSecondDelayedCall()
	{
		// Menu is still up at 0.25 s and the level select is up by 0.35 s. A level press lands
		// between 0.55 and 0.65 s, which bounds when each delayed load fires.
		Run("press Control_Botones botonPlay", "wait 0.25");
		Assert.Equal("Menu", Application.loadedLevelName);
		Run("wait 0.1", "press Control_Botones Nivel1", "wait 0.55");
		Assert.Equal("ElegirNivel", Application.loadedLevelName);
		Run("wait 0.1");
		Assert.Equal("Nivel1", Application.loadedLevelName);
	}

	[Fact]
	public void LivesAreHiddenInTheOrderOneThreeTwo()
	{
		EntrarNivel(1);
		Nivel.Vidas = 2;
		Run("wait 0.05");
		Assert.Equal(new[] { false, true, true }, new[] { "Vida1", "Vida2", "Vida3" }.Select(v => Imagen(v).enabled));
		Nivel.Vidas = 1;
		Run("wait 0.05");
		Assert.Equal(new[] { false, true, false }, new[] { "Vida1", "Vida2", "Vida3" }.Select(v => Imagen(v).enabled));
	}

	[Fact]
	public void ThreeStarsNeedThePassScoreAndEveryLife()
	{
		// Sixty points with two lives lights stars one and three without AllKill. Ten points with
		// full lives fails the level yet stores AllKill, so that mark follows lives.
		Terminar(60, 2);
		Assert.Equal(new[] { true, false, true, true, false }, new[] { "Estrella1", "Estrella2", "Estrella3", "NivelCompletado", "NivelFallido" }.Select(v => Imagen(v).enabled));
		Assert.Equal("", PlayerPrefs.GetString("AllKillNivel1"));
		Consola.Iniciar();
		Terminar(10, 3);
		Assert.Equal(new[] { true, false, false, false, true }, new[] { "Estrella1", "Estrella2", "Estrella3", "NivelCompletado", "NivelFallido" }.Select(v => Imagen(v).enabled));
		Assert.Equal("True", PlayerPrefs.GetString("AllKillNivel1"));
	}

	[Fact]
	public void BossDrainsTheScoreAndFailsTheLevelBelowItsMark()
	{
		var jefe = Jefe(100);
		int puntos = Nivel.PuntuacionDelNivel;
		Run("wait 3");
		Assert.InRange(puntos - Nivel.PuntuacionDelNivel, 2, 4);
		jefe.CapasBirds = 0;
		Matar();
		// With guards and birds cleared, 63 keeps the level running and 62 fails it.
		Nivel.PuntuacionDelNivel = 63;
		Run("wait 0.1");
		Assert.False(Nivel.EsGameOver);
		Nivel.PuntuacionDelNivel = 62;
		Run("wait 0.1");
		Assert.True(Imagen("NivelFallido").enabled);
	}

	[Fact]
	public void BonusLevelOpensAtOnceForASignedInPlayer()
	{
		Run("press Control_Botones botonGooglePlay", "press Control_Botones Nivel33", "wait 1");
		Assert.Equal("Nivel33", Application.loadedLevelName);
	}

	[Fact]
	public void RatingCounterStopsAt18AndPromptsOnlyAt16()
	{
		// Each pair is the counter before and after one visit to About and back. None of these
		// three cases moves the rating panel from y -1000.
		foreach (var (antes, despues) in new[] { (15, 16), (17, 18), (18, 18) })
		{
			PlayerPrefs.SetInt("RateGame", antes);
			Run("press Control_Botones botonInformacion", "wait 1", "press Control_Botones botonAtras", "wait 1");
			Assert.Equal((despues, -1000f), (PlayerPrefs.GetInt("RateGame"), Obj("RateGame").transform.localPosition.y));
		}
	}

	[Fact]
	public void LeavingTheAppKeepsAPausedLevelPaused()
	{
		EntrarNivel(1);
		// Leaving and returning must not resume a level paused by PausaHome.
		Run("press ControlNivel PausaHome", "pause", "resume", "wait 0.1");
		Assert.Equal(0f, Time.timeScale);
	}

	[Fact]
	public void MusicSurvivesSceneLoadsAsOneObject()
	{
		Run("press Control_Botones botonInformacion", "wait 1", "press Control_Botones botonAtras", "wait 1");
		// After two loads, exactly one object carries Musica.
		Assert.Single(Player.Objects, g => g.GetComponent<Musica>() != null);
	}
}
