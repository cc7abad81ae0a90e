/*
 * Start fills the title and three level labels with IdiomaManager.IdiomaKey text. Awake stores the
 * instance in DiffTemporadaCanvasScript, through which RefrescarTextos can be called again.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Season difficulty picker; its labels follow the chosen language.
/// </summary>
public class DiffTemporadaCanvas : MonoBehaviour
{
	public static DiffTemporadaCanvas DiffTemporadaCanvasScript;

	public Text textTitulo;
	public Text textNormal;
	public Text textAlta;
	public Text textExtrema;

	void Awake()
	{
		DiffTemporadaCanvasScript = this;
	}

	void Start()
	{
		RefrescarTextos();
	}

	public void RefrescarTextos()
	{
		// All four Text fields must be assigned before Start runs, or the first null one throws
		// here.
		textTitulo.text = IdiomaManager.IdiomaKey("Dificultad");
		textNormal.text = IdiomaManager.IdiomaKey("Normal");
		textAlta.text = IdiomaManager.IdiomaKey("Alta");
		textExtrema.text = IdiomaManager.IdiomaKey("Extrema");
	}
}
