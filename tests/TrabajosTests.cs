/*
 * Each test drives the game from its first scene as a player would, with clicks at fixed screen
 * coordinates, typed text, key presses and waits measured in seconds of game time. It then checks
 * the loaded scene, the drawn texts and textures, and script fields. Partida's steps chain, each
 * one building on the one before, and passing false to them keeps the PlayerPrefs file so that
 * persistence can be checked in the next run. Most tests end by checking that Engine.Errors is
 * empty.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// One test a job, from the start, driving input as a player would.
public class TrabajosTests
{
	[Fact]
	public void LogoFadesInAndLoadsThePresentation()
	{
		Partida.Iniciar();
		// At 6 s the first scene is still loaded and drawing the logo over black, and by 7 s
		// presentacion1 has loaded, so the switch falls between the two.
		Engine.Wait(6);
		Assert.Equal(Escenas.Primera, Engine.Level);
		Assert.Contains("logoBrinovo", Engine.Textures);
		Assert.Contains("texBlack", Engine.Textures);
		Assert.Empty(Engine.Errors);
		Engine.Wait(1);
		Assert.Equal("presentacion1", Engine.Level);
	}

	[Fact]
	public void PresentationShowsTitlesAndAClickLoadsTheBicycles()
	{
		Partida.Iniciar();
		Engine.Wait(6.6f);
		// The titles object does not exist at 6.6 s but does at 7.8 s.
		Assert.Null(GameObject.Find("Presentacion1"));
		Engine.Wait(1.2f);
		Assert.NotNull(GameObject.Find("Presentacion1"));
		Assert.NotNull(GameObject.Find("Luz2"));
		// A click at about 7.8 s is not enough to leave the presentation: the scene is unchanged
		// 1.2 s later. The second click plays fxClick and loads Bicicletas within 1.1 s.
		Engine.Click(500, 400);
		Engine.Wait(1.2f);
		Assert.Equal("presentacion1", Engine.Level);
		Engine.Click(500, 400);
		Assert.Equal("fxClick", Partida.De<AudioController1>("AudioController").audioSourceFX.ultimoDisparo.name);
		Engine.Wait(1.1f);
		Assert.Equal("Bicicletas", Engine.Level);
	}

	[Fact]
	public void PlayerSlotsRefuseAnEmptyNameAndKeepTheNamedPlayerForTheNextRun()
	{
		Partida.AlBicicletas();
		// All six slots start empty, since Iniciar deleted the prefs.
		Assert.Equal(6, Engine.Texts.Count(t => t == "New Player ..."));
		Engine.Click(370, 190);
		// Confirming with no name typed keeps the name prompt open and leaves slot 0's name as an
		// empty string.
		Engine.Click(500, 250);
		Assert.True(Partida.Pantalla("Player Name"));
		Assert.Equal("", Partida.De<PlayerData1>("PlayerData").playerNames[0]);
		Engine.Write("Ana");
		Engine.Click(500, 250);
		Assert.True(Partida.Pantalla("Main Menu"));

		// Passing false keeps the prefs, so the next run shows Ana in slot 0 at level 1.
		Partida.AlBicicletas(false);
		Assert.True(Partida.Pantalla("Ana"));
		Engine.Click(370, 190);
		Assert.True(Partida.Pantalla("Player: Ana - Level 1"));
	}

	[Fact]
	public void MainMenuLeadsToItsScreensAndExitReturnsToTheSlots()
	{
		Partida.AlMenu();
		Assert.True(Partida.Pantalla("Player: Ana - Level 1"));
		// Each pair of clicks opens a screen and then leaves it: the first pair comes back to the
		// main menu, and the last leads back to player selection.
		Engine.Click(370, 300);
		Engine.Click(600, 245);
		Assert.True(Partida.Pantalla("Main Menu"));
		Engine.Click(370, 190);
		Assert.True(Partida.Pantalla("15 Kills Deathmatch"));
		Engine.Click(500, 360);
		Engine.Click(600, 300);
		Assert.True(Partida.Pantalla("Select Player"));
	}

	[Fact]
	public void GameOptionsActOnSoundAndQualitySaveAndDeleteThePlayer()
	{
		Partida.AlMenu();
		Engine.Click(600, 190);
		Engine.Click(610, 200);
		Engine.Click(565, 256);
		Engine.Click(682, 320);
		AudioController1 ac1 = Partida.De<AudioController1>("AudioController");
		// The option clicks set the effects volume to 0.5, the music volume to 0.2 and quality to
		// 4. The next run reads them back from slot 0 as the whole numbers 5, 2 and 4.
		Assert.Equal(0.5f, ac1.mainFXVolume);
		Assert.Equal(2 * 0.1f, ac1.mainMusicVolume);
		Assert.Equal(4, QualitySettings.GetQualityLevel());
		Engine.Click(500, 370);
		Assert.True(Partida.Pantalla("Main Menu"));

		Partida.Iniciar(false);
		PlayerData1 pd1 = Partida.De<PlayerData1>("PlayerData");
		Assert.Equal(new[] { 5, 2, 4 }, new[] { pd1.playerSoundFxSettings[0], pd1.playerMusicSettings[0], pd1.playerGraphicQSettings[0] });
		Partida.AlBicicletas(false);
		Engine.Click(370, 190);
		Engine.Click(600, 190);
		// Delete asks for confirmation first. One step after it is confirmed, all six slots read
		// New Player again, and the empty name is still there in the next run.
		Engine.Click(500, 680);
		Assert.True(Partida.Pantalla("Are you sure?"));
		Engine.Click(600, 360);
		Engine.Step();
		Assert.Equal(6, Engine.Texts.Count(t => t == "New Player ..."));
		Partida.Iniciar(false);
		Assert.Equal("", Partida.De<PlayerData1>("PlayerData").playerNames[0]);
	}

	[Fact]
	public void TrainingOpensLevelsUpToTheHighestAndLocksTheRest()
	{
		Partida.AlMenu();
		Partida.De<PlayerData1>("PlayerData").playerMaxTrainingLevels[0] = 2;
		Engine.Click(370, 250);
		Assert.True(Partida.Pantalla("Level 6"));
		// With a highest level of 2, two of the six training levels are open and 6 - 2 = 4
		// padlocks are drawn.
		Assert.Equal(4, Engine.Textures.Count(t => t == "texCandado"));
		Engine.Click(500, 370);
		Assert.True(Partida.Pantalla("Main Menu"));
	}

	[Fact]
	public void OfflineGameStartsTheServerCrashesTheBicyclesAndLoadsPlayerSelect()
	{
		Partida.AlMenu();
		Engine.Click(370, 190);
		Engine.Click(500, 250);
		Assert.False(Network.isServer);
		// The server starts one step after the click, not during it. The bicycles crash, the Ovni1
		// particles play at 4.1 s, and PlayerSelect loads about 5 s after that.
		Engine.Click(500, 190);
		Engine.Step();
		Assert.True(Network.isServer);
		Assert.Equal("Chocando", Partida.En<Animator>("Bicicleta1").estado);
		Engine.Wait(4.1f);
		Assert.True(Partida.En<ParticleSystem>("Ovni1").isPlaying);
		Assert.Equal("Bicicletas", Engine.Level);
		Engine.Wait(5);
		Assert.Equal("PlayerSelect", Engine.Level);
	}

	[Fact]
	public void PlayerSelectTurnsChoosesLetsTheBotsTakeTheOthersAndStarts()
	{
		Partida.AlPlayerSelect();
		ControllerPlayerSelect controller = Partida.En<ControllerPlayerSelect>("Main Camera");
		GameData1 gd1 = Partida.De<GameData1>("GameData");
		// The player moves to ship 1 and picks it, and the bots take ships 0 and 2, giving 1, 0,
		// 2. Only the grey ship at index 0 stays active.
		Engine.Key("right");
		Engine.Key("space");
		Engine.Wait(2);
		Assert.Equal(new[] { 1, 0, 2 }, gd1.playerNaveSeleccionada);
		Assert.True(controller.naveGris[0].gameObject.activeSelf);
		Assert.False(controller.naveGris[1].gameObject.activeSelf);
		Assert.True(Partida.Pantalla("Bot Player 2"));
		Engine.Key("space");
		Engine.Wait(3.1f);
		Assert.Equal("Juego1", Engine.Level);
	}

	[Fact]
	public void MatchCountsDownFliesShootsBringsSkullsAndEndsAtFifteenKills()
	{
		Partida.AlJuego();
		Controller1 controller = Partida.En<Controller1>("Controller");
		GameData1 gd1 = Partida.De<GameData1>("GameData");
		// The match stays unstarted for its countdown and has begun after 3 s, with all three
		// ships tagged.
		Assert.False(controller.juegoIniciado);
		Engine.Wait(3);
		Assert.True(controller.juegoIniciado);
		Assert.Equal(3, GameObject.FindGameObjectsWithTag("Nave").Length);

		Nave1 nave = Partida.Nave(0);
		GameObject luzPropulsion = nave.transform.Find("modelo1/LuzPropulsion1").gameObject;
		Vector3 posicion = nave.transform.position;
		Vector3 rumbo = nave.transform.forward;
		bool propulsando = false;
		// The propulsion light is off again once up is released, so StepDone records whether it
		// was on during any step of the half second.
		Engine.StepDone = () => propulsando |= luzPropulsion.activeSelf;
		Engine.Hold("up", 0.5f);
		Engine.StepDone = null;
		Assert.True(propulsando);
		Assert.False(luzPropulsion.activeSelf);
		Assert.NotEqual(posicion, nave.transform.position);
		Engine.Hold("left", 0.3f);
		// Holding left for 0.3 s must turn the ship more than 30 degrees.
		Assert.True(Vector3.Angle(rumbo, nave.transform.forward) > 30);
		int disparos = gd1.playerGameStats[0].numberShots;
		Engine.Key("space");
		Assert.Equal(disparos + 1, gd1.playerGameStats[0].numberShots);
		Assert.True(Partida.Pantalla("Photon Gun"));
		// Hasta advances one step of 1/60 s at a time, so a skull must appear within 8 s of game
		// time. The match may then run up to 900 s until someone reaches 15 kills.
		Assert.True(Partida.Hasta(() => GameObject.FindGameObjectWithTag("Calavera") != null, 8));

		Assert.True(Partida.Hasta(() => Engine.Level == "GameResults", 900));
		Assert.Equal(15, gd1.playerGameStats.Max(s => s.numberKills));
		Assert.True(gd1.playerGameStats.Sum(s => s.numberHits) > 0);
		Assert.True(gd1.playerGameStats.Sum(s => s.numberItemsCollected) > 0);
		Assert.Empty(Engine.Errors);
		// The click on the results screen loads Bicicletas, and the main menu is drawn one step
		// later.
		Engine.Click(800, 685);
		Engine.Wait(3.1f);
		Assert.Equal("Bicicletas", Engine.Level);
		Engine.Step();
		Assert.True(Partida.Pantalla("Main Menu"));
	}

	[Fact]
	public void ResultsRankThePlayersPlaceTheShipsAndLeadBackToTheMenu()
	{
		Partida.AlJuego();
		GameData1 gd1 = Partida.De<GameData1>("GameData");
		Engine.Wait(4);
		// Setting player 2 to 15 kills ends the match within 3 s. Player 2 then ranks first, the
		// text drawn right after "1" is that bot's name, and its ship stands at the first spawn
		// point.
		gd1.playerGameStats[2].numberKills = 15;
		Assert.True(Partida.Hasta(() => Engine.Level == "GameResults", 3));
		Engine.Step();
		ControllerGameResults controller = Partida.En<ControllerGameResults>("Main Camera");
		Assert.Equal(1, gd1.playerGameStats[2].finalPosition);
		Assert.Equal("Bot Player 2", Engine.Texts[Engine.Texts.IndexOf("1") + 1]);
		Assert.Equal(controller.spawnPosition1.transform.position, controller.naves[gd1.playerNaveSeleccionada[2]].transform.position);
		// This results button leads to PlayerSelect, unlike the one the match test uses, which
		// leads back to the menu.
		Engine.Click(600, 685);
		Engine.Wait(3.1f);
		Assert.Equal("PlayerSelect", Engine.Level);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void ChatOpensWithReturnPostsTheLineAndHidesItAfterTenSeconds()
	{
		Partida.AlPlayerSelect();
		Engine.Key("return");
		Assert.True(Partida.Pantalla("Send"));
		Engine.Write("hola");
		// The second return sends the line and closes the input. The line shows with the player's
		// name in colour and is gone after 10 s.
		Engine.Key("return");
		Assert.False(Partida.Pantalla("Send"));
		Assert.Contains("<color=#ff782e>Ana: </color>hola", Engine.Texts);
		Engine.Wait(10.1f);
		Assert.DoesNotContain("<color=#ff782e>Ana: </color>hola", Engine.Texts);
	}

	[Fact]
	public void QualityPanelShowsLevelAndFrameRateAndChangesTheLevel()
	{
		Partida.AlPlayerSelect();
		Assert.True(Partida.Pantalla("Calidad de graficos: 3"));
		// The failure message lists every drawn text, so that a missing FPS line can be traced.
		// The rate must not be zero.
		Assert.True(Engine.Texts.Any(t => t.EndsWith(" FPS") && t != "0.00 FPS"), string.Join("|", Engine.Texts));
		// One click at x 200 raises quality from 3 to 4, and two clicks at x 300 lower it to 2.
		// The panel shows the new level only after a step.
		Engine.Click(200, 735);
		Assert.Equal(4, QualitySettings.GetQualityLevel());
		Engine.Click(300, 735);
		Engine.Click(300, 735);
		Engine.Step();
		Assert.True(Partida.Pantalla("Calidad de graficos: 2"));
	}

	[Fact]
	public void FullScreenIconShowsAfterTheMouseMovesAndTogglesFullScreen()
	{
		Partida.AlMenu();
		// This click, made before the mouse has moved, must not switch to full screen, since the
		// icon is not shown yet.
		Engine.Click(980, 730);
		Assert.False(Screen.fullScreen);
		Assert.DoesNotContain("texMaxOn", Engine.Textures);
		Engine.Move(970, 735);
		Assert.Contains("texMaxOn", Engine.Textures);
		Engine.Click(970, 735);
		Assert.True(Screen.fullScreen);
		Assert.Contains("texRestaurarOn", Engine.Textures);
		// The restore icon hides again once 3 s pass without mouse movement.
		Engine.Wait(3.1f);
		Assert.DoesNotContain("texRestaurarOn", Engine.Textures);
	}
}
