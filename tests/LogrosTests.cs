/*
 * Checks the daily achievement and the achievement list. The chosen index, its completion flag and
 * the start time tiempoRetoDiario_1 live in PlayerPrefs. Once more than a day has passed since
 * that start time, the next achievement is chosen and completion is reset. The daily panel shows
 * once per session, and only when the player has stars and an unfinished challenge. The list
 * builds one row per achievement from a prefab, using the car or bike sprites.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LogrosTests
{
	/// <summary>Now on the daily challenge's clock: whole seconds since its fixed local-time origin.</summary>
	static int Ahora() { return (int)(DateTime.Now - new DateTime(1970, 1, 9)).TotalSeconds; }

	/// <summary>Loads the entry menu again (the start's hook builds it) and runs its Start.</summary>
	static DailyAchievement Entrada()
	{
		// Loading the level fires the hook Juego.Arrancar added, which rebuilds the menu. The
		// static is read afterwards because it then points at the new panel.
		Application.LoadLevel("Entrada");
		Host.Step();
		return DailyAchievement.DailyAchievementScript;
	}

	static string Texto(Component raiz, string ruta) { return raiz.transform.Find(ruta).GetComponent<Text>().text; }

	/// <summary>The achievement list canvas, with a row prefab holding the four children the script fills.</summary>
	static AchievementListAutoSize Lista()
	{
		// Cleared so a leftover rebuild request does not rebuild the list during the first Step.
		AchievementListAutoSize.tengoQueRecargarListaLogros = false;
		GameObject fila = Host.MakePrefab(new GameObject("Logro"));
		foreach (string t in new[] { "TituloLogro", "DescripcionLogro", "ProgresoLogro" })
			Host.Child(fila, t).AddComponent<Text>();
		Host.Child(fila, "LogoLogro").AddComponent<Image>();
		AchievementListAutoSize lista = Host.Spawn<AchievementListAutoSize>("ListaLogros", l =>
		{
			l.canvasLogroDiario = DailyAchievement.DailyAchievementScript.gameObject;
			l.canvasListaLogros = l.gameObject;
			l.logroPrefb = fila;
			// Rows are 100 units tall. With 38 rows the content is 3800 high, and the second row's
			// y is -(100 * 1 + 100 / 2) = -150.
			l.sizeLogro = 100;
			l.contentRect.sizeDelta = new Vector2(300, 0);
			// One sprite per achievement; the list shows 38 rows.
			l.imgsLogros = new Sprite[38];
			l.imgsLogros_MB = new Sprite[38];
			for (int i = 0; i < 38; i++)
			{
				l.imgsLogros[i] = new Sprite("Coches_" + i);
				l.imgsLogros_MB[i] = new Sprite("Motos_" + i);
			}
		});
		Host.Step();
		return lista;
	}

	[Fact]
	public void AfterMoreThanADayTheNextDailyAchievementIsChosenAndItsCompletionReset()
	{
		Juego.Arrancar();
		// The first run stamps the start time as now, within two seconds.
		Assert.InRange(Ahora() - PlayerPrefs.GetInt("tiempoRetoDiario_1"), 0, 2);

		PlayerPrefs.SetInt("indiceLogroDaily", 7);
		PlayerPrefs.SetInt("logroDailyCompletado", 1);
		// 86000 seconds is less than a day of 86400, so the same achievement and its completion
		// are kept.
		PlayerPrefs.SetInt("tiempoRetoDiario_1", Ahora() - 86000);
		Application.Quit();
		Juego.Arrancar(conservarDatos: true);
		Assert.Equal(7, DailyAchievement.indiceLogroDaily);
		Assert.True(DailyAchievement.logroDailyCompletado);
		Assert.Same(GameManager.listaLogros[7], DailyAchievement.logroActual);

		// 86410 seconds is more than a day, so the index moves from 7 to 18, completion is cleared
		// and saved as 0, and the start time is stamped again.
		PlayerPrefs.SetInt("tiempoRetoDiario_1", Ahora() - 86410);
		Application.Quit();
		Juego.Arrancar(conservarDatos: true);
		Assert.Equal(18, DailyAchievement.indiceLogroDaily);
		Assert.Equal(18, PlayerPrefs.GetInt("indiceLogroDaily"));
		Assert.False(DailyAchievement.logroDailyCompletado);
		Assert.Equal(0, PlayerPrefs.GetInt("logroDailyCompletado"));
		Assert.InRange(Ahora() - PlayerPrefs.GetInt("tiempoRetoDiario_1"), 0, 2);
		Assert.Equal(GameManager.listaLogros[18].title, Texto(DailyAchievement.DailyAchievementScript, "Panel/Image/TituloLogro"));
	}

	[Fact]
	public void ThePanelShowsOncePerSessionWithStarsWithItsCountdownAndReward()
	{
		Juego.Arrancar();
		Assert.False(DailyAchievement.DailyAchievementScript.gameObject.activeSelf);
		Assert.False(DailyAchievement.vistoPorPrimeraVez);

		// A saved championship result gives the player stars, one of the conditions for the panel
		// to show.
		PlayerPrefs.SetString("Campeonato_1", "2,30");
		// Started an hour ago, so the countdown reads 23 hours, or one second less if a tick
		// passes first.
		PlayerPrefs.SetInt("tiempoRetoDiario_1", Ahora() - 3600);
		DailyAchievement panel = Entrada();
		Assert.True(panel.gameObject.activeSelf);
		Assert.True(DailyAchievement.vistoPorPrimeraVez);
		Assert.Contains(Texto(panel, "Panel/Image/TimeLogro"), new[] { "23H : 0M : 0S", "22H : 59M : 59S" });
		Assert.Equal("<color=white>" + IdiomaManager.IdiomaKey("AchievementReward") + "  </color><color=#000082>" + GameManager.recompensaLogro_Diario + "$</color>", panel.recompensaRDCanvas.text);
		// Moving the start back another hour and running just over a second of frames lets the
		// countdown refresh to 22 hours.
		PlayerPrefs.SetInt("tiempoRetoDiario_1", Ahora() - 7200);
		Host.Run(1.1f);
		Assert.Contains(Texto(panel, "Panel/Image/TimeLogro"), new[] { "22H : 0M : 0S", "21H : 59M : 59S" });

		panel.ShowAchievementListAutoSize();
		// Opening the list from the panel sets back state 103; closing the panel sets 100 and
		// hides it.
		Assert.Equal(103, GameManager.buttonBackState);
		Assert.True(panel.canvasLogros.activeSelf);
		panel.CloseDailyAchievments();
		Assert.Equal(100, GameManager.buttonBackState);
		Assert.False(panel.gameObject.activeSelf);

		// With the challenge already completed, reloading the menu keeps the panel hidden, and the
		// reward text ends with the achieved label instead of an amount.
		DailyAchievement.logroDailyCompletado = true;
		panel = Entrada();
		Assert.False(panel.gameObject.activeSelf);
		Assert.EndsWith(IdiomaManager.IdiomaKey("Archieved") + "</color>", panel.recompensaRDCanvas.text);
	}

	[Fact]
	public void TheListHasOneRowPerAchievementWithItsProgress()
	{
		Juego.Arrancar();
		// Progress reads as a percentage of the target and is not capped. 21 on achievement 6
		// shows 42%, so its target is 50; 12 on achievement 8 shows 120%, so its target is 10.
		StartGame.guardaProgresoDelLogro(0, 1);
		StartGame.guardaProgresoDelLogro(6, 21);
		StartGame.guardaProgresoDelLogro(8, 12);
		RectTransform contenido = Lista().contentRect;

		Assert.Equal(38, contenido.childCount);
		Assert.Equal(new Vector2(300, 3800), contenido.sizeDelta);
		Assert.Equal(-150f, contenido.GetChild(1).localPosition.y);
		Transform fila = contenido.GetChild(6);
		Assert.Equal(GameManager.listaLogros[6].title, Texto(fila, "TituloLogro"));
		Assert.Equal(GameManager.listaLogros[6].description, Texto(fila, "DescripcionLogro"));
		Assert.Equal("Coches_6", fila.Find("LogoLogro").GetComponent<Image>().sprite.name);
		Assert.Equal("42%", Texto(fila, "ProgresoLogro"));
		Assert.Equal("120%", Texto(contenido.GetChild(8), "ProgresoLogro"));
		Assert.Equal("100%", Texto(contenido.GetChild(0), "ProgresoLogro"));
		// Achievement 1 has no saved progress and shows 0%.
		Assert.Equal("0%", Texto(contenido.GetChild(1), "ProgresoLogro"));
	}

	[Fact]
	public void TheBikeListUsesItsSpritesRebuildsOnceOnRequestAndClosesToTheDailyPanel()
	{
		// MiniBikers is static, so the finally resets it before other tests run.
		try
		{
			Juego.Arrancar(motos: true);
			AchievementListAutoSize lista = Lista();
			Assert.Equal("Motos_5", lista.contentRect.GetChild(5).Find("LogoLogro").GetComponent<Image>().sprite.name);

			// Setting the flag asks the open list to rebuild. After two frames it again has 38
			// rows rather than 76, and the flag is cleared.
			AchievementListAutoSize.tengoQueRecargarListaLogros = true;
			Host.Step();
			Host.Step();
			Assert.Equal(38, lista.contentRect.childCount);
			Assert.False(AchievementListAutoSize.tengoQueRecargarListaLogros);

			// Closing the list goes back to the daily panel with back state 102.
			lista.CloseAchievementListAutoSize();
			Assert.Equal(102, GameManager.buttonBackState);
			Assert.True(DailyAchievement.DailyAchievementScript.gameObject.activeSelf);
			Assert.False(lista.gameObject.activeSelf);
		}
		finally
		{
			StartGame.MiniBikers = false;
		}
	}
}
