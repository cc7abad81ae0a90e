/*
 * Downloads an image with WWW on Start and copies the request's 0 to 1 progress into
 * barraProgreso's fill amount each frame until it finishes.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Progreso : MonoBehaviour {
	public Image barraProgreso;

	// Use this for initialization
	void Start () {
		StartCoroutine(download());
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public IEnumerator download() {

		WWW wwwPiloto = new WWW("http://media.example/wp-content/uploads/2014/04/galaxia.jpg");
		
		while (!wwwPiloto.isDone) {

			float barra = wwwPiloto.progress;
			Debug.Log("Descargando... " + barra);
			barraProgreso.fillAmount = barra;

			yield return null;
		}
		// Sets the value once more because the loop exits before drawing the last progress
		// reading.
		barraProgreso.fillAmount = wwwPiloto.progress;
		wwwPiloto.Dispose();
		
		Debug.Log ("Fin descarga!");
	}
}
