/*
 * Checks language handling. IdiomaManager on the loader object loads a translation file chosen by
 * the device language, unless IdiomaElegido holds a saved choice. A key missing from that file is
 * looked up in English, then returned unchanged. CambiarIdioma steps through a fixed list of
 * fifteen languages, wrapping at the end, and saves the new choice. The settings screen relabels
 * itself on each switch.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Starts the game with a saved language choice.</summary>
static class EnIdioma
{
	public static void Arrancar(string idioma)
	{
		Host.Reset();
		PlayerPrefs.SetString("IdiomaElegido", idioma);
		PlayerPrefs.Save();
		Juego.Arrancar(conservarDatos: true);
	}
}

public class IdiomaTests
{
	/// <summary>
	/// The order CambiarIdioma walks through. English sits at index 2, so one step from English
	/// lands on French at index 3.
	/// </summary>
	static readonly string[] Orden = { "Spanish", "Catalan", "English", "French", "Hungarian", "Dutch", "German", "Chinese", "Italian", "Arabic", "Portuguese", "Portuguese Brazil", "Latvian", "Turkish", "Japanese" };

	/// <summary>The loader object with its IdiomaManager, on a device in that language, with an optional saved choice.</summary>
	static IdiomaManager Cargar(SystemLanguage dispositivo, string elegido = null)
	{
		Host.Reset();
		// Sets the language the device reports to IdiomaManager.
		Host.Language = dispositivo;
		if (elegido != null) PlayerPrefs.SetString("IdiomaElegido", elegido);
		return new GameObject("GameManager").AddComponent<IdiomaManager>();
	}

	[Fact]
	public void TheDeviceLanguagePicksTheFileAndASavedChoiceWins()
	{
		Cargar(SystemLanguage.German);
		Assert.Equal("Einstellungen", IdiomaManager.IdiomaKey("Configuracion"));
		Cargar(SystemLanguage.Dutch);
		Assert.Equal("Instellingen", IdiomaManager.IdiomaKey("Configuracion"));
		Cargar(SystemLanguage.Portuguese);
		Assert.Equal("Configurações", IdiomaManager.IdiomaKey("Configuracion"));
		// Russian has no file of its own, so the English text is used.
		Cargar(SystemLanguage.Russian);
		Assert.Equal("Settings", IdiomaManager.IdiomaKey("Configuracion"));

		// The saved choice wins over the German device language.
		Cargar(SystemLanguage.German, "French");
		Assert.Equal("Paramètres", IdiomaManager.IdiomaKey("Configuracion"));
		Assert.Equal("French", IdiomaManager.DameMiIdioma());
	}

	[Fact]
	public void AMissingKeyFallsBackToEnglishThenToTheKeyItself()
	{
		Cargar(SystemLanguage.French);
		// The French file lacks this key, so the English text is returned. An unknown key comes
		// back as the key itself.
		Assert.False(IdiomaManager.Idioma.ContainsKey("RestaurarValores"));
		Assert.Equal("All your progress will be deleted. Do you want to continue?", IdiomaManager.IdiomaKey("RestaurarValores"));
		Assert.Equal("Clave_Que_No_Existe", IdiomaManager.IdiomaKey("Clave_Que_No_Existe"));
	}

	[Fact]
	public void CambiarIdiomaStepsThroughTheListWrapsAndSavesTheChoice()
	{
		// From English, one step lands on French. The choice is saved and survives a reset that
		// keeps data.
		Cargar(SystemLanguage.English).CambiarIdioma();
		Assert.Equal("Paramètres", IdiomaManager.IdiomaKey("Configuracion"));
		Host.Reset(keepSavedData: true);
		Assert.Equal("French", PlayerPrefs.GetString("IdiomaElegido"));

		// Portuguese steps to Portuguese Brazil, whose settings label matches Portuguese's.
		Cargar(SystemLanguage.English, "Portuguese").CambiarIdioma();
		Assert.Equal("Portuguese Brazil", IdiomaManager.DameMiIdioma());
		Assert.Equal("Configurações", IdiomaManager.IdiomaKey("Configuracion"));

		// Japanese is last in the list, so the step wraps to Spanish.
		Cargar(SystemLanguage.English, "Japanese").CambiarIdioma();
		Assert.Equal("Spanish", IdiomaManager.DameMiIdioma());
		Assert.Equal("Configuración", IdiomaManager.IdiomaKey("Configuracion"));

		// A device language outside the list starts it from the top.
		Cargar(SystemLanguage.Russian).CambiarIdioma();
		Assert.Equal("Spanish", IdiomaManager.DameMiIdioma());
	}

	[Fact]
	public void TheSettingsScreenSwitchesThroughAllFifteenLanguageFiles()
	{
		Juego.Arrancar();
		Opciones o = Opciones.OpcionesScript;
		Text titulo = o.transform.Find("ventana/TextTitulo").GetComponent<Text>();
		var titulos = new HashSet<string>();
		for (int k = 1; k <= 15; k++)
		{
			o.BotonConfiguracion("IDIOMAS");
			// Starting from English at index 2, press k lands on (2 + k) % 15. For example k = 12
			// gives Japanese, k = 13 wraps to Spanish, and k = 15 returns to English.
			Assert.Equal(Orden[(2 + k) % 15], o.textIdioma.text);
			Assert.Equal(IdiomaManager.Idioma["Configuracion"], titulo.text);
			Text[] textos = { o.textTienda, o.textSoporte, o.textGraficos, o.textResolucion, o.retoDelDiaRDCanvas };
			string[] claves = { "Tienda", "Soporte", "Graficos", "Resolution", "Daily" };
			// StartsWith because some of these labels carry text after the translated word.
			for (int i = 0; i < textos.Length; i++) Assert.StartsWith(IdiomaManager.Idioma[claves[i]], textos[i].text);
			titulos.Add(titulo.text);
		}
		Assert.Equal("English", PlayerPrefs.GetString("IdiomaElegido"));
		// Fifteen distinct titles means each language has its own translation of the settings
		// title.
		Assert.Equal(15, titulos.Count);
	}
}
