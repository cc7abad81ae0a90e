using UnityEngine;
using System.Collections;

/// <summary>
/// Fades out and loads the scene of a key. It survives scene loads, so every scene can call it.
/// </summary>
public class FadeScenes : MonoBehaviour
{
	public static FadeScenes FadeScenesscript;

	public float tiempoFade = 0.5f;
	public float alpha = 0;

	void Awake()
	{
		FadeScenesscript = this;
		DontDestroyOnLoad(gameObject);
	}

	public void fadein(string key)
	{
		StartCoroutine(Fade(key));
	}

	IEnumerator Fade(string key)
	{
		string escena;
		switch (key)
		{
			case "ENTRADA":
				escena = "Entrada";
				break;
			case "CAMPEONATO":
				escena = "MainMenu_Campeonatos";
				break;
			case "TORNEO":
				escena = "MainMenu_Torneos";
				break;
			case "SELECCION_COCHES":
				escena = "SeleccionCoches";
				break;
			case "GAME_MANAGER":
				escena = "GameManager";
				break;
			default:
				Debug.LogError("FadeScenes: no scene for " + key);
				yield break;
		}
		// Unscaled time, so a fade started while the game is paused still ends.
		alpha = 0;
		while (alpha < 1)
		{
			alpha += Time.unscaledDeltaTime / tiempoFade;
			yield return null;
		}
		alpha = 1;
		Application.LoadLevel(escena);
	}
}
