/*
 * Spawns splashObject once when a vehicle root first enters this trigger with sound on. It tracks
 * root names in motosEnAgua until they exit.
 */
using UnityEngine;
using System.Collections.Generic;

public class waterSplash : MonoBehaviour {

	private RaceManager raceMan;
	private List<string> motosEnAgua = new List<string>();
	public GameObject splashObject;

	void Start () {
		raceMan = GameObject.Find("Logica_Juego/RaceManager").GetComponent<RaceManager>();
		
		// These two seeded names are never removed on exit, so they never splash.
		motosEnAgua.Add("IVANOVICH_RESPAWN(Clone)");
		motosEnAgua.Add("MINIBIKER_SWIM");

	}
	
	void Update () {
	
	}

	void OnTriggerEnter(Collider other){
		string currentCarName = other.transform.root.gameObject.name;
		// Vehicles that share a root name share one entry; with a null splashObject nothing is
		// tracked.
		if(splashObject != null 
		   && !motosEnAgua.Contains(currentCarName)) {
			motosEnAgua.Add(currentCarName);
			if(GameManager.Sonido_Status){
				Instantiate(splashObject, other.transform.position, other.transform.rotation);
			}
		}
	}

	void OnTriggerExit(Collider other){
		string currentCarName = other.transform.root.gameObject.name;
		if(currentCarName != "IVANOVICH_RESPAWN(Clone)" && currentCarName !="MINIBIKER_SWIM" ){
			if(motosEnAgua.Contains(currentCarName)){
				motosEnAgua.Remove(currentCarName);
			}
		}
	}
}
