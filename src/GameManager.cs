/*
 * Keeps scene-spanning data in static fields on the type, so the values live without any
 * GameManager instance and last across scene loads. Other classes read and write these fields
 * directly: MenuEntrada recomputes estrellas from saved data, DragCamera spends monedas, and
 * RaceManager counts unfinished races. FormatSeconds turns a time into text, and Resetear clears
 * the picked race.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Holds the game state shared by every scene in statics: the player's totals, the saved options,
/// the season and the race chosen in the menus.
/// </summary>
public class GameManager : MonoBehaviour
{
	/// <summary>
	/// Tipo_carrera_actual holds one of these values; MenuEntrada.GoTemporada sets Temporada before
	/// it fades to the stage menu.
	/// </summary>
	public enum Tipos_Carrera { Campeonato, Temporada }

	// Debug switches: all stay false.
	public static bool debug_appleDemo = false;
	public static bool debug_initAllPlayerPrefs = false;
	public static bool debug_initDificultad = false;
	public static bool debug_initMonedas = false;
	public static bool debug_initPatrocinios = false;
	public static bool debug_initTutorial = false;
	public static bool debug_resetStarsRecords = false;
	public static bool debug_resetTemporada = false;
	public static bool debug_saltarTutorial = false;
	public static bool debug_todosLosRetosDesbloqueados = false;

	// Player totals and progress
	public static int estrellas;
	public static int numeroEstrellasTotales;
	public static int monedas;
	public static int patrocinios;
	public static int puntosTotales;
	public static int nivelDesbloqueoCampeonato;
	public static int nivelDesbloqueoTorneo;
	public static int posCamaraActualTorneo;
	public static int numCircuitosPorNivel;
	public static int Dificultad_General;
	public static int victoriasConsecutivas;
	public static int derrotasConsecutivas;
	public static int numeroDeCursasSinAcabar;
	public static int primeraEjecucionDelJuego;
	public static int estoyActivadoEnGooglePlayGames;
	public static bool heCompradoAlgunaInApp;
	public static bool No_Publicidad;
	public static bool tutorialAcabado;
	public static bool tutoMonedasHecho;
	public static bool estoyEnTutoMonedas;
	public static bool puedoJugarHotRace;
	public static int numTorneoHotRace;
	public static List<Logro> listaLogros = new List<Logro>();
	public static int recompensaLogro_Diario = 500;

	// Options
	public static bool Sonido_Status = true;
	public static bool Musica_Status = true;
	/// <summary>
	/// Holds a screen code that other classes set as windows open and close. For example,
	/// DragCamera sets 301 or 302 while an upgrade panel is open and 300 once it shuts, and a coin
	/// canvas sets 107.
	/// </summary>
	public static int buttonBackState;
	public static int controlGuardado;
	public static int camaraGuardada;
	public static bool primeraCamaraIniciada;
	public static float controlSensibility;
	public static int showRaceLine;
	public static int transparencyButtons;
	public static int invertedButtons;
	public static int showButtonGas;

	// Race chosen in the menus
	public static Tipos_Carrera Tipo_carrera_actual;
	/// <summary>
	/// Starts as "Actual". MenuEntrada.GoTemporada writes it back to that value, and Resetear
	/// leaves it as it is.
	/// </summary>
	public static string decada = "Actual";
	public static int campeonato;
	public static int nivel;
	public static int circuito;
	public static int vueltas;
	public static int lluvia;
	public static int noche;
	public static int premio1;
	public static int premio2;
	public static int premio3;
	public static int multiplicadorPatrocinio;
	public static bool juegoConPatrocinio;
	public static int porcentajeRecomendado;
	public static int porcentajeExigido;
	public static List<Parrilla> datosParrilla = new List<Parrilla>();
	public static List<Dificultad> datosDificultad = new List<Dificultad>();
	public static List<Parrilla> cochesPermitidos = new List<Parrilla>();
	public static float tiempoHieloMax = 3f;

	// Season
	public static int nivelTemporada;
	public static bool temporadaAcabada;
	public static int diffSeleccionada;
	public static int dificultadTempo;
	public static int monedasAGanar;
	public static int[] monedasDificultades = { 500, 1000, 2000 };
	public static int[] dificultadesTemporada = { 0, 1, 2 };
	public static int[] puntosCorredores = new int[8];
	public static string[] nombresCorredores = new string[8];
	public static List<CocheTemporadaStats> cochesTemporada = new List<CocheTemporadaStats>();

	/// <summary>
	/// Minutes, seconds and hundredths, e.g. 75.5 gives "1:15.50".
	/// </summary>
	public static string FormatSeconds(float segundos)
	{
		// Rounds to whole hundredths before splitting, so 59.996 becomes 6000 and prints
		// "1:00.00", not "0:60.00". Likewise 125.456 gives 12546, which prints "2:05.46".
		int centesimas = Mathf.RoundToInt(segundos * 100);
		return string.Format("{0}:{1:00}.{2:00}", centesimas / 6000, (centesimas / 100) % 60, centesimas % 100);
	}

	/// <summary>
	/// Puts the race choice back to its start values and lets time run again.
	/// </summary>
	public static void Resetear()
	{
		// Only the fields below are reset: Tipo_carrera_actual, decada, the engine percentages and
		// all season fields keep their values.
		campeonato = 0;
		nivel = 0;
		circuito = 0;
		vueltas = 0;
		lluvia = 0;
		noche = 0;
		premio1 = 0;
		premio2 = 0;
		premio3 = 0;
		multiplicadorPatrocinio = 0;
		juegoConPatrocinio = false;
		// New lists replace the old ones instead of clearing them, so code still holding an old
		// list keeps its entries.
		datosParrilla = new List<Parrilla>();
		datosDificultad = new List<Dificultad>();
		cochesPermitidos = new List<Parrilla>();
		// Any slowed or stopped time scale left by the previous race ends here.
		Time.timeScale = 1;
	}
}
