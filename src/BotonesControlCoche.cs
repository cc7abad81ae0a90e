using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Power-up button of the race controls and its icons, one per power-up and edition.
/// </summary>
public class BotonesControlCoche : MonoBehaviour
{
	public static BotonesControlCoche BotonesControlCocheScript;

	public GameObject bttnOff;
	public GameObject[] powerUpsImg;
	public GameObject[] powerUpsImg_MB;

	void Awake()
	{
		BotonesControlCocheScript = this;
	}

	public void DesactivaInnerImages()
	{
		bttnOff.GetComponent<Image>().enabled = false;
		foreach (GameObject img in powerUpsImg)
			img.GetComponent<Image>().enabled = false;
		foreach (GameObject img in powerUpsImg_MB)
			img.GetComponent<Image>().enabled = false;
	}
}
