using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: does the engine's part (loads the loader scene, steps frames, builds the entry menu when the game loads it),
/// prints what the entry menu shows, and quits so the saved data is written.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Host.LevelLoaded += nivel => { if (nivel == "Entrada") Escenas.Entrada(); };
		Escenas.Cargador();
		for (int frame = 0; frame < 600 && Application.loadedLevelName != "Entrada"; frame++) Host.Step();
		Host.Run(1.1f);

		Console.WriteLine("Scene: " + Application.loadedLevelName + (GameManager.primeraEjecucionDelJuego == 1 ? " (first run)" : " (saved data loaded)"));
		Console.WriteLine("Top bar: " + Texto("BarraSuperior/Estrellas") + "   " + Texto("BarraSuperior/Patrocinios") + "   " + Texto("BarraSuperior/Monedas"));
		DailyAchievement reto = DailyAchievement.DailyAchievementScript;
		Console.WriteLine("Daily challenge" + (reto.gameObject.activeSelf ? ": " : " (panel hidden until the first star): ") + Texto(reto, "Panel/Image/TituloLogro") + " - " + Texto(reto, "Panel/Image/DescripcionLogro") + " (" + Texto(reto, "Panel/Image/TimeLogro") + " left)");
		Opciones o = Opciones.OpcionesScript;
		Console.WriteLine("Settings: " + Texto(o, "ventana/TextTitulo"));
		foreach (Text etiqueta in new[] { o.textTienda, o.textPatrocinios, o.textRecomienda, o.textValorar, o.textMasJuegos, o.textSoporte, o.textRecords, o.textCreditos, o.textMasOpciones, o.textAtras, o.textReset, o.textGraficos, o.textMusica, o.textSonido, o.textIdioma, o.textResolucion })
			Console.WriteLine("  " + etiqueta.text);
		Application.Quit();
	}

	static string Texto(string ruta) { return GameObject.Find(ruta).GetComponent<Text>().text; }
	static string Texto(Component raiz, string ruta) { return raiz.transform.Find(ruta).GetComponent<Text>().text; }
}
