/*
 * Drives a settings toggle chosen by eventTypeButton. It reads the matching GameManager int at
 * Start, flips and saves it on Toggle, and shows one of four images each frame based on the on/off
 * state and whether the button is held. Settings are stored as 0 or 1, while buttonPressed holds
 * the same state as a bool. Toggle and InitStateButtons handle the same four keys, and any other
 * key leaves the state unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

public class newUI_GenericToggleButton : MonoBehaviour
{
    /// <summary>
    /// Holds the instance whose Awake ran last, so with several toggle buttons in a scene it refers
    /// to only one of them.
    /// </summary>
    public static newUI_GenericToggleButton newUI_GenericToggleButtonScript = null;

    public Image imagenON_pressed;
    public Image imagenON_NOTpressed;
    public Image imagenOFF_pressed;
    public Image imagenOFF_NOTpressed;
    public string eventTypeButton;

    bool buttonPressed = false;
    bool buttonHeld = false;

    void Awake()
    {
        newUI_GenericToggleButtonScript = this;
    }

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
        InitStateButtons(this.eventTypeButton);
    }
    
    public void Toggle(string toggleEvent)
    {
        // The click sound plays even when the key matches no case.
        AudioManager.AudioM.PlayAudio("Click", 1f, 1f);
        switch (toggleEvent)
        {
            case "RACELINE":
                // Example: after Start with showRaceLine 1, buttonPressed is true, so ButtonToggle
                // flips it to false and returns 0, which is stored and persisted under
                // ShowRaceLine.
                GameManager.showRaceLine = ButtonToggle(buttonPressed);
                GetSetPlayerPrefs.SetGenericPlayerPref("ShowRaceLine", GameManager.showRaceLine);
                break;
            case "TRANSPARENCY":
                GameManager.transparencyButtons = ButtonToggle(buttonPressed);
                GetSetPlayerPrefs.SetGenericPlayerPref("TransparencyButtons", GameManager.transparencyButtons);
                break;
            case "INVCONTROLS":
                GameManager.invertedButtons = ButtonToggle(buttonPressed);
                GetSetPlayerPrefs.SetGenericPlayerPref("InvertedButtons", GameManager.invertedButtons);
                break;
            case "ONEBUTTONGAS":
                GameManager.showButtonGas = ButtonToggle(buttonPressed);
                GetSetPlayerPrefs.SetGenericPlayerPref("ShowButtonGas", GameManager.showButtonGas);
                break;
        }
    }

    /// <summary>
    /// Maps a stored setting to a bool: 0 is off, and any other value, such as 1 or -1, is on.
    /// </summary>
    bool ButtonInitState(int button)
    {
        if (button == 0)
            return false;
        else
            return true;
    }

    /// <summary>
    /// Flips buttonPressed but returns from the value passed in before the flip, so true yields 0
    /// and false yields 1, matching the new state.
    /// </summary>
    int ButtonToggle(bool buttonBool)
    {
        buttonPressed = !buttonPressed;
        if (buttonBool)
            return 0;
        else
            return 1;
    }

    public void InitStateButtons(string eventTypeButton)
    {
        switch (eventTypeButton)
        {
            case "RACELINE":
                buttonPressed = ButtonInitState(GameManager.showRaceLine);
                break;
            case "TRANSPARENCY":
                buttonPressed = ButtonInitState(GameManager.transparencyButtons);
                break;
            case "INVCONTROLS":
                buttonPressed = ButtonInitState(GameManager.invertedButtons);
                break;
            case "ONEBUTTONGAS":
                buttonPressed = ButtonInitState(GameManager.showButtonGas);
                break;
        }
    }

    // Update is called once per frame
    void Update ()
    {
        // Exactly one of the four images stays enabled: holding the button selects the pressed
        // art, and buttonPressed selects on or off.
        if (buttonHeld)
        {
            if (buttonPressed)
            {
                imagenOFF_NOTpressed.enabled = false;
                imagenOFF_pressed.enabled = false;
                imagenON_NOTpressed.enabled = false;
                imagenON_pressed.enabled = true;
            }
            else
            {
                imagenOFF_NOTpressed.enabled = false;
                imagenOFF_pressed.enabled = true;
                imagenON_NOTpressed.enabled = false;
                imagenON_pressed.enabled = false;
            }
        }
        else
        {
            if (buttonPressed)
            {
                imagenOFF_NOTpressed.enabled = false;
                imagenOFF_pressed.enabled = false;
                imagenON_NOTpressed.enabled = true;
                imagenON_pressed.enabled = false;
            }
            else
            {
                imagenOFF_NOTpressed.enabled = true;
                imagenOFF_pressed.enabled = false;
                imagenON_NOTpressed.enabled = false;
                imagenON_pressed.enabled = false;
            }
        }
    }
}
