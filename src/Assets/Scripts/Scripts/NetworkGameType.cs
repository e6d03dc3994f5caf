/*
 * Holds string identifiers for network game types, which add a prefix to the GameType names, and
 * the status texts in NetworkStatus. Chat1 checks ngm1.status against Disconnected.
 */
using UnityEngine;

public static class NetworkGameType
{
	public static string GT_15KD_v2B = "Brinovo.NW2.15KD.v2B";
	public static string GT_15KD_2PvB = "Brinovo.NW2.15KD.2PvB";
	public static string GT_15KD_3P = "Brinovo.NW2.15KD.3P";
}

public static class NetworkStatus {
	
	public static string Disconnected = "Disconnected";
	public static string LookingForPlayers = "Looking for players";
	public static string WaitingConfirmation = "Waiting confirmation";
	public static string StartingGame = "Starting game";
	public static string PlayingGame = "Playing game";
	public static string EndingGame = "Ending game";
}
