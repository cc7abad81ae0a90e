using UnityEngine;

/// <summary>Starts the game as example/ does, on an empty world.</summary>
static class Juego
{
	/// <summary>Empties the world (and the saved data unless kept), on a device set to English whatever LANG says, then runs the loader scene until the entry menu is built.</summary>
	public static void Arrancar(bool motos = false, bool conservarDatos = false)
	{
		Host.Reset(conservarDatos);
		Host.Language = SystemLanguage.English;
		StartGame.MiniBikers = motos;
		DailyAchievement.vistoPorPrimeraVez = false;
		Host.LevelLoaded += nivel => { if (nivel == "Entrada") Escenas.Entrada(); };
		Escenas.Cargador();
		while (Application.loadedLevelName != "Entrada") Host.Step();
		Host.Step();
	}
}
