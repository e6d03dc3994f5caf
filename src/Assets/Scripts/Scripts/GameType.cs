/*
 * String identifiers for the three game types, held in static fields.
 */
using UnityEngine;

public static class GameType
{
	public static string GT_15KD_v2B = "15KD.v2B";
	public static string GT_15KD_2PvB = "15KD.2PvB";
	public static string GT_15KD_3P = "15KD.3P";
}
