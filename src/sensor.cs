/*
 * Sets a car's throttle, brake and handbrake on each physics step while this trigger overlaps a
 * collider with a known physic material, and updates carComponent.estoyEnAgua. Track materials
 * give full throttle, Grass gives half throttle, and OffroadTrack gives full brake and handbrake
 * with the flag set true.
 */
using UnityEngine;

public class sensor : MonoBehaviour {

	carComponent carComp;
	IRDSCarControllInput carInputsIA;
	
	// Use this for initialization
	void Start () {
		carComp = transform.root.GetComponent<carComponent>();
		carInputsIA = transform.root.GetComponent<IRDSCarControllInput>();
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnTriggerStay(Collider other)
	{
		if(other.sharedMaterial!=null){ //All physic material colliders
			// Each name is also matched with the " (Instance)" suffix that Unity adds when a
			// material is instanced at runtime.
			if(other.sharedMaterial.name == "TrackMaterial" 
			 || other.sharedMaterial.name == "TrackMaterial (Instance)"
			 || other.sharedMaterial.name == "motorespwn" 
			 || other.sharedMaterial.name == "motorespwn (Instance)"){
				carComp.estoyEnAgua 	= false;
				carInputsIA.setThrottleInput(1.0f);
				carInputsIA.setBrakeInput(0f);
				carInputsIA.setHandBrakeInput(0f);
			}else if(other.sharedMaterial.name == "Grass"
			 || other.sharedMaterial.name == "Grass (Instance)"){
				carComp.estoyEnAgua 	= false;

				//Ongeniero logro
				if(transform.root.name.Contains("P_")){
					// Only roots whose name contains P_ clear this flag; other cars on Grass or
					// OffroadTrack leave it untouched.
					RaceManager.RaceManagerScript.logroBuenConductor = false;
				}
				carInputsIA.setThrottleInput(0.5f);
				carInputsIA.setBrakeInput(0f);
				carInputsIA.setHandBrakeInput(0f);
			}else if(other.sharedMaterial.name == "OffroadTrack" 
			 || other.sharedMaterial.name == "OffroadTrack (Instance)"){
				carComp.estoyEnAgua = true;

				//Ongeniero logro
				if(transform.root.name.Contains("P_")){
					RaceManager.RaceManagerScript.logroBuenConductor = false;
				}

				carInputsIA.setThrottleInput(0f);
				carInputsIA.setBrakeInput(1.0f);
				carInputsIA.setHandBrakeInput(1.0f);
			}else{
				Debug.Log("OTHER PHYSIC MATERIAL");
			}
		}
	}
}
