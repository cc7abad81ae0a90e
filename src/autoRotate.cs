using UnityEngine;

public class autoRotate : MonoBehaviour {

	/// <summary>
	/// Per-axis rotation speeds, set as public fields in the Inspector.
	/// </summary>
	public float xRotVelocity;
	public float yRotVelocity;
	public float zRotVelocity;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		transform.Rotate(xRotVelocity * Time.deltaTime, yRotVelocity * Time.deltaTime, zRotVelocity * Time.deltaTime);
	}
}
