using System;
using UnityEngine;

// The start: dotnet run --project example [-- PREFS_FILE], then one command a line.
public static class Program
{
	public static void Main(string[] args)
	{
		Consola.Iniciar(args.Length > 0 ? args[0] : null);
		string linea;
		while (!Player.Quitting && (linea = Console.ReadLine()) != null && linea.Trim() != "quit")
			if (linea.Trim().Length > 0) Consola.Ejecutar(linea);
	}
}
