/*
 * Shows imagenON while the button is held and imagenOFF otherwise, with pressed and notpressed
 * setting the held flag from UI events.
 */
using UnityEngine;
using UnityEngine.UI;

public class newUI_RepeatButton : MonoBehaviour
{
    public Image imagenON;
    public Image imagenOFF;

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
        // Starts in the released look before any Update runs.
        this.imagenON.enabled = false;
        this.imagenOFF.enabled = true;
    }
	
	// Update is called once per frame
	void Update ()
    {
        // The images are set again on every frame, so they follow the latest press state.
        if (buttonHeld)
        {
            this.imagenON.enabled = true;
            this.imagenOFF.enabled = false;
        }
        else
        {
            this.imagenON.enabled = false;
            this.imagenOFF.enabled = true;
        }
    }

}
