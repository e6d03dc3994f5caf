using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the game through the example's scenes, as a player would at the start's prompt.
public static class Partida
{
	/// <summary>
	/// Every test shares this one prefs file and the static Engine, which is why parallel runs are
	/// disabled for the assembly.
	/// </summary>
	static readonly string prefs = Path.Combine(Path.GetTempPath(), "nitrowarrior2-tests-playerprefs.json");

	// A new run of the game; its PlayerPrefs start empty unless they are kept from the run before.
	public static void Iniciar(bool prefsNuevas = true)
	{
		// The game reads its PlayerPrefs from this file. Deleting it gives a run with empty prefs.
		Environment.SetEnvironmentVariable("NITROWARRIOR2_PLAYERPREFS", prefs);
		if (prefsNuevas) File.Delete(prefs);
		Escenas.Registrar();
		Engine.StepDone = null;
		Engine.Start(Escenas.Primera);
	}

	// From the logo, past the presentation, to the player slots.
	public static void AlBicicletas(bool prefsNuevas = true)
	{
		Iniciar(prefsNuevas);
		Engine.Wait(9.5f);
		Engine.Click(500, 400);
		Engine.Wait(2);
	}

	// On to the main menu, creating the player in the first slot.
	public static void AlMenu(string nombre = "Ana")
	{
		AlBicicletas();
		Engine.Click(370, 190);
		Engine.Write(nombre);
		Engine.Click(500, 250);
	}

	public static void AlPlayerSelect()
	{
		AlMenu();
		Engine.Click(370, 190);
		Engine.Click(500, 190);
		Engine.Wait(11);
	}

	public static void AlJuego()
	{
		AlPlayerSelect();
		Engine.Key("space");
		Engine.Wait(2);
		Engine.Key("space");
		Engine.Wait(4);
	}

	public static T De<T>(string tag) where T : Component => (T)GameObject.FindGameObjectWithTag(tag).GetComponent(typeof(T));

	public static T En<T>(string nombre) where T : Component => (T)GameObject.Find(nombre).GetComponent(typeof(T));

	/// <summary>
	/// Single throws unless exactly one ship carries that player number.
	/// </summary>
	public static Nave1 Nave(int playerNumber) => GameObject.FindGameObjectsWithTag("Nave").Select(g => g.GetComponent<Nave1>()).Single(n => n.playerNumber == playerNumber);

	public static bool Hasta(Func<bool> condicion, float segundos)
	{
		// Steps in 1/60 s frames until the condition holds or the time runs out, then reports the
		// condition as it stands.
		for (float t = 0; t < segundos && !condicion(); t += 1 / 60f) Engine.Step();
		return condicion();
	}

	public static bool Pantalla(string texto) => Engine.Texts.Contains(texto);
}
