using UnityEngine;
using Xunit;

public class ArranqueTests
{
	[Fact]
	public void TheStartFadesToTheEntryMenuAndASecondStartSeesTheSavedData()
	{
		Juego.Arrancar();
		Assert.Equal("Entrada", Application.loadedLevelName);
		Assert.Equal(1, GameManager.primeraEjecucionDelJuego);
		Assert.Equal(38, GameManager.listaLogros.Count);
		int diario = PlayerPrefs.GetInt("indiceLogroDaily");
		Assert.True(GameManager.listaLogros[diario].daily);
		Application.Quit();

		Juego.Arrancar(conservarDatos: true);
		Assert.Equal(0, GameManager.primeraEjecucionDelJuego);
		Assert.Equal(diario, DailyAchievement.indiceLogroDaily);
	}
}
