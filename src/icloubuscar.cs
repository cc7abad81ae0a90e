using UnityEngine;

/// <summary>
/// Empty component: Start and Update hold no code.
/// </summary>
public class icloubuscar : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
