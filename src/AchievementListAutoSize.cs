/*
 * Builds a scrollable list of achievement rows, one per achievement, each showing a title, a
 * description, an icon and a progress percentage. Start sets the content height to sizeLogro times
 * numLogros and then creates the rows. Update rebuilds the list whenever the static flag
 * tengoQueRecargarListaLogros is true. The static count and flag are read in this file but never
 * set in it.
 */
using UnityEngine;
using UnityEngine.UI;

public class AchievementListAutoSize : MonoBehaviour {


	public GameObject canvasLogroDiario;
	public GameObject canvasListaLogros;

	/// <summary>
	/// Sets both the row count and the content height. creaLogros indexes listaLogros, imgsLogros
	/// and imgsLogros_MB by row, so each needs at least this many entries.
	/// </summary>
	public static int numLogros;
	public static bool tengoQueRecargarListaLogros;
	public float sizeLogro;

	public RectTransform contentRect;
	public GameObject logroPrefb;

	public Sprite[] imgsLogros;
	public Sprite[] imgsLogros_MB;


	 float contentSize;
	Vector2 contentSizeDelta;

	public static AchievementListAutoSize AchievementListAutoSizeScript;

	void Awake()
	{
		AchievementListAutoSizeScript = this;
		// Only y is replaced later, so the captured width is kept. For example, with sizeLogro 100
		// and numLogros 5, the height becomes 500.
		contentSizeDelta = contentRect.sizeDelta;
	}

	// Use this for initialization
	void Start () 
	{
		contentSize = sizeLogro * numLogros;
		contentSizeDelta.y = contentSize ; 
		contentRect.sizeDelta = contentSizeDelta;
		creaLogros (numLogros);


	}
	
	// Update is called once per frame
	void Update () 
	{
		if(tengoQueRecargarListaLogros)
		{
			// Cleared after rebuilding, so each request rebuilds once; the old rows go first and
			// Start sets the height again.
			foreach (Transform fila in contentRect) Destroy (fila.gameObject);
			Start ();
			tengoQueRecargarListaLogros = false;
		}

	}



	public void creaLogros(int num)
	{
		GameObject[] logroObj = new GameObject[num];
		// Row centres start half a row down and step one row each time: with sizeLogro 100 they
		// sit at -50, -150 and -250.
		float altura = -sizeLogro /  2.0f;
		for(int i = 0 ; i  < num ; i ++)
		{

			logroObj[i] = (GameObject) Instantiate(logroPrefb, contentRect.position, contentRect.rotation);
			logroObj [i].transform.parent = contentRect.transform;
			RectTransform tr = logroObj [i].GetComponent<RectTransform>();
			Vector3 tPos = tr.position;
			tPos.y = altura;
			tPos.x = 0.0f;
			tr.localPosition = tPos;
			tr.localScale = new Vector3 (1.0f,1.0f,1.0f);
			altura -= sizeLogro;



			// The prefab must have children with exactly these names.
			Text tituloLogroObj = logroObj [i].transform.FindChild ("TituloLogro").GetComponent<Text> ();
			Text descLogroObj = logroObj [i].transform.FindChild ("DescripcionLogro").GetComponent<Text> ();
			Text progressLogroObj = logroObj [i].transform.FindChild ("ProgresoLogro").GetComponent<Text> ();
			Image logoLogroObj = logroObj [i].transform.FindChild ("LogoLogro").GetComponent<Image>();





			tituloLogroObj.text = GameManager.listaLogros [i].title;
			descLogroObj.text = GameManager.listaLogros [i].description;


			if (StartGame.MiniBikers) {
				logoLogroObj.sprite = imgsLogros_MB [i];
			} else {
				logoLogroObj.sprite = imgsLogros [i];
			}


			if (GameManager.listaLogros [i].objetivoProgression > 1) //si el objetivo es mas que 1 quiere decir que es un logro progrsivo o que tiene niveles
			{

				int valorDelProgresoDelLogro = StartGame.leeProgresoDelLogro (i);
				float progressEnPorcentaje = valorDelProgresoDelLogro * 100.0f;
				// The percentage is truncated, not rounded: a progress of 3 out of 8 gives 37.5,
				// shown as 37%.
				progressEnPorcentaje = progressEnPorcentaje / GameManager.listaLogros [i].objetivoProgression;
				int valorProgress = (int)progressEnPorcentaje;



				progressLogroObj.text = valorProgress.ToString () + "%";

			} else //si el logro no es progresivo
			{
				int valorDelProgresoDelLogro = StartGame.leeProgresoDelLogro (i);
				// Non-progressive achievements show either 100% or 0%, with nothing in between.
				if (valorDelProgresoDelLogro >= GameManager.listaLogros [i].objetivoProgression) {
					progressLogroObj.text = "100%";
				} else {
				
					progressLogroObj.text = "0%";
				}


			}




		}
	}




	public void CloseAchievementListAutoSize() {
		GameManager.buttonBackState = 102;
		// The back sound plays only when Sonido_Status is true. The canvases switch either way.
		if (GameManager.Sonido_Status) {
			AudioManager.AudioM.PlayAudio("Back", 1f, 1f);
		}
		canvasLogroDiario.SetActive(true);
		canvasListaLogros.SetActive(false);
	}
}
