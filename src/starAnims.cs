/*
 * Starts the animation after a random 0.1 to 0.6 second delay and keeps any trail off until two
 * seconds in total.
 */
using UnityEngine;
using System.Collections;

public class starAnims : MonoBehaviour {
	// Use this for initialization
	IEnumerator Start (){
		if (GetComponent<TrailRenderer>()) {
			transform.GetComponent<TrailRenderer>().enabled = false;
		}
		float rnd = Random.Range (0.1f, 0.6f);
		yield return new WaitForSeconds(rnd);

		animation.Play ();

		// Waiting 2 minus rnd makes the total two seconds: rnd 0.25 gives 0.25 plus 1.75.
		yield return new WaitForSeconds(2f-rnd);

		if (GetComponent<TrailRenderer>()) {
			transform.GetComponent<TrailRenderer>().enabled = true;
		}

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
