using UnityEngine;

public class ragdollForce : MonoBehaviour {
		
	// Use this for initialization
	void Start () {
		// This is applied once with the default ForceMode.Force. For example, mass 10 with a 0.02
		// s fixed step gives 4 m/s upward.
		rigidbody.AddForce(Vector3.up * 2000);
	}
	
	// Update is called once per frame
	void Update () {
	}
}
