using UnityEngine;

/// <summary>
/// Holds inspector references only. No method here reads or changes them.
/// </summary>
public class music_sound_imgSave : MonoBehaviour {
    public bool soundButton;
    public GameObject SNDimgOn,SNDimgOff;
    public bool musicButton;
    public GameObject MSCimgOn,MSCimgOff;
    
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    
}
