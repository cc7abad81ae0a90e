using UnityEngine;

/// <summary>
/// Graphics quality and the screen size the resolution steps scale from.
/// </summary>
public class Configuracion : MonoBehaviour
{
	public static int quality;
	public static int calidadAutomatica = 1; // 1 automatico, 0 manual
	public static int calidadPorDefecto;
	public static bool startGame = true;
	public static int screenDefaultWitdh;
	public static int screenDefaultHeight;
	public static Configuracion ConfiguracionScript;

	void Awake()
	{
		ConfiguracionScript = this;
		screenDefaultWitdh = Screen.width;
		screenDefaultHeight = Screen.height;
	}

	public void ChangeQuality(int q)
	{
		quality = q;
		QualitySettings.SetQualityLevel(q);
		PlayerPrefs.SetInt("Calidad_Grafica", q);
		PlayerPrefs.SetInt("CalidadAutomatica", calidadAutomatica);
	}

	/// <summary>
	/// Applies the highest of levels 0 to 3 not flagged "1" in CalidadSegunFPS.calidadesBetadas,
	/// or 0 when all are flagged.
	/// </summary>
	public void Optimizacion()
	{
		string[] betadas = CalidadSegunFPS.calidadesBetadas.Split(',');
		int nivel = 0;
		for (int i = 0; i <= 3; i++)
		{
			if (i >= betadas.Length || betadas[i].Trim() != "1")
				nivel = i;
		}
		ChangeQuality(nivel);
	}
}
