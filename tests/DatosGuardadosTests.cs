/*
 * Checks how saved settings travel between PlayerPrefs and the static fields of GameManager and
 * its companions. A first run with no saved keys writes every default and loads it. A second run
 * started with kept data reads back what the previous session wrote. ResetSettings wipes progress
 * but keeps coins and sponsors. The write helpers build comma-joined strings from the first n
 * entries of their lists. Every test begins with Host.Reset or Juego.Arrancar because all of this
 * state is static and shared between tests.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class DatosGuardadosTests
{
	[Fact]
	public void AFirstRunWritesAndLoadsEveryDefault()
	{
		// Host.Reset with no argument starts from an empty world, so the loader below sees no
		// saved keys and takes the first-run path.
		Host.Reset();
		// The statics are set away from their defaults so the asserts prove the loader overwrote
		// them. For example nivelTemporada goes from 5 to 0, monedas from 7 to 0 and
		// diffSeleccionada from 2 to -1.
		GameManager.Sonido_Status = GameManager.Musica_Status = false;
		GameManager.controlSensibility = 0; GameManager.camaraGuardada = 0; GameManager.nivelTemporada = 5;
		GameManager.monedas = 7; GameManager.diffSeleccionada = 2; DailyAchievement.indiceLogroDaily = 3;
		// Cleared here so the assert at the end shows the loader set it again.
		GetSetPlayerPrefs.scriptGetSetPlayerPrefsLoaded = false;
		// The loader scene's saved-data part, as the engine starts it.
		var cargador = new GameObject("GameManager");
		// Only these two components are attached, and one Host.Step is enough for both to do their
		// first-run work.
		cargador.AddComponent<Configuracion>();
		cargador.AddComponent<GetSetPlayerPrefs>();
		Host.Step();

		Assert.True(GameManager.Sonido_Status && GameManager.Musica_Status);
		Assert.Equal("ON", PlayerPrefs.GetString("Music"));
		Assert.Equal(0.6f, GameManager.controlSensibility);
		Assert.Equal(1, GameManager.camaraGuardada);
		Assert.True(GameManager.primeraCamaraIniciada);
		Assert.Equal(1, GameManager.primeraEjecucionDelJuego);
		Assert.Equal(0, GameManager.nivelTemporada);
		Assert.Equal(0, GameManager.monedas);
		Assert.Equal(1, GameManager.numTorneoHotRace);
		Assert.True(GameManager.puedoJugarHotRace);
		Assert.Equal(-1, GameManager.diffSeleccionada);
		// The daily index started at 3, and the key is read with a -1 default, so this holds only
		// if the chosen index was both written and loaded, whatever that index is.
		Assert.Equal(DailyAchievement.indiceLogroDaily, PlayerPrefs.GetInt("indiceLogroDaily", -1));
		// Eight zeros, one season score per entry.
		Assert.Equal("0,0,0,0,0,0,0,0", PlayerPrefs.GetString("PuntosTemporada"));
		Assert.Equal("0,0,0,0", CalidadSegunFPS.calidadesBetadas);
		Assert.Equal(0, PlayerPrefs.GetInt("Calidad_Grafica"));
		Assert.Equal(-1, PlayerPrefs.GetInt("TempDiffSeleccionada"));
		Assert.True(GetSetPlayerPrefs.scriptGetSetPlayerPrefsLoaded);
	}

	[Fact]
	public void ASecondRunLoadsTheSavedValues()
	{
		// The first start writes every default; the keys below then overwrite some of them, as a
		// previous session would.
		Juego.Arrancar();
		PlayerPrefs.SetString("Sound", "OFF");
		PlayerPrefs.SetFloat("Sensibility", 0.8f);
		PlayerPrefs.SetInt("toggleCamera", 2);
		PlayerPrefs.SetInt("NivelTemporada", 3);
		PlayerPrefs.SetInt("TemporadaAcabada", 1);
		PlayerPrefs.SetInt("Monedas", 1500);
		PlayerPrefs.SetString("PuntosTemporada", "1,2,3,4,5,6,7,8");
		// Records are split by the ¢ character and fields by commas, eight per record. For the
		// first one: driver name, race position 1, qualifying position 2, team, race time text
		// "1:00.50", qualifying points 25, race points 10, race time 60.5.
		PlayerPrefs.SetString("CocheTemporadaClase", "Ana,1,2,Rojo,1:00.50,25,10,60.5¢Luis,2,1,Azul,1:01.00,30,8,61");
		GetSetPlayerPrefs.SetDificultadGeneral(2, 3, 1);
		Host.Spawn<newUI_GenericToggleButton>("RaceLine").Toggle("RACELINE");
		// Quitting ends the session; clearing the car list and the camera flag makes the reload
		// refill them from storage.
		Application.Quit();
		GameManager.cochesTemporada.Clear();
		GameManager.primeraCamaraIniciada = false;

		// conservarDatos keeps PlayerPrefs, so this start is not a first run.
		Juego.Arrancar(conservarDatos: true);
		Assert.Equal(0, GameManager.primeraEjecucionDelJuego);
		Assert.False(GameManager.Sonido_Status);
		// Music was never overwritten, so it keeps the ON written by the first run.
		Assert.True(GameManager.Musica_Status);
		Assert.Equal(0.8f, GameManager.controlSensibility);
		Assert.Equal(2, GameManager.camaraGuardada);
		Assert.False(GameManager.primeraCamaraIniciada);
		Assert.Equal(3, GameManager.nivelTemporada);
		Assert.True(GameManager.temporadaAcabada);
		Assert.Equal(1500, GameManager.monedas);
		Assert.Equal(new[] { 1, 2, 3, 4, 5, 6, 7, 8 }, GameManager.puntosCorredores);
		Assert.Equal(2, GameManager.cochesTemporada.Count);
		CocheTemporadaStats ana = GameManager.cochesTemporada[0], luis = GameManager.cochesTemporada[1];
		Assert.Equal(("Ana", 1, 2, "Rojo", "1:00.50", 25, 10, 60.5f), (ana.nombreConductor, ana.posCarrera, ana.posClasificatoria, ana.nombreEquipo, ana.tiempoCarrera, ana.puntosClasificatoria, ana.puntosCarrera, ana.tiempoCarreraFloat));
		Assert.Equal(("Luis", 30, 61f), (luis.nombreConductor, luis.puntosClasificatoria, luis.tiempoCarreraFloat));
		// SetDificultadGeneral's three arguments map in order to difficulty, consecutive wins and
		// consecutive losses, and all three survive the restart.
		Assert.Equal((2, 3, 1), (GameManager.Dificultad_General, GameManager.victoriasConsecutivas, GameManager.derrotasConsecutivas));
		// Toggling the RaceLine button saved showRaceLine as 1.
		Assert.Equal(1, GameManager.showRaceLine);
	}

	[Fact]
	public void ResetSettingsWipesAllButCoinsAndSponsorsAndSavesNoStars()
	{
		Juego.Arrancar();
		GameManager.monedas = 900;
		GameManager.patrocinios = 3;
		PlayerPrefs.SetString("Campeonato_1", "3,10.5,2,20");
		PlayerPrefs.SetInt("Estrellas", 5);
		PlayerPrefs.SetString("Music", "OFF");
		GameManager.Musica_Status = false;

		// A saved championship, five stars, music OFF, coins and sponsors are in place, so the
		// asserts below can tell what was wiped from what was kept.
		GetSetPlayerPrefs.ResetSettings();
		Assert.False(PlayerPrefs.HasKey("Campeonato_1"));
		// GetInt defaults to 0, so this holds whether the key was written as zero or deleted.
		Assert.Equal(0, PlayerPrefs.GetInt("Estrellas"));
		Assert.Equal((900, 3), (GameManager.monedas, GameManager.patrocinios));
		Assert.Equal((900, 3), (PlayerPrefs.GetInt("Monedas"), PlayerPrefs.GetInt("Patrocinios")));
		Assert.True(GameManager.Musica_Status);
		Assert.Equal("ON", PlayerPrefs.GetString("Music"));
		// The reset marks the next start as a first run again.
		Assert.Equal(1, GameManager.primeraEjecucionDelJuego);
	}

	[Fact]
	public void TheWriteHelpersBuildTheirStrings()
	{
		Host.Reset();
		// A count of 2 writes only the first two pairs, interleaved int then float: 3,12.5 and
		// 1,20. The third pair is dropped.
		GetSetPlayerPrefs.WriteStringPlayerPrefs(2, "Campeonato_4", new List<int> { 3, 1, 2 }, new List<float> { 12.5f, 20f, 9f });
		Assert.Equal("3,12.5,1,20", PlayerPrefs.GetString("Campeonato_4"));
		// With a count of 1, only the first entry of each of the three lists is written, as
		// 2,10,31.5.
		GetSetPlayerPrefs.WriteTemporadaPlayerPrefs(1, "Temporada", new List<int> { 2, 1 }, new List<int> { 10, 25 }, new List<float> { 31.5f, 30f });
		Assert.Equal("2,10,31.5", PlayerPrefs.GetString("Temporada"));
		// Five flags in, four out: only the first four are kept.
		GetSetPlayerPrefs.WriteQualityFlag(new List<int> { 1, 0, 1, 0, 1 });
		Assert.Equal("1,0,1,0", PlayerPrefs.GetString("CalidadesBetadas"));
		// numChampionships caps the unlocked-level list: three of the four entries are saved.
		LoadCampeonatos.numChampionships = 3;
		GetSetPlayerPrefs.SetNivelDesbloquedo(new List<int> { 2, 0, 5, 7 });
		Assert.Equal("2,0,5", PlayerPrefs.GetString("NivelDesbloqueado"));
	}
}
