using UnityEngine;

public class sonidoON_OFF : MonoBehaviour {
	public AudioSource soundClick;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// This is checked every frame, so the mute follows the flag as soon as it changes.
		if (GameManager.Sonido_Status == true) {
			soundClick.mute = true;
		} else {
			soundClick.mute = false;
		}

	}
}
