/*
 * Registers the scenes, installs Mostrar as the engine's after-step callback, then turns each
 * command line into an Engine input call. Mostrar prints only changes of level and of on-screen
 * text.
 */
using System;
using System.Globalization;
using UnityEngine;

// The start: loads the first scene, then plays typed commands, one a line, until the input ends or "quit".
public static class Program
{
	/// <summary>
	/// nivel starts as null, so the first Mostrar always prints the level. pantalla starts empty,
	/// so an empty first screen prints nothing.
	/// </summary>
	static string nivel;
	static string pantalla = "";

	public static void Main()
	{
		Escenas.Registrar();
		Engine.StepDone = Mostrar;
		Engine.Start(Escenas.Primera);
		// Engine.Start loads the scene without stepping, so StepDone has not fired yet and the
		// first scene must be shown here.
		Mostrar();
		string linea;
		while ((linea = Console.ReadLine()) != null && linea.Trim() != "quit")
			if (linea.Trim() != "" && !Ejecutar(linea.Trim().Split(' ', 2)))
				Console.WriteLine("Bad command: " + linea);
	}

	static bool Ejecutar(string[] partes)
	{
		string resto = partes.Length > 1 ? partes[1] : "";
		string[] args = resto.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// A word that does not parse becomes NaN and fails the checks below. For "click 10 x" the
		// sum 10 + NaN is NaN, so the command is rejected. "type" passes resto unsplit, so its
		// spaces survive.
		float[] numeros = Array.ConvertAll(args, a => float.TryParse(a, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : float.NaN);
		switch (partes[0])
		{
			case "wait" when numeros.Length == 1 && numeros[0] >= 0: Engine.Wait(numeros[0]); return true;
			case "click" when numeros.Length == 2 && !float.IsNaN(numeros[0] + numeros[1]): Engine.Click(numeros[0], numeros[1]); return true;
			case "move" when numeros.Length == 2 && !float.IsNaN(numeros[0] + numeros[1]): Engine.Move(numeros[0], numeros[1]); return true;
			case "key" when args.Length == 1: Engine.Key(args[0]); return true;
			case "hold" when args.Length == 2 && numeros[1] > 0: Engine.Hold(args[0], numeros[1]); return true;
			case "type" when resto != "": Engine.Write(resto); return true;
		}
		return false;
	}

	// Prints each level loaded and the screen's texts whenever they change.
	static void Mostrar()
	{
		if (Engine.Level != nivel)
		{
			nivel = Engine.Level;
			Console.WriteLine("== level " + nivel);
		}
		string textos = string.Join(" | ", Engine.Texts);
		if (textos != pantalla)
		{
			pantalla = textos;
			if (textos != "") Console.WriteLine("[screen] " + textos);
		}
	}
}
