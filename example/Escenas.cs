using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scenes the engine would load, built as their scene files would: the loader scene and the entry menu.
/// </summary>
public static class Escenas
{
	/// <summary>
	/// The loader scene: one object with the game's managers in the engine's script order. GrabaUltimaFechaOnQuit keeps it
	/// across scene loads, so the managers stay.
	/// </summary>
	public static GameObject Cargador()
	{
		var go = new GameObject("GameManager");
		go.SetActive(false);
		go.AddComponent<Configuracion>();
		go.AddComponent<IdiomaManager>();
		go.AddComponent<GetSetPlayerPrefs>();
		go.AddComponent<AudioManager>();
		go.AddComponent<FadeScenes>();
		go.AddComponent<InAppManager>();
		go.AddComponent<GrabaUltimaFechaOnQuit>();
		go.AddComponent<StartGame>();
		go.SetActive(true);
		return go;
	}

	/// <summary>The entry menu: top bar, alert window, settings screen, daily challenge and the menu itself.</summary>
	public static void Entrada()
	{
		new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
		Host.Spawn<ActualizaMenuSuperior>("BarraSuperior", s => s.menuCampeonatos = null);
		DiffTemporadaCanvas dificultad = Host.Spawn<DiffTemporadaCanvas>("DiffTemporadaCanvas");
		MenuEntrada menu = Host.Spawn<MenuEntrada>("MenuEntrada", m => m.canvasSeleccionDificultad = dificultad.gameObject);
		dificultad.gameObject.SetActive(false);
		Host.Spawn<DailyAchievement>("DailyAchievement", d =>
		{
			foreach (string texto in new[] { "TituloLogro", "DescripcionLogro", "TimeLogro" })
				Host.Child(d.gameObject, "Panel/Image/" + texto).AddComponent<Text>();
		});
		Opciones opciones = Host.Spawn<Opciones>("Opciones", o =>
		{
			o.gameObject.AddComponent<Canvas>();
			Host.Child(o.gameObject, "ventana/TextTitulo").AddComponent<Text>();
			o.canvasEntrada = menu.gameObject;
		});
		Host.Spawn<AlertEventos>("AlertEventos", a =>
		{
			foreach (string texto in new[] { "Titulo", "Cuerpo", "Si/Text", "No/Text" })
				Host.Child(a.alert, "Ventana/" + texto).AddComponent<Text>();
			Host.Child(a.alert, "Ventana/Quit");
			a.alert.SetActive(false);
			a.configuracion = opciones.GetComponent<Canvas>();
		});
	}
}
