/*
 * Shows one of four images for a sound or music toggle button, chosen by whether the button is
 * held and by the matching GameManager status flag. The event trigger callbacks pressed and
 * notpressed set the held flag, Start draws the idle look, and Update redraws every frame so a
 * status change made elsewhere shows at once. The button does not change either status itself.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class newUI_RepeatToggleButton : MonoBehaviour {

	public Image imagenON_pressed, imagenON_NOTpressed, imagenOFF_pressed, imagenOFF_NOTpressed;
	/// <summary>
	/// Set by pressed and cleared by notpressed; it stays true if the release event never arrives.
	/// </summary>
	private bool buttonHeld;
	/// <summary>
	/// True reads GameManager.Sonido_Status; false reads GameManager.Musica_Status.
	/// </summary>
	public bool soySonido = true;
	
	public void pressed(BaseEventData eventData) { buttonHeld = true; }
	public void notpressed(BaseEventData eventData) { buttonHeld = false; }
	
	// Use this for initialization

	void Start () {
		// Each branch leaves exactly one image enabled: the not-pressed ON image when the status
		// is true, otherwise the not-pressed OFF image.
		if (soySonido == true) {
			if (GameManager.Sonido_Status == true) {
				imagenOFF_NOTpressed.enabled = false;
				imagenOFF_pressed.enabled = false;
				imagenON_NOTpressed.enabled = true;
				imagenON_pressed.enabled = false;
			} else {
				imagenOFF_NOTpressed.enabled = true;
				imagenOFF_pressed.enabled = false;
				imagenON_NOTpressed.enabled = false;
				imagenON_pressed.enabled = false;
			}
		} else {
			if (GameManager.Musica_Status == true) {
				imagenOFF_NOTpressed.enabled = false;
				imagenOFF_pressed.enabled = false;
				imagenON_NOTpressed.enabled = true;
				imagenON_pressed.enabled = false;
			} else {
				imagenOFF_NOTpressed.enabled = true;
				imagenOFF_pressed.enabled = false;
				imagenON_NOTpressed.enabled = false;
				imagenON_pressed.enabled = false;
			}
		}
	}

	void Update() {
		// Held shows the pressed ON image when the status is true and the pressed OFF image when
		// it is false; not held gives the same result as Start.
		if (buttonHeld == true) {
			if (soySonido == true) {
				if (GameManager.Sonido_Status == true) {
					imagenOFF_NOTpressed.enabled = false;
					imagenOFF_pressed.enabled = false;
					imagenON_NOTpressed.enabled = false;
					imagenON_pressed.enabled = true;
				} else {
					imagenOFF_NOTpressed.enabled = false;
					imagenOFF_pressed.enabled = true;
					imagenON_NOTpressed.enabled = false;
					imagenON_pressed.enabled = false;
				}
			} else {
				if (GameManager.Musica_Status == true) {
					imagenOFF_NOTpressed.enabled = false;
					imagenOFF_pressed.enabled = false;
					imagenON_NOTpressed.enabled = false;
					imagenON_pressed.enabled = true;
				} else {
					imagenOFF_NOTpressed.enabled = false;
					imagenOFF_pressed.enabled = true;
					imagenON_NOTpressed.enabled = false;
					imagenON_pressed.enabled = false;
				}
			}
		} else { 
			if (soySonido == true) {
				if (GameManager.Sonido_Status == true) {
					imagenOFF_NOTpressed.enabled = false;
					imagenOFF_pressed.enabled = false;
					imagenON_NOTpressed.enabled = true;
					imagenON_pressed.enabled = false;
				} else {
					imagenOFF_NOTpressed.enabled = true;
					imagenOFF_pressed.enabled = false;
					imagenON_NOTpressed.enabled = false;
					imagenON_pressed.enabled = false;
				}
			} else {
				if (GameManager.Musica_Status == true) {
					imagenOFF_NOTpressed.enabled = false;
					imagenOFF_pressed.enabled = false;
					imagenON_NOTpressed.enabled = true;
					imagenON_pressed.enabled = false;
				} else {
					imagenOFF_NOTpressed.enabled = true;
					imagenOFF_pressed.enabled = false;
					imagenON_NOTpressed.enabled = false;
					imagenON_pressed.enabled = false;
				}
			}
		}
	}
}
