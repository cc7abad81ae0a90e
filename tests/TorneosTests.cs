/*
 * Builds the tournament stage menu in code, drives it frame by frame through Host, and checks the
 * texts, stars, grid placement, camera position and GameManager fields it produces. The stage
 * prefabs have children at the paths LoadParameters looks up. Campeonato and Temporada set the
 * static GameManager and Configuracion state first, because the scene reads that state as it
 * builds. Each test starts with Juego.Arrancar, most seed PlayerPrefs saves, and the bike test
 * restores StartGame.MiniBikers in a finally block so the flag does not carry into later tests.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TorneosTests
{
	/// <summary>A stage prefab with the children LoadParameters finds; its tag is the field it fills, so a test sees which one was used.</summary>
	static GameObject Etapa(string campo)
	{
		// Both flags come from the field name alone. "Temp" anywhere marks a season stage and a
		// trailing "_MB" marks the bike edition, so stagePrefabDayDry_MB gives motos true and
		// temporada false. Together they choose the terrain folder and the button path.
		bool temporada = campo.Contains("Temp"), motos = campo.EndsWith("_MB");
		string terreno = "Parrilla/" + (motos ? "Terrain_MB/" : "Terrain/");
		string boton = terreno + (temporada ? "frontalTemp/Button" : "Frontal/Button");
		GameObject p = Host.MakePrefab(new GameObject(campo));
		p.tag = campo;
		// Each of these Text children is a slot that LoadParameters writes into (name, three
		// prizes, three sponsor amounts, position, points); Texto reads them back.
		foreach (string t in new[] { "TextNameLevel", "TextPremio1", "TextPremio2", "TextPremio3", "TextPatrocinio1", "TextPatrocinio2", "TextPatrocinio3", "TextPosition", "TextPoints" })
			Host.Child(p, "Parrilla/Canvas/" + t).AddComponent<Text>();
		// patrocinio and x10 are plain objects; the tests only check whether the scene switched
		// them on or off.
		Host.Child(p, "Parrilla/Canvas/patrocinio");
		Host.Child(p, "Parrilla/Canvas/x10");
		Host.Child(p, boton).AddComponent<Animator>();
		// Season stages get a label on their button, which the season test expects to read
		// "Jugar". Other stages get three star renderers, and Estrella treats a star as shown when
		// its renderer is enabled.
		if (temporada) Host.Child(p, boton + "/Canvas/Button/Text").AddComponent<Text>();
		else for (int i = 1; i <= 3; i++) Host.Child(p, terreno + "Frontal/Star_" + i).AddComponent<MeshRenderer>();
		// Bike stages have 12 grid slots and car stages have 8. Slot i sits at local (i, 0, 2), so
		// every slot has a distinct position and EnParrilla can match a placed vehicle to exactly
		// one slot.
		for (int i = 1; i <= (motos ? 12 : 8); i++)
			Host.Child(p, terreno + (motos ? "PosMoto_" : "PosCar_") + i).transform.localPosition = new Vector3(i, 0, 2);
		return p;
	}

	/// <summary>The stage menu scene: alert window, the canvas the camera animates, the navigator with CameraMainMenu, and LoadParameters.</summary>
	static LoadParameters Escena()
	{
		// The level is loaded only when a different one is current, so calling this after a menu
		// transition that already reached the stage menu does not load it again.
		if (Application.loadedLevelName != "MainMenu_Torneos") Application.LoadLevel("MainMenu_Torneos");
		CampeonatosTests.Alerta();
		// The Canvas helper reads this animator's showCanvas flag to see whether the scene is
		// showing or hiding the stage panel.
		Host.Child(new GameObject("Canvas"), "CanvasGroup").AddComponent<Animator>();
		Host.Spawn<CameraMainMenu>("Navigator", c => { c.levelIsTorneos = true; c.stagesToShow = 1; });
		LoadParameters escena = Host.Spawn<LoadParameters>("LoadParameters", l =>
		{
			// Every public field whose name starts with stagePrefab gets its own prefab built from
			// that name, so a stage field added to LoadParameters is covered without being listed
			// here.
			foreach (FieldInfo f in typeof(LoadParameters).GetFields())
				if (f.Name.StartsWith("stagePrefab")) f.SetValue(l, Etapa(f.Name));
			l.jsonTemporada = Resources.Load("Torneos/Temporada") as TextAsset;
			l.jsonTemporada_MB = Resources.Load("Torneos/Temporada_MB") as TextAsset;
			l.myCar = Host.MakePrefab(new GameObject("myCar"));
			l.myMoto = Host.MakePrefab(new GameObject("myMoto"));
			// The sprites carry readable names so the tests can tell which icon the scene picked
			// by comparing iconoCircuit.sprite.name.
			l.spriteCircuit = new[] { new Sprite("DiaSeco"), new Sprite("NocheSeco"), new Sprite("DiaMojado"), new Sprite("NocheMojado") };
			l.circuits = new GameObject[4];
			for (int i = 0; i < 4; i++) l.circuits[i] = new GameObject("Circuito_" + (i + 1));
		});
		// After this one frame the stages, texts and grid are already built, as the first test
		// checks. Camera placement needs the further Host.Step that the tests take.
		Host.Step();
		return escena;
	}

	/// <summary>Enters championship n from the championship menu, as the player does.</summary>
	static LoadParameters Campeonato(int n)
	{
		// true models a fresh entry from the championship menu; the camera test sets it false to
		// model a return from a race, where posCamaraActualTorneo decides the stage.
		Configuracion.startGame = true;
		// n is zero-based against the saves: Campeonato(0) reads and writes "Campeonato_1", and
		// Campeonato(6) reads "Campeonato_7". One simulated second lets the level change finish.
		CampeonatosTests.Escena().GoTorneo(n);
		Host.Run(1);
		return Escena();
	}

	/// <summary>
	/// Sets up a season entry at season level nivel, in the current decade and with the season not
	/// finished, then builds the stage menu.
	/// </summary>
	static LoadParameters Temporada(int nivel)
	{
		GameManager.Tipo_carrera_actual = GameManager.Tipos_Carrera.Temporada;
		GameManager.decada = "Actual";
		GameManager.nivelTemporada = nivel;
		GameManager.temporadaAcabada = false;
		return Escena();
	}

	static string Texto(int etapa, string ruta) { return CameraMainMenu.stages[etapa].transform.Find(ruta).GetComponent<Text>().text; }
	/// <summary>
	/// The path follows StartGame.terrain, so the same helper reads stars on either edition's
	/// terrain folder.
	/// </summary>
	static bool Estrella(int etapa, int n) { return CameraMainMenu.stages[etapa].transform.Find("Parrilla/" + StartGame.terrain + "/Frontal/Star_" + n).GetComponent<MeshRenderer>().enabled; }
	/// <summary>
	/// Reads the private vehicle list ("cars" or "motos") by reflection, so a test can name the
	/// vehicle it expects on a slot.
	/// </summary>
	static List<GameObject> Vehiculos(LoadParameters escena, string lista) { return (List<GameObject>)typeof(LoadParameters).GetField(lista, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(escena); }

	/// <summary>The object placed at grid slot i of stage etapa, checked to stand on that slot.</summary>
	static string EnParrilla(int etapa, int i)
	{
		Transform parrilla = CameraMainMenu.stages[etapa].transform.Find("Parrilla");
		// The placed vehicles are taken to be exactly the last four children of Parrilla, added
		// after the prefab's own children, so slot i is child childCount - 4 + i.
		Transform coche = parrilla.GetChild(parrilla.childCount - 4 + i);
		// The vehicle must stand exactly on its slot's world position; the slot name switches to
		// PosMoto_ in the bike edition.
		Assert.Equal(parrilla.Find(StartGame.MiniBikers ? "Terrain_MB/PosMoto_" + (i + 1) : "Terrain/PosCar_" + (i + 1)).position, coche.position);
		return coche.name;
	}

	static Animator Canvas() { return GameObject.Find("Canvas/CanvasGroup").GetComponent<Animator>(); }

	[Fact]
	public void StartBuildsTheDecadeChampionshipStagesAndPlacesTheCamera()
	{
		Juego.Arrancar();
		// Campeonato_7 is the save that Campeonato(6) reads: three pairs of stars and best time.
		// Here they are 3 stars at 40.5, 1 at 75.25 and 0 at 0, which the star checks below
		// mirror.
		for (int n = 1; n <= 4; n++) PlayerPrefs.SetString("Campeonato_" + n, "3,60,3,60,3,60");
		PlayerPrefs.SetString("Campeonato_7", "3,40.5,1,75.25,0,0");
		LoadParameters escena = Campeonato(6);

		List<GameObject> coches = Vehiculos(escena, "cars");
		Assert.Equal(5, coches.Count);
		Assert.Equal(3, CameraMainMenu.stages.Count);
		Assert.Equal(new[] { "Stage_1", "Stage_2", "Stage_3" }, CameraMainMenu.stages.ConvertAll(s => s.name));
		Assert.Equal(new[] { "stagePrefabDayWet", "stagePrefabNightWet", "stagePrefabDayDry" }, CameraMainMenu.stages.ConvertAll(s => s.tag));
		// Stages are laid out 4.5 units apart on x (0, 4.5, 9); every camera position asserted in
		// these tests uses that spacing.
		Assert.Equal(9f, CameraMainMenu.stages[2].transform.position.x);
		Assert.Equal("1 Vineyard Lanes", Texto(0, "Parrilla/Canvas/TextNameLevel"));
		Assert.Equal("$1200", Texto(0, "Parrilla/Canvas/TextPremio1"));
		Assert.Equal("-", Texto(0, "Parrilla/Canvas/TextPatrocinio3"));
		Assert.False(CameraMainMenu.stages[0].transform.Find("Parrilla/Canvas/x10").gameObject.activeSelf);
		Assert.Equal("$13500", Texto(1, "Parrilla/Canvas/TextPatrocinio1"));
		Assert.True(CameraMainMenu.stages[1].transform.Find("Parrilla/Canvas/patrocinio").gameObject.activeSelf);
		Assert.True(Estrella(0, 1) && Estrella(0, 2) && Estrella(0, 3));
		Assert.True(Estrella(1, 1) && !Estrella(1, 2));
		Assert.False(Estrella(2, 1));
		Assert.Equal("myCar(Clone)", EnParrilla(0, 0));
		Assert.Equal(coches[3].name + "(Clone)", EnParrilla(0, 1));
		Assert.Equal(coches[0].name + "(Clone)", EnParrilla(0, 3));
		// The star total adds the saved counts: 3 + 1 + 0 = 4.
		Assert.Equal(4, GameManager.estrellas);
		Assert.Equal(203, GameManager.buttonBackState);

		// Stars on stages 1 and 2: the camera goes to the next one and shows it and its neighbour only.
		Host.Step();
		Transform camara = GameObject.Find("Navigator").transform;
		Assert.Equal(9f, camara.position.x);
		// The unlock level equals the index of the first unstarred stage, here 2.
		Assert.Equal((2, 2), (LoadParameters.numStage, GameManager.nivelDesbloqueoTorneo));
		Assert.Equal(new[] { false, true, true }, CameraMainMenu.stages.ConvertAll(s => s.activeSelf));
		Assert.True(CameraMainMenu.buttons[2].GetComponent<Animator>().GetBool("buttonOut"));
		Assert.True(Canvas().GetBool("showCanvas"));
		// An unplayed stage shows a zero record as 0:00.00.
		Assert.Equal(("5", "0:00.00"), (escena.numLaps.text, escena.numRecord.text));
		Assert.Equal(new[] { true, false, false, false }, System.Array.ConvertAll(escena.circuits, c => c.activeSelf));
		Assert.Equal("DiaSeco", escena.iconoCircuit.sprite.name);

		// Closing from a championship sets back state 201 and leaves startGame true, then returns
		// to the championship menu after a second.
		escena.CloseTorneos();
		Assert.Equal(201, GameManager.buttonBackState);
		Assert.True(Configuracion.startGame);
		Host.Run(1);
		Assert.Equal("MainMenu_Campeonatos", Application.loadedLevelName);
	}

	[Fact]
	public void TheEntryMenuOpensTheChampionshipsAndAfterADecadeChampionshipTheSeason()
	{
		Juego.Arrancar();
		for (int n = 1; n <= 4; n++) PlayerPrefs.SetString("Campeonato_" + n, "3,60,3,60,3,60");
		MenuEntrada.MenuEntradaScript.GoCampeonatos();
		Host.Run(1);
		Assert.Equal("MainMenu_Campeonatos", Application.loadedLevelName);
		// Entering championship 7 and closing it returns to the championship menu, and BackWindow
		// from there goes on to Entrada.
		Campeonato(6).CloseTorneos();
		Host.Run(1);
		CampeonatosTests.Escena();
		ActualizaMenuSuperior.ActualizaMenuSuperiorScript.BackWindow();
		Host.Run(1);
		Assert.Equal("Entrada", Application.loadedLevelName);

		MenuEntrada.MenuEntradaScript.GoTemporada();
		Host.Run(1);
		Assert.Equal(("MainMenu_Torneos", GameManager.Tipos_Carrera.Temporada), (Application.loadedLevelName, GameManager.Tipo_carrera_actual));
		LoadParameters escena = Escena();
		// The season entry begins on the night dry season stage, and its slot 1 holds the same car
		// as in the season test.
		Assert.Equal("stagePrefabNightDryTemp", CameraMainMenu.stages[0].tag);
		Assert.Equal(Vehiculos(escena, "cars")[17].name + "(Clone)", EnParrilla(0, 1));
	}

	[Fact]
	public void TheBikeEditionPlacesItsBikesOnTheBikeSlots()
	{
		try
		{
			// Arrancar with motos also leaves StartGame.MiniBikers set, which is why the finally
			// block clears it.
			Juego.Arrancar(motos: true);
			LoadParameters escena = Campeonato(0);
			List<GameObject> motos = Vehiculos(escena, "motos");
			Assert.Equal(27, motos.Count);
			Assert.Equal("stagePrefabDayDry_MB", CameraMainMenu.stages[0].tag);
			Assert.Equal("myMoto(Clone)", EnParrilla(0, 0));
			Assert.Equal(motos[0].name + "(Clone)", EnParrilla(0, 1));
			Assert.Equal(motos[2].name + "(Clone)", EnParrilla(0, 3));
			// With no stars on the first stage, the camera stays at x 0.
			Assert.False(Estrella(0, 1));
			Host.Step();
			Assert.Equal(0f, GameObject.Find("Navigator").transform.position.x);
		}
		finally
		{
			StartGame.MiniBikers = false;
		}
	}

	[Fact]
	public void TheCameraStartsOnTheFirstStageFreshAndOnTheFewestStarsWhenAllAreStarred()
	{
		Juego.Arrancar();
		Campeonato(0);
		Host.Step();
		Assert.Equal(0f, GameObject.Find("Navigator").transform.position.x);
		Assert.Equal(0, GameManager.nivelDesbloqueoTorneo);
		// Entering without a save writes an all-zero save for championship 1 and keeps the camera
		// on stage 0 with unlock level 0.
		Assert.Equal("0,0,0,0,0,0", PlayerPrefs.GetString("Campeonato_1"));

		// All three stages starred (3, 2, 1) put the camera on stage 2, the one with the fewest
		// stars, at x 9, and raise the unlock level to 3, one past the last stage index.
		PlayerPrefs.SetString("Campeonato_1", "3,30,2,40,1,50");
		Campeonato(0);
		Host.Step();
		Assert.Equal(9f, GameObject.Find("Navigator").transform.position.x);
		Assert.Equal(3, GameManager.nivelDesbloqueoTorneo);

		// Back from a race the camera returns to the stage last played.
		Configuracion.startGame = false;
		// With startGame false, stage 1 (x 4.5) comes from posCamaraActualTorneo, while the unlock
		// level from the save stays 3.
		GameManager.posCamaraActualTorneo = 1;
		Escena();
		Host.Step();
		Assert.Equal(4.5f, GameObject.Find("Navigator").transform.position.x);
		Assert.Equal(3, GameManager.nivelDesbloqueoTorneo);
	}

	[Fact]
	public void TheCameraMovesOneStageOnKeysAndSnapsToTheNearestAfterADrag()
	{
		Juego.Arrancar();
		// Stages 0 and 1 are starred, so the camera starts on stage 2 at x 9.
		PlayerPrefs.SetString("Campeonato_1", "2,30,1,75.25,0,0");
		LoadParameters escena = Campeonato(0);
		Host.Step();
		Transform camara = GameObject.Find("Navigator").transform;
		Assert.Equal(9f, camara.position.x);

		// Each arrow press moves exactly one stage; 1.5 seconds is enough for the move to finish.
		Host.KeyDown(KeyCode.LeftArrow);
		Host.Run(1.5f);
		Assert.Equal((4.5f, 1), (camara.position.x, LoadParameters.numStage));
		// The record is formatted as minutes and seconds: 75.25 seconds shows as 1:15.25.
		Assert.Equal(("3", "1:15.25"), (escena.numLaps.text, escena.numRecord.text));
		Assert.Equal("NocheSeco", escena.iconoCircuit.sprite.name);
		// On stage 1 every stage is within one step and stays active; on stage 0, stage 2 falls
		// outside and is switched off.
		Assert.True(CameraMainMenu.stages.TrueForAll(s => s.activeSelf));
		Host.KeyDown(KeyCode.LeftArrow);
		Host.Run(1.5f);
		Assert.Equal(0f, camara.position.x);
		Assert.False(CameraMainMenu.stages[2].activeSelf);

		// A moved touch, a held mouse button and a negative Mouse X together make a drag, and
		// during the drag the stage canvas is hidden.
		Host.SetTouches(new Touch { phase = TouchPhase.Moved });
		Host.SetMouseButton(0, true);
		Host.SetAxis("Mouse X", -1.5f);
		Host.Run(0.1f);
		Assert.True(LoadParameters.estoyHaciendoDrag);
		Assert.False(Canvas().GetBool("showCanvas"));
		// After release the camera settles on the nearest stage, here stage 1 at x 4.5, then
		// clears the drag flag and shows the canvas again.
		Host.SetTouches();
		Host.SetMouseButton(0, false);
		Host.SetAxis("Mouse X", 0f);
		Host.Run(3);
		Assert.Equal((4.5f, 1), (camara.position.x, LoadParameters.numStage));
		Assert.False(LoadParameters.estoyHaciendoDrag);
		Assert.True(Canvas().GetBool("showCanvas"));
	}

	[Fact]
	public void SetPlayOnAnOpenStageCopiesItIntoGameManagerAndGoesToCarSelection()
	{
		Juego.Arrancar();
		// Only stage 0 has a star; one sponsor makes the race count as sponsored.
		PlayerPrefs.SetString("Campeonato_1", "1,30,0,0,0,0");
		GameManager.patrocinios = 1;
		Campeonato(0);
		Host.Step();
		// Return acts as the play button; 0.6 seconds lets the selection finish.
		Host.KeyDown(KeyCode.Return);
		Host.Run(0.6f);

		Assert.Equal((1, 2, 0, 1, 2, 3), (GameManager.campeonato, GameManager.nivel, GameManager.lluvia, GameManager.noche, GameManager.circuito, GameManager.vueltas));
		Assert.Equal((450, 300, 150, 2), (GameManager.premio1, GameManager.premio2, GameManager.premio3, GameManager.multiplicadorPatrocinio));
		Assert.True(GameManager.juegoConPatrocinio);
		Assert.Equal((25, 5), (GameManager.porcentajeRecomendado, GameManager.porcentajeExigido));
		Assert.Equal(new[] { "0", "3", "4", "5" }, GameManager.datosParrilla.ConvertAll(p => p.coche));
		Assert.Equal(new[] { 0, 0, 1, 1 }, GameManager.datosDificultad.ConvertAll(d => d.coche));
		Assert.Equal(5, GameManager.cochesPermitidos.Count);
		Assert.Equal(1, GameManager.posCamaraActualTorneo);
		// startGame is cleared so that coming back from the race uses posCamaraActualTorneo for
		// the camera.
		Assert.False(Configuracion.startGame);
		Host.Run(1);
		Assert.Equal("SeleccionCoches", Application.loadedLevelName);
	}

	[Fact]
	public void SetPlayChecksTheUnlockLevelBeforeTheStars()
	{
		Juego.Arrancar();
		PlayerPrefs.SetString("Campeonato_1", "1,30,1,40,0,0");
		LoadParameters escena = Campeonato(0);
		Host.Step();
		Assert.Equal((2, 2, 2), (LoadParameters.numStage, GameManager.nivelDesbloqueoTorneo, GameManager.estrellas));

		// An unlock level of 1, below the selected stage 2, brings the locked-stage alert with the
		// stage number and back state 204, and the camera stays enabled.
		GameManager.nivelDesbloqueoTorneo = 1;
		escena.SetPlay();
		Assert.Equal(IdiomaManager.IdiomaKey("Reto_Bloqueado"), CampeonatosTests.TituloAlerta());
		Assert.Equal(string.Format(IdiomaManager.IdiomaKey("Reto_Reto"), 2), CampeonatosTests.CuerpoAlerta());
		Assert.Equal(204, GameManager.buttonBackState);
		Assert.True(GameObject.Find("Navigator").GetComponent<CameraMainMenu>().enabled);

		// With the unlock level at 2 the level check passes and the star alert follows, formatted
		// with 3, and the level does not change.
		GameManager.nivelDesbloqueoTorneo = 2;
		Host.Step();
		Host.KeyDown(KeyCode.Return);
		Host.Step();
		Assert.Equal(string.Format(IdiomaManager.IdiomaKey("Reto_Estrellas"), 3), CampeonatosTests.CuerpoAlerta());
		Host.Run(1);
		Assert.Equal("MainMenu_Torneos", Application.loadedLevelName);
	}

	[Fact]
	public void WithNoSponsorsAStageAsksForOneOrOffersAVideoAndCanBePlayedWithout()
	{
		try
		{
			Juego.Arrancar();
			AdsManager.SetVideosForTest(false);
			AdsManager.SetIntertitialsForTest(false);
			// Stages 0 and 1 of championship 2 are fully starred, so the camera lands on stage 2,
			// which requires a sponsor.
			PlayerPrefs.SetString("Campeonato_2", "3,10,3,20,0,0");
			LoadParameters escena = Campeonato(1);
			Host.Step();
			Assert.Equal(2, LoadParameters.numStage);
			escena.SetPlay();
			Host.Run(0.6f);
			Assert.Equal(IdiomaManager.IdiomaKey("Patrocinio_Obligatorio"), CampeonatosTests.CuerpoAlerta());
			Assert.Equal(("IrTiendaPatrocinios", 205), (AlertEventos.Alert_event, GameManager.buttonBackState));
			Assert.False(escena.canvas.enabled);
			// The first answer with option 2 switches the alert to the no-sponsor-but-required
			// event. The second closes it, turns the canvas back on and stays in the stage menu.
			AlertEventos.AlertEventosScript.Alerta_event(2);
			Assert.Equal("NoHayPatrociniosYEstasObligado", AlertEventos.Alert_event);
			AlertEventos.AlertEventosScript.Alerta_event(2);
			Assert.True(escena.canvas.enabled);
			Assert.Equal("MainMenu_Torneos", Application.loadedLevelName);

			// Stage 1 does not require a sponsor, so it offers a sponsor video instead, with the
			// text formatted with 2 and the free pack amount.
			LoadParameters.numStage = 1;
			escena.SetPlay();
			Host.Run(0.6f);
			Assert.Equal(string.Format(IdiomaManager.IdiomaKey("Texto_patrocinio"), 2, InAppManager._cantidadFreePackPatrocinios), CampeonatosTests.CuerpoAlerta());
			Assert.Equal(("VerVideoPatrocinador", 206), (AlertEventos.Alert_event, GameManager.buttonBackState));

			// Asking for the video when none is available shows the no-videos alert.
			AlertEventos.AlertEventosScript.Alerta_event(1);
			Assert.Equal(IdiomaManager.IdiomaKey("No_Hay_Videos_DIsponibles"), CampeonatosTests.TituloAlerta());
			Assert.Equal("NoHayPatrocinios", AlertEventos.Alert_event);
			// With interstitials available, option 3 goes to the interstitial event and leaves the
			// canvas enabled.
			AdsManager.SetIntertitialsForTest(true);
			escena.ViewVideo(3);
			Assert.Equal("CB_inertitial_patrocinios", AlertEventos.Alert_event);
			Assert.True(escena.canvas.enabled);

			// Option 2 plays without a sponsor: the race is unsponsored, the multiplier is 2, and
			// car selection follows.
			escena.ViewVideo(2);
			Assert.False(GameManager.juegoConPatrocinio);
			Assert.Equal((2, 2), (GameManager.nivel, GameManager.multiplicadorPatrocinio));
			Host.Run(1);
			Assert.Equal("SeleccionCoches", Application.loadedLevelName);
		}
		finally
		{
			// The interstitial flag is static, so it is switched off again even when an assertion
			// fails.
			AdsManager.SetIntertitialsForTest(false);
		}
	}

	[Fact]
	public void TheSeasonShowsPositionsAndPointsAndStartsOnTheNextRace()
	{
		Juego.Arrancar();
		// The season save holds per race a position, points and time: race 1 finished 1st with 25
		// points in 61.5, race 2 finished 3rd with 15 points in 62.25, and race 3 is not run.
		PlayerPrefs.SetString("Temporada", "1,25,61.5,3,15,62.25,0,0,0");
		LoadParameters escena = Temporada(2);
		Host.Step();

		Assert.Equal(new[] { "stagePrefabNightDryTemp", "stagePrefabDayWetTemp", "stagePrefabNightWetTemp" }, CameraMainMenu.stages.ConvertAll(s => s.tag));
		Assert.Equal("1    Vineyard Lanes", Texto(0, "Parrilla/Canvas/TextNameLevel"));
		Assert.Equal(IdiomaManager.IdiomaKey("Posicion") + ": 1", Texto(0, "Parrilla/Canvas/TextPosition"));
		Assert.Equal(IdiomaManager.IdiomaKey("Puntos") + ": 15", Texto(1, "Parrilla/Canvas/TextPoints"));
		Assert.Equal(IdiomaManager.IdiomaKey("Jugar"), Texto(2, "Parrilla/Terrain/frontalTemp/Button/Canvas/Button/Text"));
		Assert.Equal("frontalTemp", CameraMainMenu.buttons[2].transform.parent.name);
		Assert.Equal(Vehiculos(escena, "cars")[17].name + "(Clone)", EnParrilla(0, 1));
		// Total points add the saved races: 25 + 15 = 40.
		Assert.Equal(40, GameManager.puntosTotales);
		// The camera goes to stage 1, the next race, whose record 62.25 shows as 1:02.25.
		Assert.Equal(4.5f, GameObject.Find("Navigator").transform.position.x);
		Assert.Equal(("3", "1:02.25", "DiaMojado"), (escena.numLaps.text, escena.numRecord.text, escena.iconoCircuit.sprite.name));

		// Closing a season sets back state 100 and returns to Entrada rather than the championship
		// menu.
		escena.CloseTorneos();
		Assert.Equal(100, GameManager.buttonBackState);
		Host.Run(1);
		Assert.Equal("Entrada", Application.loadedLevelName);
	}

	[Fact]
	public void ANewSeasonLetsOnlyItsNextRaceStartAndAFinishedOneAsksForANewSeason()
	{
		Juego.Arrancar();
		PlayerPrefs.SetString("Temporada", "1,25,61.5,0,0,0,0,0,0");
		LoadParameters escena = Temporada(0);
		Host.Step();
		// Season level 0 clears the season save to zeros and starts at level 1 on the first race.
		Assert.Equal("0,0,0,0,0,0,0,0,0", PlayerPrefs.GetString("Temporada"));
		Assert.Equal(1, GameManager.nivelTemporada);
		Assert.Equal(0f, GameObject.Find("Navigator").transform.position.x);

		escena.SetPlay();
		Assert.Equal(IdiomaManager.IdiomaKey("Patrocinio_Obligatorio"), CampeonatosTests.CuerpoAlerta());
		Assert.Equal("IrTiendaPatrocinios", AlertEventos.Alert_event);
		AlertEventos.AlertEventosScript.Alerta_event(2);
		Assert.Equal("NoHayPatrociniosYEstasObligado", AlertEventos.Alert_event);

		// With a sponsor, the second race is still refused because only the next race may start.
		// The alert is formatted with 1, and campeonato is set to 14.
		GameManager.patrocinios = 1;
		LoadParameters.numStage = 1;
		escena.SetPlay();
		Host.Run(0.6f);
		Assert.Equal(IdiomaManager.IdiomaKey("Carrera_Bloqueada"), CampeonatosTests.TituloAlerta());
		Assert.Equal(string.Format(IdiomaManager.IdiomaKey("CarreraBloqueadaTexto"), 1), CampeonatosTests.CuerpoAlerta());
		Assert.Equal(("CarreraBloqueada", 208, 14), (AlertEventos.Alert_event, GameManager.buttonBackState, GameManager.campeonato));

		// A finished season answers play with the season-finished alert, the "Temporada" event and
		// back state 207.
		GameManager.temporadaAcabada = true;
		LoadParameters.numStage = 0;
		escena.SetPlay();
		Host.Run(0.6f);
		Assert.Equal(IdiomaManager.IdiomaKey("TemporadaAcabada"), CampeonatosTests.CuerpoAlerta());
		Assert.Equal(("Temporada", 207), (AlertEventos.Alert_event, GameManager.buttonBackState));

		// Once the season is not finished the first race starts, and a level change follows within
		// 1.5 seconds.
		GameManager.temporadaAcabada = false;
		escena.SetPlay();
		Host.Run(1.5f);
		Assert.Equal("GameManager", Application.loadedLevelName);
	}

	[Fact]
	public void ASeasonDifficultyAboveTheSavedOneIsRefused()
	{
		Juego.Arrancar();
		// The saved difficulty 1 is the highest one allowed, and the saved season is marked
		// finished.
		PlayerPrefs.SetInt("DificultadTemporada", 1);
		PlayerPrefs.SetInt("TemporadaAcabada", 1);
		LoadParameters escena = Temporada(0);
		GameManager.temporadaAcabada = true;
		// The race type is switched away from Temporada so the accepted case can be seen setting
		// it back.
		GameManager.Tipo_carrera_actual = GameManager.Tipos_Carrera.Campeonato;

		// Difficulty 2 is above the saved 1 and is refused, though diffSeleccionada still records
		// 2 and the season stays finished.
		escena.entraEnDificultadTemporada(2);
		Assert.Equal(IdiomaManager.IdiomaKey("alertDiffTemporada"), CampeonatosTests.CuerpoAlerta());
		Assert.Equal(2, GameManager.diffSeleccionada);
		Assert.True(GameManager.temporadaAcabada);

		// The accepted difficulty sets 1000 coins and clears the finished flag in GameManager and
		// in PlayerPrefs.
		escena.entraEnDificultadTemporada(1);
		Assert.Equal((1000, 1), (GameManager.monedasAGanar, GameManager.dificultadTempo));
		Assert.False(GameManager.temporadaAcabada);
		Assert.Equal(0, PlayerPrefs.GetInt("TemporadaAcabada"));
		Assert.Equal(GameManager.Tipos_Carrera.Temporada, GameManager.Tipo_carrera_actual);
		Host.Run(1);
		Assert.Equal("SeleccionCoches", Application.loadedLevelName);
	}
}
