/*
 * Checks the top bar ActualizaMenuSuperior. On a timer it shows stars in championships and season
 * points otherwise, along with sponsors and coins. It saves the best score of a finished season
 * for each difficulty. Its buttons open the coin and sponsor windows behind a double-tap lock.
 * BackWindow leaves each scene for the one that scene dictates.
 */
using UnityEngine;
using Xunit;

public class MenuSuperiorTests
{
	[Fact]
	public void TheBarShowsStarsInChampionshipsPointsOtherwiseAndUnlimitedSponsorsAsText()
	{
		Juego.Arrancar();
		ActualizaMenuSuperior barra = ActualizaMenuSuperior.ActualizaMenuSuperiorScript;
		GameManager.Tipo_carrera_actual = GameManager.Tipos_Carrera.Campeonato;
		GameManager.estrellas = 7;
		GameManager.puntosTotales = 40;
		GameManager.patrocinios = 999999;
		GameManager.monedas = 123;
		// Running 0.6 seconds of frames gives the bar's timed refresh a chance to run.
		Host.Run(0.6f);
		Assert.Equal("} 7", barra.Estrellas.text);
		Assert.Equal("{ 999999", barra.Patrocinios.text);
		Assert.Equal("$ 123", barra.Monedas.text);

		GameManager.Tipo_carrera_actual = GameManager.Tipos_Carrera.Temporada;
		GameManager.nivelTemporada = 0;
		// 999999 sponsors still show as a number, while one million shows the Unlimited text.
		GameManager.patrocinios = 1000000;
		Host.Run(0.6f);
		Assert.Equal("} 40", barra.Estrellas.text);
		Assert.Equal("{ Unlimited", barra.Patrocinios.text);
	}

	[Fact]
	public void AFinishedSeasonKeepsTheBestScoreOfItsDifficulty()
	{
		Juego.Arrancar();
		ActualizaMenuSuperior barra = ActualizaMenuSuperior.ActualizaMenuSuperiorScript;
		GameManager.Tipo_carrera_actual = GameManager.Tipos_Carrera.Temporada;
		// With three stages, season level 3 is not yet finished, so no record is written; level 4
		// counts as finished.
		LoadParameters.numStages = 3;
		GameManager.nivelTemporada = 3;
		PlayerPrefs.SetInt("DificultadTemporada", 1);
		GameManager.puntosTotales = 50;
		barra.Actualiza_Datos();
		Assert.False(PlayerPrefs.HasKey("RecordTemporada_Alta"));

		GameManager.nivelTemporada = 4;
		// 50 then 30 keeps the record at 50; a later 60 replaces it.
		foreach (int puntos in new[] { 50, 30 }) { GameManager.puntosTotales = puntos; barra.Actualiza_Datos(); }
		Assert.Equal(50, PlayerPrefs.GetInt("RecordTemporada_Alta"));
		GameManager.puntosTotales = 60;
		barra.Actualiza_Datos();
		Assert.Equal(60, PlayerPrefs.GetInt("RecordTemporada_Alta"));

		// Difficulty 0 saves under Normal and 2 under Extrema, each apart from the Alta record of
		// 1.
		PlayerPrefs.SetInt("DificultadTemporada", 0);
		barra.Actualiza_Datos();
		PlayerPrefs.SetInt("DificultadTemporada", 2);
		GameManager.puntosTotales = 70;
		barra.Actualiza_Datos();
		Assert.Equal(60, PlayerPrefs.GetInt("RecordTemporada_Normal"));
		Assert.Equal(70, PlayerPrefs.GetInt("RecordTemporada_Extrema"));
		Assert.Equal(60, PlayerPrefs.GetInt("RecordTemporada_Alta"));
	}

	[Fact]
	public void ButtonActionLocksAgainstDoubleTapsAndOpensTheCoinAndSponsorWindows()
	{
		Juego.Arrancar();
		ActualizaMenuSuperior barra = ActualizaMenuSuperior.ActualizaMenuSuperiorScript;
		barra.menuCampeonatos = new GameObject("MenuCampeonatos");
		barra.canvasMonedas.SetActive(false);
		barra.canvasPatrocinios.SetActive(false);
		// The lock is a static flag, so it is cleared before the first press.
		ActualizaMenuSuperior.estoyClicando = false;
		// MONEDAS opens the coin window, hides the championships menu and sets back state 107.
		barra.buttonAction("MONEDAS");
		Assert.True(barra.canvasMonedas.activeSelf);
		Assert.False(barra.menuCampeonatos.activeSelf);
		Assert.Equal(107, GameManager.buttonBackState);
		// The lock is still set from the last press, so this press does nothing: the sponsor
		// window stays hidden and the state stays 107.
		barra.buttonAction("PATROCINIOS");
		Assert.False(barra.canvasPatrocinios.activeSelf);
		Assert.Equal(107, GameManager.buttonBackState);

		ActualizaMenuSuperior.estoyClicando = false;
		barra.buttonAction("PATROCINIOS");
		Assert.True(barra.canvasPatrocinios.activeSelf);
		Assert.Equal(108, GameManager.buttonBackState);

		ActualizaMenuSuperior.estoyClicando = false;
		// ESTRELLAS goes to the leaderboard and leaves the lock clear afterwards.
		Assert.Contains("Leaderboard", Salida.De(() => barra.buttonAction("ESTRELLAS")));
		Assert.False(ActualizaMenuSuperior.estoyClicando);
	}

	/// <summary>Presses back on a top bar in that scene and lets the fade run.</summary>
	static string Atras(string escena)
	{
		// Setting the loaded level name directly makes BackWindow act as if it were in that scene;
		// one second of frames lets its fade end.
		Application.loadedLevelName = escena;
		Host.Spawn<ActualizaMenuSuperior>("BarraSuperior").BackWindow();
		Host.Run(1);
		return Application.loadedLevelName;
	}

	[Fact]
	public void BackWindowGoesWhereEachSceneSays()
	{
		Juego.Arrancar();
		Camera.main.gameObject.SetActive(false);
		DragCamera coches = Host.Spawn<DragCamera>("Main Camera");
		// In car selection, state 301 closes the car upgrade panel and 302 the powers panel.
		// Either way the scene stays and the state returns to 300.
		GameManager.buttonBackState = 301;
		Assert.Equal("SeleccionCoches", Atras("SeleccionCoches"));
		Assert.False(coches.panelUPCar.activeSelf);
		Assert.Equal(300, GameManager.buttonBackState);
		GameManager.buttonBackState = 302;
		Atras("SeleccionCoches");
		Assert.False(coches.panelUPPowers.activeSelf);
		Assert.Equal(300, GameManager.buttonBackState);
		// While an upgrade is in progress, back stays in the scene; otherwise it goes to the
		// tournaments menu.
		DragCamera.estoyMejorando = true;
		Assert.Equal("SeleccionCoches", Atras("SeleccionCoches"));
		DragCamera.estoyMejorando = false;
		Assert.Equal("MainMenu_Torneos", Atras("SeleccionCoches"));

		Assert.Equal("Entrada", Atras("MainMenu_Campeonatos"));
		// From tournaments, season mode returns to Entrada and sets startGame, while championship
		// mode returns to the championships menu. A scene with no rule stays where it is.
		GameManager.Tipo_carrera_actual = GameManager.Tipos_Carrera.Temporada;
		Configuracion.startGame = false;
		Assert.Equal("Entrada", Atras("MainMenu_Torneos"));
		Assert.True(Configuracion.startGame);
		GameManager.Tipo_carrera_actual = GameManager.Tipos_Carrera.Campeonato;
		Assert.Equal("MainMenu_Campeonatos", Atras("MainMenu_Torneos"));
		Assert.Equal("SeleccionCoches", Atras("SeleccionSkins"));
		Assert.Equal("Otra", Atras("Otra"));
	}
}
