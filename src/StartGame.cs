using UnityEngine;
using System.Collections;
using SimpleJSON;

/// <summary>
/// The game's start, in the loader scene. Awake builds the achievement list, which the saved data
/// needs to pick the daily achievement; Start waits for the language and the saved data to load
/// and fades to the entry menu.
/// </summary>
public class StartGame : MonoBehaviour
{
	public static bool MiniBikers = false;
	/// <summary>
	/// Child name of the stage prefabs for the edition being played.
	/// </summary>
	public static string terrain
	{
		get { return MiniBikers ? "Terrain_MB" : "Terrain"; }
	}
	public static bool A_pasado_revision_def_TRUE = true;
	public static bool A_pasado_revision_def_FALSE = false;
	public static bool dejar_ver_videos = true;
	public static bool EstoyViendoUnaAlerta;
	public static string VERSION = "1.0";
	public static string Url_anuncio_interno = string.Empty;

	// Level sets a server once sent; read only when their PlayerPrefs key exists.
	public static string VERSION_Niveles_JSON_NivelesCampeonatos = string.Empty;
	public static string VERSION_Niveles_JSON_TorneoWelrilor = string.Empty;
	public static string VERSION_Niveles_JSON_GiraAsiatica = string.Empty;
	public static string VERSION_Niveles_JSON_GiraEuropea = string.Empty;
	public static string VERSION_Niveles_JSON_GiraAmericana = string.Empty;
	public static string VERSION_Niveles_JSON_PrimerosPilotos = string.Empty;
	public static string VERSION_Niveles_JSON_TorneoMiniDrivers = string.Empty;

	/// <summary>
	/// IdiomaManager wakes first in the loader scene, so the title and text keys resolve here.
	/// </summary>
	void Awake()
	{
		GameManager.listaLogros.Clear();
		TextAsset json = Resources.Load(MiniBikers ? "Logros_MB" : "Logros") as TextAsset;
		JSONNode N = JSON.Parse(json.text);
		for (int i = 0; i < N.Count; i++)
		{
			string clave = N[i]["clave"].Value;
			GameManager.listaLogros.Add(new Logro(IdiomaManager.IdiomaKey("AchievementTitle_" + clave), IdiomaManager.IdiomaKey("AchievementText_" + clave), N[i]["objetivo"].AsInt, N[i]["daily"].AsInt == 1));
		}
		AchievementListAutoSize.numLogros = GameManager.listaLogros.Count;
	}

	void Start()
	{
		StartCoroutine(Arrancar());
	}

	IEnumerator Arrancar()
	{
		while (!IdiomaManager.scriptIdiomaManagerLoaded || !GetSetPlayerPrefs.scriptGetSetPlayerPrefsLoaded)
		{
			yield return null;
		}
		FadeScenes.FadeScenesscript.fadein("ENTRADA");
	}

	public static int leeProgresoDelLogro(int i)
	{
		return PlayerPrefs.GetInt("Logro_" + i);
	}

	public static void guardaProgresoDelLogro(int i, int n)
	{
		PlayerPrefs.SetInt("Logro_" + i, leeProgresoDelLogro(i) + n);
	}
}
