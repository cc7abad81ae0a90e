using UnityEngine;

/// <summary>
/// Race scene state the track props read and set: achievement counters and the pause flag.
/// </summary>
public class RaceManager : MonoBehaviour
{
	public static RaceManager RaceManagerScript;

	public int logroAqua;
	public bool logroBuenConductor = true;
	public bool togglePause;

	void Awake()
	{
		RaceManagerScript = this;
	}

	/// <summary>
	/// Leaves the race: it counts as unfinished, and the game returns to the stage menu.
	/// </summary>
	public void Abandonar()
	{
		GameManager.numeroDeCursasSinAcabar++;
		GetSetPlayerPrefs.SetCarrerasSinAcabar(GameManager.numeroDeCursasSinAcabar);
		Time.timeScale = 1;
		FadeScenes.FadeScenesscript.fadein("TORNEO");
	}
}
