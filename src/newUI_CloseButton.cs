using UnityEngine;

/// <summary>
/// pressed and notpressed take EventTrigger data and only set buttonHeld.
/// </summary>
public class newUI_CloseButton : MonoBehaviour
{
    bool closeFlag = false;
    bool buttonHeld = false;

    public AudioClip botonClip;

    public void pressed(UnityEngine.EventSystems.BaseEventData eventData)
    {
        buttonHeld = true;
    }

    public void notpressed(UnityEngine.EventSystems.BaseEventData eventData)
    {
        buttonHeld = false;
    }

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
