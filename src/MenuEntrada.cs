using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using SimpleJSON;

/// <summary>
/// Entry menu. Its star counts read only saved data, so the championship menu can still call them
/// after this scene is gone.
/// </summary>
public class MenuEntrada : MonoBehaviour
{
	public static int UltimoTorneoJugado;
	public static MenuEntrada MenuEntradaScript;

	public GameObject canvasSeleccionDificultad;
	public Text textCampeonatos;
	public Text textTemporada;
	public Text textLogros;

	void Awake()
	{
		MenuEntradaScript = this;
	}

	void Start()
	{
		WriteNumberOfStars();
		RefrescarTextos();
	}

	/// <summary>
	/// Sums the stars of championship n: the even fields of "Campeonato_" + (n + 1), e.g.
	/// "3,12.5,1,20" gives 4. A missing key gives 0.
	/// </summary>
	public int CheckNumberOfStars(int n)
	{
		int estrellas = 0;
		string[] campos = PlayerPrefs.GetString("Campeonato_" + (n + 1)).Split(',');
		for (int i = 0; i < campos.Length; i += 2)
		{
			if (campos[i] != string.Empty)
				estrellas += int.Parse(campos[i]);
		}
		return estrellas;
	}

	public int NumCircuits(TextAsset json)
	{
		return JSON.Parse(json.text).Count;
	}

	public void WriteNumberOfStars()
	{
		TextAsset niveles = Resources.Load(StartGame.MiniBikers ? "NivelesCampeonatos_MB" : "NivelesCampeonatos") as TextAsset;
		int numCampeonatos = JSON.Parse(niveles.text).Count;
		GameManager.estrellas = 0;
		for (int n = 0; n < numCampeonatos; n++)
		{
			GameManager.estrellas += CheckNumberOfStars(n);
		}
		if (ActualizaMenuSuperior.ActualizaMenuSuperiorScript != null)
			ActualizaMenuSuperior.ActualizaMenuSuperiorScript.Actualiza_Datos();
	}

	/// <summary>Championships button: fades to the championship menu.</summary>
	public void GoCampeonatos()
	{
		GameManager.buttonBackState = 201;
		FadeScenes.FadeScenesscript.fadein("CAMPEONATO");
	}

	/// <summary>
	/// Season button: the season's grid holds current cars, so a decade left by an earlier
	/// championship is set back to "Actual".
	/// </summary>
	public void GoTemporada()
	{
		GameManager.Tipo_carrera_actual = GameManager.Tipos_Carrera.Temporada;
		GameManager.decada = "Actual";
		FadeScenes.FadeScenesscript.fadein("TORNEO");
	}

	public void ShowSeleccionDificultad()
	{
		canvasSeleccionDificultad.SetActive(true);
	}

	public void RefrescarTextos()
	{
		textCampeonatos.text = IdiomaManager.IdiomaKey("Campeonatos");
		textTemporada.text = IdiomaManager.IdiomaKey("Temporada");
		textLogros.text = IdiomaManager.IdiomaKey("Achievements");
	}

	public void LlamarACorutinaRanking8()
	{
		StartCoroutine(Ranking8());
	}

	IEnumerator Ranking8()
	{
		yield return null;
		GameCenter.GameCenterScript.Ver_leaderBoard();
	}
}
