/*
 * Salida captures what an action writes to the console, so tests can check calls that only print.
 * The other tests press Opciones.BotonConfiguracion with a button name. They then check the
 * labels, saved keys, screens, back states and printed service calls that each press produces.
 * Every test starts from Juego.Arrancar with empty saved data and the device set to English.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>What an action prints: the stand-ins print what they would show, Debug.Log writes to standard error.</summary>
static class Salida
{
	public static string De(Action accion)
	{
		// The original writers are kept so the finally can restore them even if the action throws.
		// Both streams go into one buffer, so the output comes back as a single string.
		TextWriter salida = Console.Out, error = Console.Error;
		var texto = new StringWriter();
		Console.SetOut(texto);
		Console.SetError(texto);
		try { accion(); }
		finally { Console.SetOut(salida); Console.SetError(error); }
		return texto.ToString();
	}
}

public class OpcionesTests
{
	static Opciones Abrir()
	{
		Juego.Arrancar();
		return Opciones.OpcionesScript;
	}

	[Fact]
	public void StartFillsEveryLabel()
	{
		Opciones o = Abrir();
		Assert.Equal("Settings", o.transform.Find("ventana/TextTitulo").GetComponent<Text>().text);
		Text[] textos = { o.textTienda, o.textPatrocinios, o.textRecomienda, o.textValorar, o.textMasJuegos, o.textSoporte, o.textRecords, o.textCreditos, o.textMasOpciones, o.textAtras, o.textReset, o.textMusica, o.textSonido, o.retoDelDiaMenu_AND, o.retoDelDiaRDCanvas, o.siguienteRetoDelDiaRDCanvas, o.ListaDeRetosRDCanvas, o.retosListaRetosCanvas, o.AceptarListaRetosCanvas };
		string[] claves = { "Tienda", "Patrocinios", "Recomienda", "Valorar", "MasJuegos", "Soporte", "Records", "Creditos", "Mas_Opciones", "Atras", "Reset", "Musica", "Sonido", "Daily", "Daily", "NextDaily", "AchievementList", "Achievements", "Aceptar" };
		for (int i = 0; i < textos.Length; i++)
			Assert.Equal(IdiomaManager.Idioma[claves[i]], textos[i].text);
		Assert.Equal("Shop", o.textTienda.text);
		// A first run shows Auto, at level 1 of 5.
		Assert.Equal("Graphics: Auto (1/5)", o.textGraficos.text);
		Assert.Equal("English", o.textIdioma.text);
		Assert.Equal("Resolution:100%", o.textResolucion.text);
		Assert.Equal(DailyAchievement.logroActual.title, o.tituloRetoDelDia.text);
		Assert.Equal(DailyAchievement.logroActual.description, o.descripcionRetoDelDia.text);
		Assert.StartsWith("<size=30><color=white>Reward  </color></size><size=40><color=#000082>", o.recompensaRDCanvas.text);
		Assert.False(o.Promo_icon.activeSelf);
		Assert.True(o.Mercha_icon.activeSelf);
	}

	[Fact]
	public void CalidadStepsAutoThroughTheFiveLevelsBackToAutoAndClosingAppliesIt()
	{
		Opciones o = Abrir();
		// With a default of 2, the Auto entry reads 3/5, one more than the default. Each press
		// steps Low, Normal, High, Ultra, Ultra+, Auto, then Low again.
		Configuracion.calidadPorDefecto = 2;
		foreach (string nombre in new[] { "Low", "Normal", "High", "Ultra", "Ultra+", "Auto (3/5)", "Low" })
		{
			o.BotonConfiguracion("CALIDAD");
			Assert.Equal("Graphics: " + nombre, o.textGraficos.text);
		}
		// Leaving Auto clears the automatic flag.
		Assert.Equal(0, Configuracion.calidadAutomatica);
		// This press selects Normal, but the quality level stays 0 until the screen closes.
		o.BotonConfiguracion("CALIDAD");
		Assert.Equal(0, QualitySettings.GetQualityLevel());

		// The entry canvas is hidden so the assert after closing shows that closing brings it
		// back.
		o.canvasEntrada.SetActive(false);
		// Closing applies level 1, saves it, shows the entry menu, hides the settings and sets
		// back state 100; the choice survives a restart.
		o.CloseOpciones();
		Assert.Equal(1, QualitySettings.GetQualityLevel());
		Assert.Equal(1, PlayerPrefs.GetInt("Calidad_Grafica"));
		Assert.True(o.canvasEntrada.activeSelf);
		Assert.False(o.gameObject.activeSelf);
		Assert.Equal(100, GameManager.buttonBackState);
		Application.Quit();
		Juego.Arrancar(conservarDatos: true);
		Assert.Equal("Graphics: Normal", Opciones.OpcionesScript.textGraficos.text);
	}

	[Fact]
	public void ResolucionSteps75Then50Then100AndResizesTheScreen()
	{
		Opciones o = Abrir();
		// From 1920x1080, 75% gives 1440x810, 50% gives 960x540, and 100% restores the full size.
		foreach (var (paso, ancho, alto) in new[] { ("75%", 1440, 810), ("50%", 960, 540), ("100%", 1920, 1080) })
		{
			o.BotonConfiguracion("RESOLUCION");
			Assert.Equal("Resolution: " + paso, o.textResolucion.text);
			Assert.Equal(ancho, Screen.width);
			Assert.Equal(alto, Screen.height);
		}
		Assert.Equal(1, PlayerPrefs.GetInt("Resolucion"));
	}

	[Fact]
	public void MusicaAndSonidoFlipAndSave()
	{
		Opciones o = Abrir();
		// Each press flips the flag and saves ON or OFF under its key.
		o.BotonConfiguracion("MUSICA");
		Assert.False(GameManager.Musica_Status);
		Assert.Equal("OFF", PlayerPrefs.GetString("Music"));
		o.BotonConfiguracion("MUSICA");
		Assert.True(GameManager.Musica_Status);
		Assert.Equal("ON", PlayerPrefs.GetString("Music"));

		o.BotonConfiguracion("SONIDO");
		Assert.False(GameManager.Sonido_Status);
		Assert.Equal("OFF", PlayerPrefs.GetString("Sound"));
		o.BotonConfiguracion("SONIDO");
		Assert.True(GameManager.Sonido_Status);
		Assert.Equal("ON", PlayerPrefs.GetString("Sound"));
	}

	[Fact]
	public void IdiomasRelocalizesTheScreenTheAchievementsTheDailyChallengeAndTheOtherMenus()
	{
		// The Japanese file holds only the settings labels, so achievements read English until the switch.
		EnIdioma.Arrancar("Japanese");
		Opciones o = Opciones.OpcionesScript;
		Assert.Equal("First Victory", GameManager.listaLogros[0].title);
		// Cleared so the later assert proves the language switch asked for the list to be rebuilt.
		AchievementListAutoSize.tengoQueRecargarListaLogros = false;

		// Japanese is last, so the switch wraps to Spanish.
		o.BotonConfiguracion("IDIOMAS");
		Assert.Equal("Spanish", o.textIdioma.text);
		Assert.Equal("Configuración", o.transform.Find("ventana/TextTitulo").GetComponent<Text>().text);
		Assert.Equal("Reto diario", o.retoDelDiaRDCanvas.text);
		Assert.Equal("Primera victoria", GameManager.listaLogros[0].title);
		// After the switch, the daily challenge points at the retranslated entry at the same
		// index, and the settings screen shows its new texts.
		Logro diario = GameManager.listaLogros[DailyAchievement.indiceLogroDaily];
		Assert.Same(diario, DailyAchievement.logroActual);
		Assert.Equal(diario.title, o.tituloRetoDelDia.text);
		Assert.Equal(diario.description, o.descripcionRetoDelDia.text);
		Assert.True(AchievementListAutoSize.tengoQueRecargarListaLogros);
		Assert.Equal("Logros", MenuEntrada.MenuEntradaScript.textLogros.text);
		Assert.Equal("Dificultad", DiffTemporadaCanvas.DiffTemporadaCanvasScript.textTitulo.text);
	}

	[Fact]
	public void ResetFacebookAndTwitterOpenTheirAlertsOverTheHiddenScreen()
	{
		Opciones o = Abrir();
		Canvas canvas = o.GetComponent<Canvas>();
		// Each button hides the settings canvas and opens the shared alert with its own event,
		// back state and title.
		foreach (var (boton, evento, estado, titulo) in new[] { ("RESET", "ResetValues", 0, "Reset"), ("FACEBOOK", "FaceBook", 109, "FACEBOOK"), ("TWITTER", "Twitter", 111, "TWITTER") })
		{
			// Everything is reset on each pass. RESET expects 0, the same value set here, so it
			// only shows that RESET sets no other state.
			canvas.enabled = true;
			AlertEventos._alert.SetActive(false);
			GameManager.buttonBackState = 0;
			o.BotonConfiguracion(boton);
			Assert.False(canvas.enabled);
			Assert.True(AlertEventos._alert.activeSelf);
			Assert.Equal(evento, AlertEventos.Alert_event);
			Assert.Equal(estado, GameManager.buttonBackState);
			Assert.Equal(titulo, AlertEventos._alert.transform.Find("Ventana/Titulo").GetComponent<Text>().text);
		}
	}

	[Fact]
	public void TheShopSponsorCreditsAndPromoButtonsOpenTheirScreenWithTheirBackState()
	{
		Opciones o = Abrir();
		// Each button opens its screen and sets its back state. The settings canvas is disabled
		// while its object stays active.
		foreach (var (boton, pantalla, estado) in new[] { ("TIENDA", o.Tienda_Monedas, 107), ("PATROCINIO", o.Tienda_Patrocinios, 108), ("CREDITOS", o.Creditos, 105), ("PROMOCODE", o.Promo, 106) })
		{
			o.GetComponent<Canvas>().enabled = true;
			pantalla.SetActive(false);
			o.BotonConfiguracion(boton);
			Assert.True(pantalla.activeSelf);
			Assert.Equal(estado, GameManager.buttonBackState);
			Assert.False(o.GetComponent<Canvas>().enabled);
			Assert.True(o.gameObject.activeSelf);
		}
	}

	[Fact]
	public void TheDeviceDialogsAddressesAndLeaderboardButtonsReachTheirService()
	{
		Opciones o = Abrir();
		Assert.Contains("would ask for a review", Salida.De(() => o.BotonConfiguracion("VALORAR")));
		string soporte = Salida.De(() => o.BotonConfiguracion("SOPORTE"));
		Assert.Contains("would open an e-mail to", soporte);
		// The support e-mail body lists the game version, device type, model and operating system,
		// one per line.
		Assert.Contains("Game Version: " + StartGame.VERSION + "\nDevice Type: " + SystemInfo.deviceType + "\nModel Name: " + SystemInfo.deviceModel + "\nOS: " + SystemInfo.operatingSystem, soporte);
		string recomienda = Salida.De(() => o.BotonConfiguracion("RECOMIENDA"));
		// The share text is formatted with a single space as its argument and followed by two line
		// breaks, and the logo file is attached.
		Assert.Contains(string.Format(IdiomaManager.IdiomaKey("Text_Share"), " ") + "<br><br>", recomienda);
		Assert.Contains("with the attachment " + Application.dataPath + "/Logo.png", recomienda);

		// The merchandising address depends on the device language, so Spanish and English print
		// different URLs.
		Host.Language = SystemLanguage.Spanish;
		string tiendaEs = Salida.De(() => o.BotonConfiguracion("MERCHANDISING"));
		Host.Language = SystemLanguage.English;
		string tiendaEn = Salida.De(() => o.BotonConfiguracion("MERCHANDISING"));
		Assert.Contains("OpenURL: http://", tiendaEs);
		Assert.Contains("OpenURL: http://", tiendaEn);
		Assert.NotEqual(tiendaEs, tiendaEn);
		Assert.Contains("OpenURL: http://www.studio-games.example", Salida.De(() => o.BotonConfiguracion("MASJUEGOS")));
		Assert.Contains("Leaderboard", Salida.De(() => o.BotonConfiguracion("RECORDS")));
	}
}
