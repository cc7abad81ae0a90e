/*
 * Provides menu helpers that turn canvases on or off, playing a click or back sound when sound is
 * enabled. swapCanvas turns the given canvas on and the inspector-assigned canvasParaApagar off.
 */
using UnityEngine;
using UnityEngine.UI;

public class GenericCanvas : MonoBehaviour {

	public GameObject canvasParaApagar;

	public static GenericCanvas GenericCanvasScript;
	
	public void swapCanvas (GameObject canvasParaEncender) {
		if (GameManager.Sonido_Status == true) {
			AudioManager.AudioM.PlayAudio ("Click", 1, 1);
		}
		
		canvasParaEncender.SetActive (true);
		canvasParaApagar.SetActive (false);
	}
	
	public void closeCanvas (GameObject canvasParaCerrar) {
		if (GameManager.Sonido_Status == true) {
			AudioManager.AudioM.PlayAudio ("Back", 1, 1);
		}
		
		canvasParaCerrar.SetActive (false);
		
	}

	public void openCanvas (GameObject canvasParaAbrir) {
		if (GameManager.Sonido_Status == true) {
			AudioManager.AudioM.PlayAudio ("Click", 1, 1);
		}
		
		canvasParaAbrir.SetActive (true);
		
	}
	
	//END SINGLETON
	void Awake(){
		GenericCanvasScript = this;	
	}

}
