/*
 * Text labels for a human player and a bot, held in static fields.
 */
using UnityEngine;

public static class PlayerType {
	
	public static string human = "Human";
	public static string bot = "Bot";
}
