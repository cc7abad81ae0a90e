using UnityEngine;

public class cesped : MonoBehaviour{
    
    
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
    }

    /// <summary>
    /// Any contact sets the shared grass flag, and any exit clears it, even if another collider is
    /// still touching.
    /// </summary>
    void OnCollisionEnter(Collision other)
    {
        CarMain.enCesped = true;
    }

    void OnCollisionStay(Collision other)
    {
        Debug.Log(other.gameObject.name);
    }

    void OnCollisionExit(Collision other)
    {
        CarMain.enCesped = false;
    }
    
}
