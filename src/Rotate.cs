using UnityEngine;

/// <summary>
/// Keeps its own angle so the spin starts from the scene rotation and turns 100 degrees per second.
/// </summary>
public class Rotate:MonoBehaviour {
	private Vector3 angle;
	
	// Use this for initialization
	void Start () {
		angle = transform.eulerAngles;
	}
	
	// Update is called once per frame
	void Update () {
		angle.y += Time.deltaTime*100;
		transform.eulerAngles = angle;
	}
}
