using UnityEngine;

public class playAnimation : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		// This needs an Animation component with a default clip on this object.
		animation.Play ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
