/*
 * Each test starts a new run with Partida.Iniciar, which deletes the PlayerPrefs file unless it is
 * given false, and gets the game's scripts by tag or name. It then calls their methods directly,
 * without driving input, to pin down rules for stats, items, saving, damage, weapons, range checks
 * and network search. Every test goes through the engine's shared static state and one PlayerPrefs
 * file, which is why the assembly turns off parallel test runs.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The rules the jobs rest on, through the scripts as the running game holds them.
public class ReglasTests
{
	[Fact]
	public void RatiosAreMinusOneWithoutDeathsOrShots()
	{
		Partida.Iniciar();
		GameData1 gd1 = Partida.De<GameData1>("GameData");
		// With no deaths and no shots both ratios are -1, so there is no division by zero.
		gd1.CalcularRatios(0);
		Assert.Equal(-1, gd1.playerGameStats[0].killsToDeathsRate);
		Assert.Equal(-1, gd1.playerGameStats[0].hitRate);
		for (int i = 0; i < 3; i++) gd1.ContarKill(0);
		gd1.ContarDeath(0);
		gd1.ContarDeath(0);
		for (int i = 0; i < 4; i++) gd1.ContarShot(0);
		gd1.ContarHit(0);
		// CalcularRatios is not called again, so the counting methods must refresh the ratios
		// themselves: 3 kills over 2 deaths gives 1.5, and 1 hit over 4 shots gives 0.25.
		Assert.Equal(1.5f, gd1.playerGameStats[0].killsToDeathsRate);
		Assert.Equal(0.25f, gd1.playerGameStats[0].hitRate);
	}

	[Fact]
	public void PositionsGoByKillsThenDeathsThenHitRateAndShareASecondPlace()
	{
		Partida.Iniciar();
		GameData1 gd1 = Partida.De<GameData1>("GameData");
		// The expected ranking shows that the second argument is kills, the third deaths and the
		// seventh hit rate. All three players have 5 kills; player 0 has 3 deaths against the
		// others' 2, and players 1 and 2 then differ only by hit rate, 0.1 against 0.3.
		gd1.playerGameStats[0].Initialize(0, 5, 3, 0, 10, 2, 0.2f, 0, 0);
		gd1.playerGameStats[1].Initialize(0, 5, 2, 0, 10, 1, 0.1f, 0, 0);
		gd1.playerGameStats[2].Initialize(0, 5, 2, 0, 10, 3, 0.3f, 0, 0);
		Assert.Equal(1, gd1.CompararPlayers(0, 1));
		Assert.Equal(2, gd1.CompararPlayers(1, 2));
		gd1.CalcularPosiciones();
		// Fewer deaths and then a higher hit rate rank higher: player 2 comes first, player 1
		// second and player 0, with the most deaths, third.
		Assert.Equal(new[] { 3, 2, 1 }, gd1.playerGameStats.Select(s => s.finalPosition));

		gd1.playerGameStats[0].Initialize(0, 9, 3, 0, 10, 2, 0.2f, 0, 0);
		gd1.playerGameStats[2].Initialize(0, 5, 2, 0, 10, 1, 0.1f, 0, 0);
		// Players 1 and 2 now hold identical stats, so CompararPlayers gives -1 for a tie, and
		// both share position 2 behind player 0, who has 9 kills.
		Assert.Equal(-1, gd1.CompararPlayers(1, 2));
		gd1.CalcularPosiciones();
		Assert.Equal(new[] { 1, 2, 2 }, gd1.playerGameStats.Select(s => s.finalPosition));
	}

	[Fact]
	public void SkullItemsNeverTakeAZeroWeightAndCanTakeEveryWeightedOne()
	{
		Partida.Iniciar();
		// The controller is added to a new object, not taken from a scene, so
		// InicializarListaItems must be called before any draw.
		Controller1 controller = new GameObject("Controller").AddComponent<Controller1>();
		controller.InicializarListaItems();
		// 3000 draws from the skull list must never give the normal shot and must between them
		// give all six weighted items.
		string[] elegidos = Enumerable.Range(0, 3000).Select(i => controller.ElegirItemPonderado(controller.listaPonderadaItemsCalavera).tipo).ToArray();
		Assert.DoesNotContain("DisparoNormal", elegidos);
		Assert.Equal(new[] { "BlackHole", "Flamethrower", "HeatSeeker", "LaserBeam", "Meteor", "OutOfAmmo" }, elegidos.Distinct().OrderBy(t => t));
	}

	[Fact]
	public void PlayerDataSavesLoadsAndDeletesAPlayerOverANewRun()
	{
		Partida.Iniciar();
		PlayerData1 pd1 = Partida.De<PlayerData1>("PlayerData");
		// A fresh run gives graphic quality 3 to all six slots and a hit rate of -1 to a slot that
		// has never played.
		Assert.Equal(new[] { 3, 3, 3, 3, 3, 3 }, pd1.playerGraphicQSettings);
		Assert.Equal(-1, pd1.playerStatss_15KD_3P[3].hitRate);
		pd1.playerNames[3] = "Eva";
		pd1.playerLevels[3] = 4;
		pd1.playerStatss_15KD_v2B[3].numberKills = 12;
		pd1.playerStatss_15KD_3P[3].hitRate = 0.25f;
		pd1.SavePlayerPrefs();

		// Iniciar(false) keeps the prefs file, so the new run reloads what SavePlayerPrefs wrote
		// for slot 3.
		Partida.Iniciar(false);
		pd1 = Partida.De<PlayerData1>("PlayerData");
		Assert.Equal(new object[] { "Eva", 4, 12, 0.25f }, new object[] { pd1.playerNames[3], pd1.playerLevels[3], pd1.playerStatss_15KD_v2B[3].numberKills, pd1.playerStatss_15KD_3P[3].hitRate });
		pd1.selectedPlayerIndex = 3;
		// No save follows DeletePlayer, so the reset to an empty name, level 1, 0 kills and a hit
		// rate of -1 seen after the next run must be written by DeletePlayer itself.
		pd1.DeletePlayer();

		Partida.Iniciar(false);
		pd1 = Partida.De<PlayerData1>("PlayerData");
		Assert.Equal(new object[] { "", 1, 0, -1f }, new object[] { pd1.playerNames[3], pd1.playerLevels[3], pd1.playerStatss_15KD_v2B[3].numberKills, pd1.playerStatss_15KD_3P[3].hitRate });
	}

	[Fact]
	public void HitsLowerLifeTheMeteorHalvesThemAndAKillExplodesCountsAndRespawns()
	{
		Partida.AlJuego();
		Engine.Wait(3);
		GameData1 gd1 = Partida.De<GameData1>("GameData");
		Nave1 nave = Partida.Nave(0);
		float vida = nave.nivelVidaDest;
		// The second RPC argument is the shooter. The 5-point hit further down credits the kill to
		// player 1.
		nave.networkView.RPC("Hit", RPCMode.AllBuffered, 0.2f, 1);
		Assert.Equal(vida - 0.2f, nave.nivelVidaDest, 4);
		nave.recogerCalavera("Meteor");
		nave.networkView.RPC("Hit", RPCMode.AllBuffered, 0.2f, 1);
		Assert.Equal(0.9f, nave.nivelVidaDest, 4);

		int muertes = gd1.playerGameStats[0].numberDeaths, kills = gd1.playerGameStats[1].numberKills;
		nave.networkView.RPC("Hit", RPCMode.AllBuffered, 5f, 1);
		Assert.False(nave.Activa());
		Assert.Equal(muertes + 1, gd1.playerGameStats[0].numberDeaths);
		Assert.Equal(kills + 1, gd1.playerGameStats[1].numberKills);
		Engine.Step();
		Assert.NotEqual(new Vector3(0, 0, 100), Camera.main.transform.position);
		// Respawn falls between 3.9 and 4.1 seconds after the death. The ship then comes back with
		// the normal shot, whatever weapon it held before.
		Engine.Wait(3.9f);
		Assert.False(nave.Activa());
		Engine.Wait(0.2f);
		Assert.True(nave.Activa());
		Assert.Equal("DisparoNormal", nave.armaSeleccionada);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void TheHeatSeekerTurnsTowardAnEnemyAndASwitchedFlamethrowerStaysOut()
	{
		Partida.AlJuego();
		Engine.Wait(3);
		Nave1 nave = Partida.Nave(0);
		// The ship sits at the origin. Enemy 1 is 40 units away along the heading turned 30
		// degrees about z, and enemy 2 is 40 units straight behind, so only enemy 1 lies ahead.
		nave.transform.position = Vector3.zero;
		Vector3 rumbo = nave.transform.forward;
		Vector3 haciaEnemigo = Quaternion.Euler(0, 0, 30) * rumbo;
		Partida.Nave(1).transform.position = haciaEnemigo * 40;
		Partida.Nave(2).transform.position = rumbo * -40;
		nave.recogerCalavera("HeatSeeker");
		nave.networkView.RPC("Disparar", RPCMode.AllBuffered);
		Transform misil = GameObject.Find("Misil1(Clone)").transform;
		Engine.Wait(0.1f);
		// After 0.1 s the missile must have turned more than 10 degrees off the heading and be
		// within 25 degrees of the line to enemy 1.
		Assert.True(Vector3.Angle(rumbo, misil.forward) > 10);
		Assert.True(Vector3.Angle(haciaEnemigo, misil.forward) < 25);

		nave.recogerCalavera("Flamethrower");
		nave.networkView.RPC("Disparar", RPCMode.AllBuffered);
		// Switching to LaserBeam and back to Flamethrower must not leave the flame running: heat
		// is back to 0 half a second later.
		nave.recogerCalavera("LaserBeam");
		nave.recogerCalavera("Flamethrower");
		Engine.Wait(0.5f);
		Assert.Equal(0, nave.nivelCalentamientoDest);
	}

	[Fact]
	public void OutOfRangePlayerOrShipNumbersAreIgnored()
	{
		Partida.AlPlayerSelect();
		ControllerPlayerSelect controller = Partida.En<ControllerPlayerSelect>("Main Camera");
		GameData1 gd1 = Partida.De<GameData1>("GameData");
		// There are three players and three ships, so player 3, ship 3 and player -1 are all out
		// of range. None of these calls may select a ship, count a selection or add a name.
		controller.CPS_SolicitarSeleccion(3, 0);
		controller.CPS_ConfirmarSeleccion(0, 3);
		controller.CPS_ConfirmarSeleccion(-1, 0);
		controller.CPS_SendPlayerData(5, "Intruso", PlayerType.human, 1, 0, 1);
		Assert.Equal(new[] { -1, -1, -1 }, gd1.playerNaveSeleccionada);
		Assert.Equal(0, controller.cuentaSelecciones);
		Assert.DoesNotContain("Intruso", gd1.playerNames);

		gd1.ngm1.NPM_SyncGameStats(3, 1, 15, 0, -1, 0, 0, -1, 0, 0);
		gd1.ngm1.NPM_SyncGameStats(-1, 1, 15, 0, -1, 0, 0, -1, 0, 0);
		Assert.Equal(0, gd1.playerGameStats.Sum(s => s.numberKills));
		// Player 2 is in range, and the third argument lands as its kill count of 15.
		gd1.ngm1.NPM_SyncGameStats(2, 1, 15, 0, -1, 0, 0, -1, 0, 0);
		Assert.Equal(15, gd1.playerGameStats[2].numberKills);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void SearchesCallBackOfflineWaitForPlayersOnlineAndCancelToDisconnected()
	{
		Partida.AlMenu();
		NetworkGameManager ngm = Partida.De<GameData1>("GameData").ngm1;
		int llamadas = 0;
		// GT_15KD_v2B plays offline. Its callback is not called within BuscarPartida itself, but
		// only after two engine steps, and the status then becomes StartingGame.
		ngm.BuscarPartida(GameType.GT_15KD_v2B, () => llamadas++);
		Assert.Equal(0, llamadas);
		Engine.Step();
		Engine.Step();
		Assert.Equal(1, llamadas);
		Assert.Equal(NetworkStatus.StartingGame, ngm.status);
		ngm.CancelarBusquedaPartida();
		Assert.Equal(NetworkStatus.Disconnected, ngm.status);
		Assert.False(Network.isServer);

		// GT_15KD_3P goes online instead. Two steps register a server that waits for players, and
		// the callback is not called again, so the count stays 1.
		ngm.BuscarPartida(GameType.GT_15KD_3P, () => llamadas++);
		Engine.Step();
		Engine.Step();
		Assert.True(ngm.serverRegistered);
		Assert.True(ngm.esperandoJugadores);
		Assert.True(Network.isServer);
		Assert.Equal(NetworkStatus.LookingForPlayers, ngm.status);
		Assert.Equal(1, llamadas);
		ngm.CancelarBusquedaPartida();
		Assert.Equal(NetworkStatus.Disconnected, ngm.status);
		Assert.Equal(0, ngm.numeroJugadores);
		Assert.False(Network.isServer);
	}
}
