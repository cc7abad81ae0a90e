/*
 * Tints the child Image named "image" yellow while the button is held and white otherwise, with
 * pressed and notpressed setting the held flag from UI events.
 */
using UnityEngine;

public class newUI_CambioColor : MonoBehaviour {

    bool buttonHeld = false;

    public void pressed(UnityEngine.EventSystems.BaseEventData eventData)
    {
        buttonHeld = true;
    }

    public void notpressed(UnityEngine.EventSystems.BaseEventData eventData)
    {
        buttonHeld = false;
    }

	// Use this for initialization
	void Start ()
    {
        transform.Find("image").GetComponent<UnityEngine.UI.Image>().color = Color.white;
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Looks up the child and sets its colour again on every frame.
        transform.Find("image").GetComponent<UnityEngine.UI.Image>().color = (buttonHeld == true ? new Color(1f, 0.867f, 0.067f) : Color.white);
	}
}
