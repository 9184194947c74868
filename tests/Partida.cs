using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the example as a new player would and drives it with the example's commands.
public abstract class Partida
{
	protected readonly StringWriter salida = new StringWriter();

	protected Partida()
	{
		Consola.Iniciar();
		UnityEngine.Random.InitState(1);
		Console.SetOut(salida);
		Console.SetError(salida);
	}

	protected static void Run(params string[] lineas)
	{
		foreach (var linea in lineas) Consola.Ejecutar(linea);
	}

	protected static GameObject Obj(string nombre) => GameObject.Find(nombre);
	protected static UI2DSprite Imagen(string nombre) => Obj(nombre).GetComponent<UI2DSprite>();
	protected static GameObject[] Pajaros() => GameObject.FindGameObjectsWithTag("Birds");
	protected static void Matar() => Pajaros().ToList().ForEach(UnityEngine.Object.Destroy);

	protected static void EntrarNivel(int n)
	{
		PlayerPrefs.SetInt("Nivel" + (n - 1), 5000);
		Run("press Control_Botones botonPlay", "wait 1", "press Control_Botones Nivel" + n, "wait 1");
		Assert.Equal("Nivel" + n, Application.loadedLevelName);
	}

	// Lets the level's flock come and go, so that the level can end.
	protected static void AgotarBandada()
	{
		Nivel.PuntuacionDelNivel = 2000;
		Run("wait 0.2");
		Matar();
		Run("wait 0.2");
		Matar();
		Run("wait 0.1");
		Assert.False(Nivel.BandadaEnPantalla);
	}

	// Ends level 1 with the given score and lives.
	protected static void Terminar(int puntos, int vidas)
	{
		EntrarNivel(1);
		AgotarBandada();
		Nivel.PajarosNivel = 0;
		Nivel.Vidas = vidas;
		Nivel.PuntuacionDelNivel = puntos;
		Run("wait 0.2");
		Assert.True(Obj("GameOver").activeSelf);
	}

	// Level 8 with the boss in and its first guard layer round it.
	protected static BossControl Jefe(int puntos)
	{
		EntrarNivel(8);
		AgotarBandada();
		Nivel.PajarosNivel = 0;
		Nivel.PuntuacionDelNivel = puntos;
		Run("wait 1.6");
		return Obj("Boss(Clone)").GetComponent<BossControl>();
	}
}
