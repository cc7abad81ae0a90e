/*
 * While a current car exists, casts a ray down each frame and plays the Sparks particles at
 * ../Sparks over colliders tagged piano. It stops them elsewhere or when nothing is hit.
 */
using UnityEngine;

public class sensorPianos : MonoBehaviour {
	RaycastHit hit; 

	void Update () {
		if(IRDSStatistics.GetCurrentCar() != null){	
			if(Physics.Raycast(transform.position, - Vector3.up, out hit)){
				if(hit.collider.gameObject.tag == "piano"){
					gameObject.transform.Find("../Sparks").gameObject.GetComponent<ParticleSystem>().Play();
				}else{
					gameObject.transform.Find("../Sparks").gameObject.GetComponent<ParticleSystem>().Stop();
				}
			}else{
				gameObject.transform.Find("../Sparks").gameObject.GetComponent<ParticleSystem>().Stop();
			}
		}
	}
}
